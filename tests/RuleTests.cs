/*
 * Drives the game's scripts through the engine in the stubs folder and checks each rule by its
 * visible result: the ids listed in the achievement label, the saved values, the crash type, the
 * game state and the animation flags. The class inherits Game, so each test starts from Fresh(1),
 * and helpers that need their own state call Fresh again, some with seeds that are multiples of
 * 7919. Time moves through Host.Run, either directly or through Steps, which counts physics steps.
 * The step counts in each test therefore set how far the game has gone before an assert.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that a run rests on: achievement tiers, hit grading, road and prop steps, combos and traffic.</summary>
public class RuleTests : Game
{
	[Fact]
	public void ValueTiersGrantOnePerCall()
	{
		Load();
		// None of these three calls is expected to grant anything, as the next assert finds the
		// label still empty.
		SwitchAchevement.achevement(14, 4999);
		SwitchAchevement.achevement(14);
		SwitchAchevement.achevement(17, 10);
		Assert.Equal("", Earned);
		// Three calls for each first id grant that id and the two after it, one tier per call, as
		// the expected 14, 15, 16 and so on show.
		foreach (int first in new[] { 14, 21, 40 })
			for (int i = 0; i < 3; i++) SwitchAchevement.achevement(first, first == 40 ? 30 : 60000);
		// The same call made twice yields 17 and then 18, and they come after 42 because the label
		// lists ids in the order they were granted, not sorted.
		SwitchAchevement.achevement(18, 31);
		SwitchAchevement.achevement(18, 31);
		Assert.Equal("14, 15, 16, 21, 22, 23, 40, 41, 42, 17, 18", Earned);
		Assert.Equal(1100, Money);
	}

	[Fact]
	public void RunningTotalsWaitAtTheFirstUnmetTier()
	{
		Load();
		SwitchAchevement.achevement(43, 8);
		SwitchAchevement.achevement(44, 17);
		Assert.Equal("43, 44", Earned);
		SwitchAchevement.achevement(45, 5);
		SwitchAchevement.achevement(46, 120);
		SwitchAchevement.achevement(49, 7);
		Assert.Equal("43, 44, 45, 46, 47, 48, 49, 50", Earned);
		// The expected 30 equals 8 + 17 + 5, the amounts passed for ids 43, 44 and 45.
		Assert.Equal(30, PlayerPrefs.GetInt("SecondImpact_times"));
	}

	[Fact]
	public void RecordsTimesCarsAndMoneyGrantTheirIds()
	{
		Load();
		PlayerPrefs.SetInt("MaxDistance", 2500);
		SwitchAchevement.achevement(24);
		Assert.Equal("oh,boy![2500/10000000]", Gameinfo.m_gameinfo.achievement_title[25]);
		PlayerPrefs.SetInt("MaxDistance", 20000000);
		SwitchAchevement.achevement(25);
		Assert.Equal("24", Earned);
		SwitchAchevement.achevement(25);

		SwitchAchevement.achevement(26, 500);
		SwitchAchevement.achevement(26, 700);
		Assert.Equal("24, 25", Earned);
		SwitchAchevement.achevement(26, 100);
		SwitchAchevement.achevement(27, 7260);
		Assert.Equal("24, 25, 26", Earned);
		Assert.Equal("play!![0121/120]", Gameinfo.m_gameinfo.achievement_title[27]);
		SwitchAchevement.achevement(27, 0);

		UIEvent.m_UIevent.button_PayAllCar();
		SwitchAchevement.achevement(31);
		SwitchAchevement.achevement(35);
		Assert.Equal("24, 25, 26, 27, 29, 30, 31, 32, 33, 34, 35", Earned);

		// Saved data is set before each pair of calls, and the expected list ends 38, 39, 36, 37,
		// so ids follow the order of granting here too.
		PlayerPrefs.SetInt("ExpenseMoney", 200000);
		SwitchAchevement.achevement(39);
		SwitchAchevement.achevement(38);
		Gameinfo.m_gameinfo.SaveMoney(10000);
		SwitchAchevement.achevement(37);
		SwitchAchevement.achevement(36);
		Assert.Equal("24, 25, 26, 27, 29, 30, 31, 32, 33, 34, 35, 38, 39, 36, 37", Earned);
	}

	[Fact]
	public void ProgressTitlesCountUpAndReloadFromSavedData()
	{
		Load();
		Gameinfo info = Gameinfo.m_gameinfo;
		for (int i = 0; i < 10; i++) SwitchAchevement.achevement(3);
		for (int i = 0; i < 5; i++) SwitchAchevement.achevement(5);
		UIEvent.m_UIevent.button_PayAllProps();
		SwitchAchevement.achevement(4);
		SwitchAchevement.achevement(6);
		Assert.Equal("3, 5", Earned);
		// Ids 3 and 5 complete after 10 and 5 calls, while 4 and 6, called once each after
		// button_PayAllProps, show 1 in their bracketed counts.
		Assert.Equal(new[] { "for safety [10/10]", "Sleep without any anxiety [1/50]", "I can see it[5/5]", "see anything[1/20]" }, new[] { info.achievement_title[3], info.achievement_title[4], info.achievement_title[5], info.achievement_title[6] });
		Assert.Equal(9, PlayerPrefs.GetInt("Use the  shields 10 times"));

		// The title is blanked first, so the assert below shows that LoadAchevementSucess rebuilds
		// it from the saved data.
		info.achievement_title[3] = "";
		SwitchAchevement.LoadAchevementSucess();
		Assert.Equal("for safety [10/10]", info.achievement_title[3]);
		Assert.Equal(new[] { 1, 0, 1 }, new[] { info.achievement_IsSucces[3], info.achievement_IsSucces[4], info.achievement_IsSucces[5] });
		// After DeleteAchevmentDate, one call grants 3 again, while 5 only counts on to 6/5 and is
		// not granted a second time.
		SwitchAchevement.DeleteAchevmentDate();
		SwitchAchevement.achevement(3);
		SwitchAchevement.achevement(5);
		Assert.Equal("3, 5, 3", Earned);
		Assert.Equal("I can see it[6/5]", info.achievement_title[5]);
	}

	/// <summary>An AI car put beside the still player, who slides towards it at the given speed; what the touch did.</summary>
	static string Touch(int prefab, float x, float z, float speed, bool largePlayer = false)
	{
		// Fresh(1) puts each case back in the same reset state, so the asserts in the grading test
		// do not depend on one another.
		Fresh(1);
		StartRun();
		Car.GetComponent<ObjColliderEvent>().isLargeCar = largePlayer;
		Rigidbody body = Car.GetComponent<Rigidbody>();
		body.drag = 0;
		// The player slides towards the side the AI car is placed on: x = -1.95 gives a velocity
		// of -speed along x.
		body.velocity = new Vector3(x > 0 ? speed : -speed, 0, 0);
		// Two steps pass before the car is spawned, so with drag 0 the player is already moving
		// when the car appears.
		Steps(2);
		GameObject car = Spawn(AICars[prefab], Car.position.x + x, Car.position.z + z);
		// The AI car is held still in selfX 2, so only the player's slide and the offsets decide
		// the touch.
		car.GetComponent<AI_power>().speed = 0;
		car.GetComponent<AIMove>().selfX = 2;
		Steps(2);
		Animator anim = car.GetComponentInChildren<Animator>();
		string move = "-";
		// Flags later in this list win, so when several are set the result names the last of them.
		foreach (string flag in new[] { "isEasyLeft", "isEasyRight", "isFierceLeft", "isFierceRight", "isEasyForward" })
			if (anim.GetBool(flag)) move = flag;
		// The result is built as crash type, dead or run, then the flag, for example "2 run
		// isEasyLeft".
		return Car.GetComponent<ObjColliderEvent>().crashType + " " + (Is(GameState._currentState.Dead) ? "dead" : "run") + " " + move;
	}

	[Fact]
	public void SidewaysSpeedSideAndSizesGradeAHit()
	{
		Assert.Equal("1 dead isEasyForward", Touch(0, -1.7f, 3, 0));
		Assert.Equal("1 run -", Touch(0, -1.9f, 3, 0));
		Assert.Equal("2 run isEasyLeft", Touch(0, -1.95f, 3, 10));
		Assert.Equal("3 run isFierceLeft", Touch(0, -2.3f, 3, 25));
		Assert.Equal("2 run isEasyRight", Touch(0, 1.95f, 3, 10));
		// These are read after the right-side hit just above.
		Assert.Equal(1, bumpUIShow.getInstance().continuousHit);
		Assert.Equal(1, Sound.carHurtSound.timesPlayed);

		Assert.Equal("1 dead isEasyForward", Touch(1, -1.7f, 3, 0));
		Assert.Equal("1 run -", Touch(1, 1.7f, 3, 0));
		Assert.Equal("1 dead isEasyForward", Touch(1, 1.5f, 3, 0));

		// With the car behind the player (z - 4) the touch is type 1 and the run goes on; the next
		// three cases make the player large.
		Assert.Equal("1 run -", Touch(0, -0.5f, -4, 0));
		Assert.Equal("2 run isEasyLeft", Touch(0, -0.5f, 4, 0, true));
		Assert.Equal("2 dead isEasyForward", Touch(1, -0.5f, 5, 0, true));
		Assert.Equal("3 run isFierceLeft", Touch(0, -1.7f, 3, 0, true));
	}

	[Fact]
	public void RoadStepsThroughThePoolAndRepeatsWhileThe500PieceRepeats()
	{
		StartRun();
		RoadBoth both = RoadBoth.m_roadboth;
		OBJBuild road = OBJBuild.m_roadbuild;
		int first = both._road_one_index;
		// Before any event, the assistant piece sits in the next of four pool slots and the 500
		// piece shares the main slot.
		Assert.Equal((first + 1) % 4, both._road_two_index);
		Assert.Equal(first, both._road_500_index);
		for (int stretch = 1; stretch <= 3; stretch++)
		{
			int assistant = both._road_two_index;
			// After each event and three frames, main takes the old assistant slot and the
			// assistant moves one slot on, wrapping at 4; for stretch 2 the expected z values are
			// 5000, 6000 and 6500.
			both.RoadbothEvent();
			Host.Run(3 * Host.frameTime);
			Assert.Equal(stretch + 1, both._bothTimes);
			Assert.Equal(assistant, both._road_one_index);
			Assert.Equal((assistant + 1) % 4, both._road_two_index);
			Assert.Equal(both._road_two_index, both._road_500_index);
			Assert.Equal(2500f * stretch, road.roadArr_main[both._road_one_index].position.z);
			Assert.Equal(2500f * stretch + 1000, road.road500M[both._road_500_index].position.z);
			Assert.Equal(2500f * stretch + 1500, road.roadArr_assistant[both._road_two_index].position.z);
		}

		// With the assistant pool cut to one entry, the test expects Isboth to stay set and
		// _bothTimes to rise by one each frame, 3 over 3 frames, with no further RoadbothEvent
		// call.
		road.roadArr_assistant = new[] { road.roadArr_assistant[0] };
		both.RoadbothEvent();
		Host.Run(Host.frameTime);
		both.RoadbothEvent();
		Host.Run(Host.frameTime);
		int times = both._bothTimes;
		Host.Run(3 * Host.frameTime);
		Assert.True(both.Isboth);
		Assert.Equal(times + 3, both._bothTimes);
	}

	[Fact]
	public void PropsComeOneAStepWithRoomAndTheirKindsByDistance()
	{
		StartRun();
		// _bothTimes is forced to 100 and the car moved to z 20000, and the expected prop totals
		// are 2 after 1 step, 12 after 7 and 14 after 10.
		RoadBoth.m_roadboth._bothTimes = 100;
		MoveCar(20000);
		Steps(1);
		Assert.Equal(2, Count(PropTags));
		Steps(6);
		Assert.Equal(12, Count(PropTags));
		Steps(3);
		Assert.Equal(14, Count(PropTags));

		// Without the _bothTimes override, the same 10 steps give no prop of the first three kinds
		// and no visible lane alert.
		Fresh(1);
		StartRun();
		MoveCar(20000);
		Steps(10);
		Assert.Equal(0, Count("speedUPArea", "slowDownArea", "obstacleArea"));
		Assert.DoesNotContain(Hud.barAlerts, alert => alert.activeSelf);

		int caveats = 0;
		// Eight seeds, from 7919 to 63352, are each tried at z 8000 and 20000; no caveat barrier
		// may appear at 8000, and at least one must appear at 20000 over all the seeds.
		for (int seed = 1; seed <= 8; seed++)
			foreach (float z in new[] { 8000f, 20000f })
			{
				Fresh(seed * 7919);
				StartRun();
				RoadBoth.m_roadboth._bothTimes = 100;
				MoveCar(z);
				Steps(8);
				if (z == 8000f) Assert.Equal(0, Count("caveatBarrier"));
				else caveats += Count("caveatBarrier");
			}
		Assert.True(caveats > 0);
	}

	[Fact]
	public void ObstacleShowsTheAlertOfItsLane()
	{
		// Tries seeds 7919, 15838 and so on until a run has an obstacle after one step, and checks
		// only that first run.
		for (int seed = 1; seed <= 30; seed++)
		{
			Fresh(seed * 7919);
			StartRun();
			RoadBoth.m_roadboth._bothTimes = 100;
			MoveCar(2600);
			Steps(1);
			GameObject[] obstacles = GameObject.FindGameObjectsWithTag("obstacleArea");
			if (obstacles.Length == 0) continue;
			float x = obstacles[0].transform.position.x;
			// The obstacle is expected at z 2600 + 486 = 3086; an x below 0 selects alert 0 and
			// specailLocation 1, otherwise alert 2 and 3.
			Assert.Equal(2600f + 486, obstacles[0].transform.position.z);
			Assert.True(Hud.barAlerts[x < 0 ? 0 : 2].activeSelf);
			Assert.Equal(x < 0 ? 1 : 3, produceAICar.getInstance().specailLocation);
			return;
		}
		Assert.Fail("no obstacle in 30 runs");
	}

	[Fact]
	public void AHitInTheComboTimeoutStepIsDropped()
	{
		StartRun();
		bumpUIShow bump = bumpUIShow.getInstance();
		bump.hitCar(0);
		Steps(2);
		// Setting hitTime to 1.99 puts the second hit in the step where the combo times out, and
		// that hit is expected to be dropped, leaving continuousHit at 0 and bumpUI hidden in this
		// step and the next.
		bump.hitTime = 1.99f;
		bump.hitCar(0);
		Steps(1);
		Assert.Equal(0, bump.continuousHit);
		Assert.False(bump.bumpUI.activeSelf);
		Steps(1);
		Assert.Equal(0, bump.continuousHit);
	}

	static AI_power Traffic(float x, float z, float speed)
	{
		AI_power car = Spawn(AICars[0], x, z).GetComponent<AI_power>();
		car.speed = speed;
		// The cast binds before the integer division, so x = -5, 0 and 5 give selfX 1, 2 and 3.
		car.GetComponent<AIMove>().selfX = (int)(x + 10) / 5;
		return car;
	}

	[Fact]
	public void TrafficMatchesTheCarAheadStopsOnTouchesAndBarriers()
	{
		StartRun();
		// rear starts 15 behind front with the same selfX and is expected to drop to front's speed
		// of 10 and clear isDetectCarSpeed.
		AI_power rear = Traffic(-5, 100, 30), front = Traffic(-5, 115, 10);
		// first and second are 3 apart at the same speed; marking first as hit by the player is
		// expected to stop both and to show the spark, a score of 20 and the pile-up UI.
		AI_power first = Traffic(0, 200, 20), second = Traffic(0, 203, 20);
		first.isPlayerHit = true;
		// blocked drives at 30 towards a barrier 10 ahead at the same x and is expected to be
		// stopped after 0.3 more seconds.
		AI_power blocked = Traffic(5, 290, 30);
		Spawn(Props.oneBarrierPrefabs[0], 5, 300);
		Steps(6);
		Assert.Equal(10f, rear.speed);
		Assert.False(rear.isDetectCarSpeed);
		Assert.Equal(0f, first.speed + second.speed);
		Assert.True(first.GetComponentInChildren<playAnimation>().huohua.activeSelf);
		Assert.Equal("20", Hud.addScoreLabels[1].text);
		Assert.True(bumpUIShow.getInstance().pileupUI.activeSelf);
		Host.Run(0.3f);
		Assert.Equal(0f, blocked.speed);
		Assert.True(blocked.GetComponentInChildren<playAnimation>().waithuohua.activeSelf);
		Host.Run(0.5f);
		// == null holds for destroyed objects because the stub's Object operator treats them as
		// null, so this checks that the three stopped cars were removed while front remains.
		Assert.True(first == null && second == null && blocked == null);
		Assert.False(front == null);

		// A car is added just behind z 0 in selfX 3 before Triggervent(false), after which rear is
		// expected to be stopped with drag 2 and id 10 earned.
		Traffic(5, -6, 10);
		Steps(2);
		ImpactEvent.m_impactevent.Triggervent(false);
		Steps(2);
		Assert.Equal(0f, rear.speed);
		Assert.Equal(2f, rear.GetComponent<Rigidbody>().drag);
		Assert.Equal("10", Earned);
	}
}
