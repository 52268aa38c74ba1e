using UnityEngine;

/// <summary>
/// A real impact ends the run.
/// </summary>
public class ImpactEvent : MonoBehaviour {
	public static ImpactEvent m_impactevent;

	void Awake () {
		m_impactevent = this;
	}

	public void Triggervent(bool isImpact)
	{
		if(GameState.m_currentState == GameState._currentState.GameStart)
			GameState.m_currentState = GameState._currentState.Dead;
	}
}
