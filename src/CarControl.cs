using UnityEngine;

/// <summary>
/// The player car's shield and its speed-up and slow-down states.
/// </summary>
public class CarControl : MonoBehaviour {
	public GameObject _sheild;
	public bool _IsSuperAcceleration = false;
	public bool _IsSuperDeceleration = false;

	public void setIsSuperAcceleration(bool isSuper)
	{
		_IsSuperAcceleration = isSuper;
	}

	public void setIsSuperDeceleration(bool isSuper)
	{
		_IsSuperDeceleration = isSuper;
	}
}
