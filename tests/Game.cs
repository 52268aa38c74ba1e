using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, empty saved data and the game's statics at rest.
/// </summary>
public abstract class Game : IDisposable
{
	protected Game()
	{
		Fresh(1);
	}

	/// <summary>An exception that a script threw in the loop fails the test.</summary>
	public void Dispose()
	{
		Assert.Empty(Host.Errors);
	}

	protected static void Fresh(int seed)
	{
		Host.Reset(seed);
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

	/// <summary>The load scene in a run, as a tap on the start panel leaves it; a still car does not drive.</summary>
	protected static void StartRun(bool still = true)
	{
		Load();
		Host.Run(3.2f);
		Find("Panel_Tishi").GetComponent<tishi_UI>().click();
		Car.GetComponent<RunEvent>().enabled = !still;
		Host.Run(Host.frameTime);
	}

	class StepCounter : MonoBehaviour
	{
		public static int steps;
		void FixedUpdate() { steps++; }
	}

	/// <summary>Runs frames until this many physics steps have passed.</summary>
	protected static void Steps(int count)
	{
		if (Find("StepCounter") == null) new GameObject("StepCounter").AddComponent<StepCounter>();
		for (int end = StepCounter.steps + count; StepCounter.steps < end; ) Host.Run(Host.frameTime);
	}

	protected static GameObject Spawn(GameObject prefab, float x, float z)
	{
		return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.identity);
	}

	protected static int Count(params string[] tags)
	{
		int n = 0;
		foreach (string tag in tags) n += GameObject.FindGameObjectsWithTag(tag).Length;
		return n;
	}

	protected static readonly string[] PropTags = { "speedUPArea", "slowDownArea", "obstacleArea", "policeBarrier", "caveatBarrier" };

	protected static Transform Car { get { return UIEvent.m_UIevent._TargetCar; } }

	protected static void MoveCar(float z)
	{
		Car.position = new Vector3(Car.position.x, Car.position.y, z);
	}

	protected static GameObject[] AICars { get { return produceAICar.getInstance().AICarPrefabs; } }

	protected static produceProps Props { get { return produceProps.getInstance(); } }

	protected static soundControl Sound { get { return soundControl.getInstance(); } }

	protected static UIHUD Hud { get { return UIHUD._UIHUD; } }

	protected static string Earned { get { return UIAchievement._UIAchievement.listLabel.text; } }

	protected static int Money { get { return Gameinfo.m_gameinfo.LoadMoney(); } }

	protected static bool Is(GameState._currentState state)
	{
		return GameState.m_currentState == state;
	}
}
