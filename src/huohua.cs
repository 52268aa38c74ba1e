using UnityEngine;

public class huohua : MonoBehaviour {

	private float _time;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(this.gameObject.activeSelf)
		{

			_time += Time.deltaTime;

			// At 0.25 seconds the spark hides itself; the timer resets so the next activation gets
			// a full quarter second again.
			if(_time >= 0.25f)
			{

				_time = 0;
				this.gameObject.SetActive(false);
			}
		}

	}
}
