using UnityEngine;

/// <summary>
/// Counts the seconds since the run ended; two seconds in it offers the revive once.
/// </summary>
public class gameOverData : MonoBehaviour {
	public static gameOverData _gameOverData;
	public float gameOverSecond = 0f;
	private bool isShow = false;

	void Awake () {
		_gameOverData = this;
	}

	public static gameOverData getInstance()
	{
		return _gameOverData;
	}

	void Update () {
		if(GameState.m_currentState == GameState._currentState.Dead && !isShow)
		{
			gameOverSecond += Time.deltaTime;
			if(gameOverSecond >= 2f)
			{
				isShow = true;
				UIEvent.m_UIevent.UI_arr[10].SetActive(true);
			}
		}
	}

	public void closedGameOverSecond()
	{
		gameOverSecond = 0f;
		isShow = false;
	}
}
