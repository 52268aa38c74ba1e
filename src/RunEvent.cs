/*
 * During GameStart, schedules Carrun two seconds ahead on every physics step, so after the delay
 * the rigidbody's velocity is set to _enginePower along world forward each step; hitting an AI car
 * drops that power to 0, stopping it.
 */
using UnityEngine;

public class RunEvent : MonoBehaviour {
    public Transform Carbody;
    public Transform mass;
    public float _enginePower = 50;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void FixedUpdate()
    {
        if (GameState.m_currentState == GameState._currentState.GameStart)
        {
            Invoke("Carrun", 2f);
			
		}
       
    
    }

    void Carrun()
    {
        rigidbody.useGravity = true;
        float forwardAmount = Input.GetAxis("Horizontal");
        rigidbody.velocity = Vector3.forward * _enginePower ;
    }

    void OnCollisionEnter(Collision other)
    {
        print("Aaaa");
        if (other.collider.tag == "AI")
        {
            _enginePower = 0;
        }
    }
}
