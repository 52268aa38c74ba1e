/*
 * Turns on a barrier's box collider the first time any camera is about to render it.
 */
using UnityEngine;

public class Barrier : MonoBehaviour {

	private GameObject player;

	private bool isShow;

	private bool isBegin;

	void Start () {
	
		player = UIEvent.m_UIevent._TargetCar.gameObject;
	}

	void OnWillRenderObject () {
		
        if(!isShow)
        {
            gameObject.GetComponent<BoxCollider>().enabled = true;

            isShow = true;
        }

	}
}
