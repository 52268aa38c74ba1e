/*
 * Each test sets up a run through the Game base helpers, StartRun or Load, then places objects and
 * the car along the road with Spawn and MoveCar. It advances simulated time with Host.Run or Steps
 * and then checks the game's state. Many timings are bracketed: one run stops just short of a
 * threshold and the next goes just past it. Fresh(1) separates the two scenarios that some tests
 * hold. Results are read from Sound, Hud and Earned as well as from the game's own flags.
 */
using UnityEngine;
using Xunit;

/// <summary>A run on the road.</summary>
public class RunTests : Game
{
	[Fact]
	public void StartPanelWaitsThreeSecondsThenStartsTheRun()
	{
		Load();
		// The first tap comes before three seconds have passed, so the state must stay SelectCar
		// and the panel must remain.
		tishi_UI tap = Find("Panel_Tishi").GetComponent<tishi_UI>();
		tap.click();
		Assert.True(Is(GameState._currentState.SelectCar));
		Assert.NotNull(Find("Panel_Tishi"));
		// 3.2 s passes the wait, and timeScale is zeroed first so the later check of 1 shows that
		// starting the run restores normal time.
		Host.Run(3.2f);
		Time.timeScale = 0;
		tap.click();
		Host.Run(Host.frameTime);
		Assert.True(Is(GameState._currentState.GameStart));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Sound.menuBackgroundSound.isPlaying);
		Assert.NotNull(Find("Panel_HUD"));
		Assert.Null(Find("Panel_Car"));
		Assert.Equal(1, RoadBoth.m_roadboth._bothTimes);
		Assert.Contains(OBJBuild.m_roadbuild.roadArr_main, road => road.position.x == 0 && road.position.z == 0);

		Fresh(1);
		Load();
		// With the state forced to Pause, the tap only removes the panel and must not start the
		// run.
		GameState.m_currentState = GameState._currentState.Pause;
		Find("Panel_Tishi").GetComponent<tishi_UI>().click();
		Assert.Null(Find("Panel_Tishi"));
		Assert.True(Is(GameState._currentState.Pause));
	}

	[Fact]
	public void CarDrivesTwoSecondsIntoTheRunAndStopsOnASolidHit()
	{
		StartRun(false);
		// The car holds at z 0 for 1.9 s and moves at 50 along z by 2.2 s, so driving starts near
		// the two-second mark.
		Host.Run(1.9f);
		Assert.Equal(0f, Car.position.z);
		Host.Run(0.3f);
		Assert.Equal(50f, Car.GetComponent<Rigidbody>().velocity.z);
		Assert.True(Car.position.z > 0);
		// A solid box tagged like traffic, 3 units ahead, must cut engine power and forward speed
		// to zero when hit.
		GameObject wall = new GameObject("Wall");
		wall.tag = "AI";
		Scenes.Box(wall, 2, 2, 1, false);
		wall.transform.position = Car.position + new Vector3(0, 0, 3);
		Host.Run(2.5f);
		Assert.Equal(0f, Car.GetComponent<RunEvent>()._enginePower);
		Assert.Equal(0f, Car.GetComponent<Rigidbody>().velocity.z);
	}

	[Fact]
	public void AreaMarkerSpawnsTrafficThatDrivesAndScoresWhenPassed()
	{
		StartRun();
		// With specailLocation at 2 the area marker must produce exactly two AI bodies.
		produceAICar.getInstance().specailLocation = 2;
		GameObject area = Spawn(produceAICar.getInstance().areaPrefab, 0, 0);
		Host.Run(0.05f);
		GameObject[] cars = GameObject.FindGameObjectsWithTag("AI");
		Assert.Equal(2, cars.Length);
		foreach (GameObject body in cars)
		{
			Transform car = body.transform.parent;
			// Lane x is selfX * 5 - 10, so selfX 1 gives -5 and selfX 3 gives 5, and no car may
			// sit at x 0.
			Assert.Equal(car.position.x, car.GetComponent<AIMove>().selfX * 5 - 10);
			Assert.NotEqual(0f, car.position.x);
			Assert.True(car.position.z > 150);
		}
		Assert.Contains(GameObject.FindGameObjectsWithTag("area"), marker => marker.transform.position.z > 240);
		float z = cars[0].transform.position.z;
		float speed = cars[0].transform.parent.GetComponent<AI_power>().speed;
		Host.Run(1f);
		// In one second a car should cover speed * 2.8 / 3.6 units, give or take one; a speed of
		// 36 gives 28, so 27 to 29 passes.
		Assert.InRange(cars[0].transform.position.z - z, speed * 2.8f / 3.6f - 1, speed * 2.8f / 3.6f + 1);

		// Placing the player 7 units past the first car counts as passing both cars: "+10" appears
		// in label slots 0 and 2 and the passing sound plays twice.
		MoveCar(cars[0].transform.position.z + 7);
		Steps(2);
		Assert.Equal("+10", Hud.addScoreLabels[0].text);
		Assert.Equal("+10", Hud.addScoreLabels[2].text);
		Steps(5);
		Assert.Equal(2, Sound.crossedCarSound.timesPlayed);
		MoveCar(Car.position.z + 200);
		Steps(2);
		Host.Run(Host.frameTime);
		Assert.Equal(0, Count("AI"));
	}

	[Fact]
	public void RearEndingACarEndsTheRunWithSparkAndSoundUnlessShielded()
	{
		StartRun();
		// With the shield on, a stopped car 3 ahead must neither end the run nor play the hurt
		// sound.
		JoyEvent.UseSheild = true;
		Spawn(AICars[0], 0, 3).GetComponent<AI_power>().speed = 0;
		Steps(2);
		Assert.True(Is(GameState._currentState.GameStart));
		Assert.Equal(0, Sound.carHurtSound.timesPlayed);

		Fresh(1);
		StartRun();
		GameObject car = Spawn(AICars[0], 0, 3);
		car.GetComponent<AI_power>().speed = 0;
		Steps(2);
		Assert.True(Is(GameState._currentState.Dead));
		playAnimation hit = car.GetComponentInChildren<playAnimation>();
		Assert.True(hit.huohua.activeSelf);
		Assert.True(hit.anim.GetBool("isEasyForward"));
		Assert.Equal(1, Sound.carHurtSound.timesPlayed);
	}

	[Fact]
	public void BumpComboCountsScoresGrantsAndResets()
	{
		StartRun();
		bumpUIShow bump = bumpUIShow.getInstance();
		// Each hit raises the combo label by 10, so the third hit shows "+30" and a count of "3".
		for (int i = 1; i <= 7; i++)
		{
			bump.hitCar(1);
			Steps(2);
			Assert.Equal("+" + i * 10, Hud.addScoreLabels[1].text);
			Assert.Equal(i.ToString(), bump.hitCount.text);
		}
		Assert.Equal("49, 50", Earned);
		Assert.True(bump.bumpUI.activeSelf);
		// One second after the last hit the bar is about half full; by 2.1 s the combo ends and
		// its UI hides.
		Host.Run(1f);
		Assert.InRange(bump.bar.value, 0.45f, 0.55f);
		Host.Run(1.1f);
		Assert.Equal("1", bump.hitCount.text);
		Assert.Equal(0, bump.continuousHit);
		Assert.False(bump.bumpUI.activeSelf);

		bump.concatenateBump();
		Host.Run(0.9f);
		Assert.True(bump.pileupUI.activeSelf);
		Host.Run(0.2f);
		Assert.False(bump.pileupUI.activeSelf);
	}

	[Fact]
	public void CoinsCountAndTheMagnetPullsThemInFor15Seconds()
	{
		StartRun();
		Spawn(JoyEvent.m_joyevent.goldsarr[1].gameObject, 0, -10);
		Steps(3);
		Assert.Equal("1", Hud.coinsLabel.text);
		Assert.Equal(1, Sound.getCoinSound.timesPlayed);

		// Picking up the magnet sets isadd, shows its UI and adds "8" to Earned.
		Spawn(JoyEvent.m_joyevent._Magnet.gameObject, 0, -1);
		Steps(2);
		Assert.True(JoyEvent.isadd);
		Assert.True(Hud.magnetUI.activeSelf);
		Assert.Equal(1, Sound.magnetPropsSound.timesPlayed);
		Assert.Equal("8", Earned);
		Spawn(JoyEvent.m_joyevent.goldsarr[2].gameObject, 0, 5);
		Host.Run(1f);
		Assert.Equal("3", Hud.coinsLabel.text);
		Assert.Equal(7, System.Array.FindAll(GameObject.FindGameObjectsWithTag("gold"), gold => gold.transform.position.z < 100).Length);

		// The 1 s and 14.1 s runs together pass the magnet's 15 s length.
		Host.Run(14.1f);
		Assert.False(JoyEvent.isadd);
		Assert.False(Hud.magnetUI.activeSelf);
	}

	[Fact]
	public void StripsSetTheCarStateWhileItIsOnThem()
	{
		StartRun();
		CarControl control = Car.GetComponent<CarControl>();
		GameObject[] strips = { Props.speedUpPrefabs[0], Props.slowDownPrefabs[0] };
		AudioSource[] sounds = { Sound.speedUpAreaSound, Sound.slowDownAreaSound };
		for (int i = 0; i < 2; i++)
		{
			// Leaving each strip 200 behind must clear both flags and stop that strip's sound.
			Spawn(strips[i], 0, Car.position.z - 5);
			Steps(2);
			Assert.True(i == 0 ? control._IsSuperAcceleration : control._IsSuperDeceleration);
			Assert.True(sounds[i].isPlaying);
			MoveCar(Car.position.z + 200);
			Steps(2);
			Assert.False(control._IsSuperAcceleration || control._IsSuperDeceleration);
			Assert.False(sounds[i].isPlaying);
		}
		Assert.Equal("19, 20", Earned);
	}

	[Fact]
	public void RoadIsLaidStretchByStretchWithCoinsAndFog()
	{
		StartRun();
		OBJBuild road = OBJBuild.m_roadbuild;
		RoadBoth both = RoadBoth.m_roadboth;
		// At the start the main stretch is at z 0, the 500 M stretch at 1000 and the assistant
		// stretch at 1500.
		Assert.Equal(0f, road.roadArr_main[both._road_one_index].position.z);
		Assert.Equal(1000f, road.road500M[both._road_500_index].position.z);
		Assert.Equal(1500f, road.roadArr_assistant[both._road_two_index].position.z);
		Assert.Equal(2, Count("goldroot"));
		MoveCar(500);
		Steps(2);
		Assert.Equal(2, both._bothTimes);
		Assert.Equal(2500f, road.roadArr_main[both._road_one_index].position.z);
		Assert.Equal(4, Count("goldroot"));
		// Fog must be off at 24.8 s, on by 39.2 s and off by 59.3 s, which also clears the fog
		// light.
		Host.Run(24.8f);
		Assert.False(Hud.fogUI.activeSelf);
		Host.Run(14.4f);
		Assert.True(Hud.fogUI.activeSelf);
		Host.Run(20.1f);
		Assert.False(Hud.fogUI.activeSelf);
		Assert.False(JoyEvent.UseFogLight);

		both.ResetCarPos();
		Assert.All(road.roadArr_main, piece => Assert.Equal(5000f, piece.position.x));
		Assert.All(road.road500M, piece => Assert.Equal(5000f, piece.position.x));
		Assert.Equal(0, both._bothTimes);
	}

	[Fact]
	public void PropsAppearOnScheduleAndGoWhenFarBehind()
	{
		StartRun();
		MoveCar(500);
		Steps(2);
		MoveCar(2600);
		Steps(1);
		Assert.Equal(2, Count(PropTags));
		// The barrier at z 2680 is turned 180 degrees and its collider is on.
		GameObject barrier = System.Array.Find(GameObject.FindGameObjectsWithTag("policeBarrier"), b => b.transform.position.z == 2680);
		Assert.Equal(180f, barrier.transform.eulerAngles.y, 3);
		Assert.True(barrier.GetComponent<BoxCollider>().enabled);

		Spawn(Props.slowDownPrefabs[0], 0, 2400);
		produceAICar.getInstance().specailLocation = 2;
		Steps(2);
		Assert.Equal(0, produceAICar.getInstance().specailLocation);
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("slowDownArea"), strip => strip.transform.position.z < 2600);

		Props.destroyAll();
		Host.Run(Host.frameTime);
		Assert.Equal(0, Count(PropTags));
		Props.InitializationData();
		Steps(1);
		Assert.Equal(2, Count(PropTags));
	}

	[Fact]
	public void HittingAnObstacleEndsTheRunAndClearsTheRoad()
	{
		StartRun();
		// Traffic and a strip placed at z 100 let the test show that the crash clears the whole
		// road, not only the obstacle.
		Spawn(AICars[0], 5, 100);
		Spawn(Props.speedUpPrefabs[0], -5, 100);
		GameObject obstacle = Spawn(Props.obstaclePrefabs[0], 0, 3);
		Steps(2);
		Assert.True(Is(GameState._currentState.Dead));
		Assert.Equal("12", Earned);
		Assert.True(obstacle == null);
		Assert.Equal(0, Count("AI"));
		Assert.Equal(0, Count(PropTags));
	}

	[Fact]
	public void CrashOffersARevivePanelThatYesRevivesAndNoCloses()
	{
		StartRun();
		UIBuyCoins shop = Find("UI Root").GetComponent<UIBuyCoins>();
		shop.button_PayProps();
		// The revive panel must show between 1.9 s and 2.1 s after the crash.
		ImpactEvent.m_impactevent.Triggervent(false);
		Host.Run(1.9f);
		Assert.Null(Find("Panel_Resurrection"));
		Host.Run(0.2f);
		Assert.NotNull(Find("Panel_Resurrection"));
		// Yes spends the single revive of kind 2 granted by button_PayProps, and the run restarts
		// with a dynamic body and fresh traffic.
		shop.button_Panel_Resurrection_YES();
		Host.Run(Host.frameTime);
		Assert.Null(Find("Panel_Resurrection"));
		Assert.True(Is(GameState._currentState.GameStart));
		Assert.Equal(0, Gameinfo.m_gameinfo.Load_joynum(2));
		Assert.Equal("0", Hud.reviveNumLabel.text);
		Assert.Equal("7", Earned);
		Assert.False(Car.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(3, Count("AI"));
		Assert.Equal(2, Count("goldroot"));

		ImpactEvent.m_impactevent.Triggervent(false);
		Host.Run(2.1f);
		shop.button_Panel_Resurrection_NO();
		Host.Run(3f);
		Assert.Null(Find("Panel_Resurrection"));
		Assert.True(Is(GameState._currentState.Dead));
	}

	[Fact]
	public void ShieldFogAndMagnetRunOutOnTheirTimers()
	{
		StartRun();
		JoyEvent joy = JoyEvent.m_joyevent;
		GameObject shield = Car.GetComponent<CarControl>()._sheild;
		JoyEvent.UseSheild = true;
		JoyEvent.UseFogLight = true;
		JoyEvent.isadd = true;
		Host.Run(10f);
		Assert.True(shield.activeSelf);
		// For a 15 s length, after 10 s both the shield and the magnet report about 5 s left.
		Assert.InRange(joy.Get_ShieldTime(15), 4.9f, 5.1f);
		Assert.InRange(joy.GetMagnet_time(15), 4.9f, 5.1f);
		Host.Run(5.1f);
		Assert.False(shield.activeSelf);
		Assert.False(JoyEvent.UseSheild);
		Assert.True(Hud.fogUI.activeSelf);
		Host.Run(5f);
		Assert.False(Hud.fogUI.activeSelf);
		Assert.False(JoyEvent.UseFogLight);

		// Reset must drop the shield and the magnet at once and restore the full 15 s magnet time.
		JoyEvent.UseSheild = JoyEvent.isadd = true;
		Host.Run(1f);
		joy.Reset();
		Assert.False(JoyEvent.UseSheild || JoyEvent.isadd);
		Assert.False(shield.activeSelf);
		Assert.Equal(15f, joy.GetMagnet_time(15));
	}
}
