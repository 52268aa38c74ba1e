/*
 * While the game is in the Normal state and this component is enabled, counts up a shared static
 * timer, showing a countdown on the confirm button and holding its collider at zero size until 3
 * seconds have passed.
 */
using UnityEngine;

public class QuitEnter : MonoBehaviour {
    public static float quitTime = 0;
    public UILabel b_yes;
    public UISprite s_yes;
    public BoxCollider bc_yes;

	// Use this for initialization
	void Start () {
	
	}
    void Enable()
    {
    }
	// Update is called once per frame
	void Update () {
        
        Show();
	}

   

    void Show()
    {
        if (GameState.m_currentState == GameState._currentState.Normal &&this.enabled)
        {
            quitTime += Time.deltaTime;
            if (quitTime < 3f)
            {
                // Example: at 0.5 s the label shows 3, at 1.5 s 2, at 2.5 s 1.
                float time = 4-quitTime;
                time = Mathf.Clamp(time, 0, 3);
                b_yes.text = ((int)time).ToString();
                s_yes.color = Color.red;
                bc_yes.size = new Vector2(0, 0);
            }
            else {
                b_yes.text = "Yes";
                s_yes.color = Color.white;
                bc_yes.size = s_yes.localSize;
            }
        }
    }
}
