/*
 * Removes a spawned strip or obstacle once the player's car is at least m_distance plus 10 units
 * past it during play, clearing produceAICar's special lane, and reports achievement 12 when the
 * player hits it.
 */
using UnityEngine;
public class propsAreaDestroy : MonoBehaviour {
	/// <summary>
	/// 主车的位置
	/// </summary>
	public Transform player;
	/// <summary>
	/// 玩家位置与自身比较的差值
	/// <para>当玩家大于等于设定值时销毁自己</para>
	/// </summary>
	public float m_distance;
	void Start () {
	
	}
	
	void FixedUpdate ()
	{
		if(GameState.m_currentState == GameState._currentState.GameStart)
		{
			player = UIEvent.m_UIevent._TargetCar;
			if(player.transform.position.z - transform.position.z - 10>= m_distance)
			{
				produceAICar.getInstance().specailLocation = 0;
				Destroy(gameObject);
			}
		}
	}
	void OnCollisionEnter(Collision other)
	{
		if(other.collider.tag == "Player")
		{
			SwitchAchevement.achevement(12);
		}
	}

}
