/*
 * Fades speed lines in after the throttle or a touch has been held for over three seconds of play.
 * Singer mode drives this object's own material, while global mode drives the shader-wide
 * _GlobalAlpha. Outside play, or before three seconds, both reset to zero.
 */
using UnityEngine;
using System.Collections;

public class speedlinectrl : MonoBehaviour {
	public enum mytype{singer ,  global}
	public mytype m_type;

	#region singer
	public Material mat;
	#endregion	
	#region global
	#endregion
	private float _throttleTime;
	void Start () {
		if(m_type == mytype.singer)
		{
			// Renderer.material gives this renderer its own material copy, so only this object's
			// lines change.
			mat = gameObject.GetComponent<Renderer>().material;
		}
	}
	
	void LateUpdate () {
		// Any touch counts as accelerating; _throttleTime is the seconds held.
		if(Input.GetAxis("Vertical") > 0f || Input.touchCount > 0)
		{
			_throttleTime += Time.deltaTime;
		}
		else if(Input.GetAxis("Vertical") <= 0)
		{
			// Reached whenever neither the axis nor a touch is active, so letting go restarts the
			// three-second wait.
			_throttleTime = 0f;
		}
		switch (m_type)
		{
			case mytype.singer:
				if(GameState.m_currentState == GameState._currentState.GameStart)
				{
					// Each frame past three seconds starts another coroutine, and each one applies
					// its values a second later.
					if(_throttleTime > 3f)
						StartCoroutine(FadeInLines());
					else
					{
						mat.SetFloat("_alpha"  ,  0f);
						mat.SetFloat("_randomValue" , 0f);
					}
				}
				else
				{
					mat.SetFloat("_alpha"  ,  0f);
					mat.SetFloat("_randomValue" , 0f);
				}
				break;
			// Lerp clamps its factor to 0..1, so alpha climbs from 0 to 2 during the fourth second
			// and then holds; 3.5 seconds gives 1.
			case mytype.global:
				if(GameState.m_currentState == GameState._currentState.GameStart)
				{
					if(_throttleTime > 3f)
						Shader.SetGlobalFloat("_GlobalAlpha"  ,  Mathf.Lerp(0f , 2f , _throttleTime-3f));
					else
					{
						Shader.SetGlobalFloat("_GlobalAlpha"  ,  0f);
					}
				}
				else
				{
					Shader.SetGlobalFloat("_GlobalAlpha"  ,  0f);
				}
				break;
		}
	}
	IEnumerator FadeInLines()
	{
		yield return new WaitForSeconds(1);
		mat.SetFloat("_randomValue" , Random.Range(-10 , 10));
		mat.SetFloat("_alpha"  ,  Mathf.Lerp(0f , 2f , _throttleTime-3f));
	}
}
