/*
 * Draws a column of test buttons laid out for 1280x800 and scaled to the current screen; none of
 * the buttons does anything. Start must compute the scale factors before OnGUI uses them.
 */
using UnityEngine;

public class GUIshow : MonoBehaviour {
	
	void Start () {
	
		this.scale_x = Screen.width / local_screen_X;
		
		this.scale_y = Screen.height / local_screen_Y;
	}
	
	void Update () {
		
	}
	
	private float scale_x;
	
	private float scale_y;
	
	private float local_screen_X = 1280;
	
	private float local_screen_Y = 800;
	
	void OnGUI () {
		
		// The matrix scales every rect drawn after it, so on a 1920x1200 screen x 600 becomes 900.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scale_x, scale_y, 1));

		if (GUI.Button (new Rect (600, 160, 130, 50), "up-center")) {
                      	
		}

		if (GUI.Button (new Rect (600, 260, 130, 50), "down-center")) {

		}
		
		if (GUI.Button (new Rect (600, 360, 130, 50), "down-left")) {

	}
	
	if (GUI.Button (new Rect (600, 460, 130, 50), "down-right")) {
		
	}

    if (GUI.Button(new Rect(600, 560, 130, 50), "DisplayInterstitial"))
    {

    }

	if (GUI.Button (new Rect (600, 660, 130, 50), "HideBanner")) {
		
	}
        if (GUI.Button(new Rect(600, 760, 130, 50), "Rate"))
        {
       
        }
	

	}
}
