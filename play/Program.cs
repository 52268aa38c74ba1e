// The start: does Unity's part (the scenes, the frames, a player's taps and keys) and prints what
// the game shows at each step. Every change it prints comes from the game's own scripts.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Seconds of game time driven so far through Run, printed first on every Say line. It adds the
	/// requested seconds, while Host.Run rounds them to whole 1/60 s frames.
	/// </summary>
	static float clock;

	static void Run(float seconds)
	{
		Host.Run(seconds);
		clock += seconds;
	}

	static void Say(string step)
	{
		// Until the load level has built UIEvent, only the time, the step and the game state are
		// printed; the rest reads the UI, the sounds and the saved data.
		string line = string.Format("{0,6:F1}s  {1,-24} {2,-10}", clock, step, GameState.m_currentState);
		if (UIEvent.m_UIevent != null)
		{
			UIHUD hud = UIHUD._UIHUD;
			List<string> sounds = new List<string>();
			soundControl sc = soundControl.getInstance();
			foreach (AudioSource s in new[] { sc.menuBackgroundSound, sc.crossedCarSound, sc.carHurtSound, sc.getCoinSound, sc.magnetPropsSound, sc.speedUpAreaSound, sc.slowDownAreaSound })
				if (s.timesPlayed > 0) sounds.Add(s.gameObject.name + (s.isPlaying ? "*" : "") + " x" + s.timesPlayed);
			int props = 0;
			foreach (string tag in new[] { "speedUPArea", "slowDownArea", "obstacleArea", "policeBarrier", "caveatBarrier" })
				props += GameObject.FindGameObjectsWithTag(tag).Length;
			line += string.Format(" stretches={0} cars={1} props={2}", RoadBoth.m_roadboth._bothTimes, GameObject.FindGameObjectsWithTag("AI").Length, props);
			line += string.Format(" z={0,7:F1}  coins={1,-3} popups=[{2}|{3}|{4}]  money={5}  tickets={8}  achievements=[{6}]  sounds=[{7}]",
				UIEvent.m_UIevent._TargetCar.position.z, hud.coinsLabel.text, hud.addScoreLabels[0].text, hud.addScoreLabels[1].text, hud.addScoreLabels[2].text,
				Gameinfo.m_gameinfo.LoadMoney(), UIAchievement._UIAchievement.listLabel.text, string.Join(", ", sounds), Gameinfo.m_gameinfo.Load_joynum(2));
		}
		Console.WriteLine(line);
	}

	public static int Main()
	{
		// Seed 3 makes Random give the same traffic every run, and clearing the preferences starts
		// money and tickets at 0.
		Host.Reset(3);
		Host.RegisterLevel("load", Scenes.Load);
		Scenes.Splash();
		Say("splash");
		Run(2.1f);
		Say("load scene open");
		tishi_UI start = GameObject.Find("Panel_Tishi").GetComponent<tishi_UI>();
		start.click();
		Say("tap at once: too early");
		UIBuyCoins shop = GameObject.Find("UI Root").GetComponent<UIBuyCoins>();
		for (int i = 0; i < 3; i++)
		{
			shop.button_shopPackage();
			shop.button_PayProps();
		}
		Say("bought props 3 times");
		Run(3.5f);
		start.click();
		Say("tap: run starts");
		Host.SetAxis("Vertical", 1f);
		// Each life drives up to 60 s while the run lasts, then waits 2.5 s so gameOverData's
		// 2-second count can raise the revive panel. Lives 0 to 2 take the revive, and the fourth
		// offer is refused after the loop.
		for (int life = 0; ; life++)
		{
			for (int i = 0; i < 60 && GameState.m_currentState == GameState._currentState.GameStart; i++)
			{
				Run(1f);
				Say("driving");
			}
			Run(2.5f);
			Say(GameObject.Find("Panel_Resurrection") != null ? "revive offered" : "no revive panel");
			if (life == 3) break;
			shop.button_Panel_Resurrection_YES();
			Say("tap revive");
		}
		shop.button_Panel_Resurrection_NO();
		Say("tap no: the run is over");
		foreach (string error in Host.Errors) Console.WriteLine("error: " + error);
		return Host.Errors.Count == 0 ? 0 : 1;
	}
}
