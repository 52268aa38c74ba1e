/*
 * Hides a prompt panel on click, but only after about three seconds or while paused. A click
 * during car selection switches to GameStart, rerolls the prop table, updates UI and roads, stops
 * menu music and restores normal time.
 */
using UnityEngine;

public class tishi_UI : MonoBehaviour {
	/// <summary>
	/// 防止按钮快速点击时导致出现bug
	/// </summary>
	private float _time = 0f;

	private bool isClick = false;

	void Start()
	{

	}
	
	void Update () 
	{
		// A fixed 0.016 per frame, not deltaTime, so the delay is about 188 frames whatever the
		// frame rate or timeScale.
		_time += 0.016f;
		if(_time >= 3f)
		{
			isClick = true;
		}
	}
	public void click()
	{
		if(GameState.m_currentState == GameState._currentState.Pause)
			isClick = true;
		if(isClick == true)
		{
			gameObject.SetActive(false);
			if(GameState.m_currentState == GameState._currentState.SelectCar)
			{
				GameState.m_currentState = GameState._currentState.GameStart;
				produceProps.getInstance().startGame();
				UIEvent.m_UIevent.UI_change();
				RoadBoth.m_roadboth.RoadbothEvent();
				soundControl.getInstance().closedMenuBackgroundSound();
				Time.timeScale = 1.0f;
			}
			else if(GameState.m_currentState != GameState._currentState.Pause)
				Time.timeScale = 1.0f;
		}
	}

}
