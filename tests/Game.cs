using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, empty saved data and the game's statics at rest.
/// </summary>
public abstract class Game
{
	protected Game()
	{
		Host.Reset(1);
		GameState.m_currentState = GameState._currentState.none;
		JoyEvent.isadd = JoyEvent.UseSheild = JoyEvent.UseFogLight = false;
		ObjColliderEvent.isCollision = ObjColliderEvent.isTwoCollision = false;
		QuitEnter.quitTime = 0;
		SwitchAchevement.ResetAchevementDate();
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	/// <summary>The load scene, with its first frame run.</summary>
	protected static void Load()
	{
		Scenes.Load();
		Host.Run(Host.frameTime);
	}

	/// <summary>The load scene in a run, as a tap on the start panel leaves it.</summary>
	protected static void StartRun()
	{
		Load();
		Host.Run(3.2f);
		Find("Panel_Tishi").GetComponent<tishi_UI>().click();
	}

	protected static Transform Car { get { return UIEvent.m_UIevent._TargetCar; } }

	protected static string Earned { get { return UIAchievement._UIAchievement.listLabel.text; } }
}
