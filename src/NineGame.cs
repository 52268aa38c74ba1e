/*
 * Waits two seconds after Start, then loads the scene named load.
 */
using UnityEngine;

public class NineGame : MonoBehaviour
{
    private void Start()
    {
        Invoke("goLoad", 2f);
    }

    private void goLoad()
    {
        Application.LoadLevel("load");
    }
}
