/*
 * Copies JoyEvent.isadd into the testGold isMove flag of any gold-tagged collider entering this
 * trigger.
 */
using UnityEngine;

public class goldsMove : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.collider.tag == "gold")
		{

			other.collider.gameObject.GetComponent<testGold>().isMove = JoyEvent.isadd;
		}
	}
}
