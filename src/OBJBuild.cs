using UnityEngine;

/// <summary>
/// The pool of road pieces that RoadBoth lays out: main, 500M (tunnel) and assistant pieces, as many of each.
/// </summary>
public class OBJBuild : MonoBehaviour {
	public static OBJBuild m_roadbuild;
	public Transform[] roadArr_main;
	public Transform[] roadArr_assistant;
	public Transform[] road500M;

	void Awake () {
		m_roadbuild = this;
	}
}
