/*
 * Destroys this object once the player's car is ten or more units past it in z, checked only
 * during play.
 */
using UnityEngine;

public class destroySelf : MonoBehaviour
{
    GameObject player;
    public float distance;
    void Start()
    {
        // The car is cached once here, so UIEvent must already hold it.
        player = UIEvent.m_UIevent._TargetCar.gameObject;
    }

    void Update()
    {
        if (GameState.m_currentState == GameState._currentState.GameStart) {
            if (player.transform.position.z - transform.position.z >= 10f)
            {
                Destroy(gameObject);
            }
        }
    }
}
