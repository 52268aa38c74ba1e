using UnityEngine;

/// <summary>
/// An AI car's lane and whether it is changing lanes.
/// </summary>
public class AIMove : MonoBehaviour {
	/// <summary>
	/// 所在道路 1-3
	/// </summary>
	public int selfX;
	public bool isChangeDirection = false;
}
