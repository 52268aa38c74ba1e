using UnityEngine;

/// <summary>
/// The in-run display: lane score popups, coins, prop icons, revive tickets and obstacle alerts.
/// </summary>
public class UIHUD : MonoBehaviour {
	public static UIHUD _UIHUD;
	/// <summary>
	/// 三条道路上的加分提示, 0 到 2
	/// </summary>
	public UILabel[] addScoreLabels;
	public UILabel coinsLabel;
	public GameObject fogUI;
	public GameObject magnetUI;
	public UILabel magnetTimeLabel;
	public UILabel reviveNumLabel;
	/// <summary>
	/// 三条道路上的障碍物警示
	/// </summary>
	public GameObject[] barAlerts;
	public int coins = 0;

	void Awake () {
		_UIHUD = this;
	}

	void Update () {
		// The magnet lasts 15 seconds; only this ends it.
		if(JoyEvent.isadd)
		{
			float time = JoyEvent.m_joyevent.GetMagnet_time(15);
			if(time <= 0)
			{
				JoyEvent.m_joyevent.resetMagnet();
				hideMagNet();
			}
			else
			{
				magnetTimeLabel.text = ((int)time).ToString();
			}
		}
	}

	public void showAddScore(int lane, string text)
	{
		AIshowAddScore(lane, text);
	}

	public void AIshowAddScore(int lane, string text)
	{
		addScoreLabels[lane].gameObject.SetActive(true);
		addScoreLabels[lane].text = text;
	}

	public void refreshCoins(int num)
	{
		coins += num;
		coinsLabel.text = coins.ToString();
	}

	public void showFog()
	{
		fogUI.SetActive(true);
	}

	public void clearFog()
	{
		fogUI.SetActive(false);
	}

	public void showMagnet()
	{
		magnetUI.SetActive(true);
	}

	public void hideMagNet()
	{
		magnetUI.SetActive(false);
	}

	public void refreshReviveNum()
	{
		reviveNumLabel.text = Gameinfo.m_gameinfo.Load_joynum(2).ToString();
	}

	public void showBarAlert(int lane)
	{
		barAlerts[lane].SetActive(true);
	}
}
