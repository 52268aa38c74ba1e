using UnityEngine;

/// <summary>
/// A coin; once the magnet marks it, it flies to the player.
/// </summary>
public class testGold : MonoBehaviour {
	public bool isMove = false;
	public float speed = 100f;

	void Update () {
		if(isMove)
		{
			transform.position = Vector3.MoveTowards(transform.position, JoyEvent.m_joyevent.Setmytransform().position, speed * Time.deltaTime);
		}
	}
}
