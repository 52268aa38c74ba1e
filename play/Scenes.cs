/*
 * Builds by code the objects the scripts expect. Splash makes the first scene with only a
 * NineGame, and Load, which Program registers as level "load", builds the player car, the camera,
 * the UI root with its panels, the managers and the prefabs they copy. Prefabs go through
 * Host.Prefab, so they stay out of the loop, Find and physics until a script instantiates them.
 * Load fills each script's public fields by hand, so the panel order, tags and child names here
 * are what the scripts look up.
 */
using UnityEngine;

/// <summary>
/// Unity's part that the scripts take for granted: the two scenes and the prefabs, as the editor would hold them.
/// </summary>
public static class Scenes
{
	public static void Splash()
	{
		new GameObject("NineGame").AddComponent<NineGame>();
	}

	/// <summary>
	/// The parent is set before the local position, so x, y and z count from the parent; the road
	/// pieces below sit 5000 along z from the Game object.
	/// </summary>
	public static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(x, y, z);
		return child;
	}

	static T Add<T>(GameObject parent, string name) where T : Component, new()
	{
		return Child(parent, name).AddComponent<T>();
	}

	/// <summary>
	/// Starts inactive, so its behaviours neither wake nor update until a script activates it.
	/// </summary>
	static GameObject Hidden(GameObject parent, string name)
	{
		GameObject child = Child(parent, name);
		child.SetActive(false);
		return child;
	}

	/// <summary>
	/// The centre is lifted by half the height, so the box sits on the object's origin, and centerZ
	/// moves it along the length; a strip of length 100 gets centre z 50 and covers 0 to 100 ahead
	/// of its origin.
	/// </summary>
	public static BoxCollider Box(GameObject g, float x, float y, float z, bool trigger, float centerZ = 0)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.center = new Vector3(0, y / 2, centerZ);
		box.isTrigger = trigger;
		return box;
	}

	static GameObject Prefab(string name, string tag)
	{
		GameObject prefab = Host.Prefab(new GameObject(name));
		prefab.tag = tag;
		return prefab;
	}

	/// <summary>
	/// The root carries the physics and AI scripts, while the Body child holds the AI tag, the npc
	/// layer, the trigger box and the animations. produceAICar.destroyAll finds the tagged Body and
	/// destroys its parent, so the tag must stay on the child.
	/// </summary>
	static GameObject AICar(string name, float mass, float speed, float length)
	{
		GameObject car = Prefab(name, "Untagged");
		Rigidbody body = car.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.mass = mass;
		AI_power power = car.AddComponent<AI_power>();
		power.speed = speed;
		power._car = body;
		power.acrossCar = 5;
		power.carLength = length;
		power.isDetectCarSpeed = true;
		car.AddComponent<AIMove>();
		GameObject shape = Child(car, "Body");
		shape.tag = "AI";
		shape.layer = LayerMask.NameToLayer("npc");
		Box(shape, 2, 2, length, true);
		playAnimation animation = shape.AddComponent<playAnimation>();
		shape.AddComponent<Animator>();
		animation.huohua = Hidden(shape, "Huohua");
		animation.huohua.AddComponent<huohua>();
		animation.waithuohua = Hidden(shape, "WaitHuohua");
		animation.waithuohua.AddComponent<huohua>();
		return car;
	}

	/// <summary>
	/// Names each copy by tag and length, for example speedUPArea75, and gives propsAreaDestroy the
	/// same length as its m_distance.
	/// </summary>
	static GameObject Strip(string tag, int length)
	{
		GameObject strip = Prefab(tag + length, tag);
		Box(strip, 4, 1, length, true, length / 2f);
		strip.AddComponent<propsAreaDestroy>().m_distance = length;
		return strip;
	}

	static GameObject Barrier(string tag, float width)
	{
		GameObject barrier = Prefab(tag, tag);
		barrier.AddComponent<Renderer>();
		Box(barrier, width, 2, 1, true).enabled = false;
		barrier.AddComponent<Barrier>();
		barrier.AddComponent<destroySelf>();
		return barrier;
	}

	/// <summary>
	/// Five coins in one column at x, 10 apart along z from 0 to 40, each with a 1.5 trigger box
	/// centred on it.
	/// </summary>
	static Transform GoldGroup(float x)
	{
		GameObject group = Prefab("Golds", "goldroot");
		for (int i = 0; i < 5; i++)
		{
			GameObject gold = Child(group, "Gold", x, 0, i * 10);
			gold.tag = "gold";
			Box(gold, 1.5f, 1.5f, 1.5f, true).center = new Vector3(0, 0, 0);
			gold.AddComponent<testGold>();
		}
		return group.transform;
	}

	static AudioSource Sound(GameObject parent, string name)
	{
		return Add<AudioSource>(parent, name);
	}

	public static void Load()
	{
		// The player's car.
		GameObject car = new GameObject("PlayerCar");
		car.tag = "Player";
		car.AddComponent<Rigidbody>().drag = 0.5f;
		Box(car, 2, 2, 4.5f, false);
		car.AddComponent<RunEvent>();
		car.AddComponent<ObjColliderEvent>();
		car.AddComponent<CarControl>()._sheild = Hidden(car, "Sheild");
		Child(car, "CameraCenter(Clone)", 0, 1, 0);
		// A kinematic trigger, 16 across and 30 long, carried with the car and driven by
		// goldsMove.
		GameObject range = Child(car, "GoldsMove");
		range.AddComponent<Rigidbody>().isKinematic = true;
		Box(range, 16, 4, 30, true);
		range.AddComponent<goldsMove>();

		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollow>();
		GameObject lines = Child(camera, "SpeedLine");
		lines.AddComponent<Renderer>();
		lines.AddComponent<speedlinectrl>();

		// The UI.
		GameObject ui = new GameObject("UI Root");
		// Index order matters: UIEvent reads 2 and 3, gameOverData shows 10 for the revive, and
		// UIEvent's notes name 7 to 9. Only Panel_Tishi and Panel_Car start active.
		string[] names = { "Panel_Menu", "Panel_Tishi", "Panel_Car", "Panel_HUD", "Panel_Achievement", "Panel_Pause", "Panel_Quit", "Panel_BuyCoins", "Panel_BuyAllCar", "Panel_BuyAllProps", "Panel_Resurrection" };
		GameObject[] panels = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			panels[i] = Child(ui, names[i]);
			panels[i].SetActive(i == 1 || i == 2);
		}
		panels[1].AddComponent<tishi_UI>();
		Add<UILabel>(Child(panels[2], "Sprite_Gold"), "Label_GoldNum");
		// Slot 0 is the player car and 1 to 6 are hidden placeholders; UIEvent.button_PayAllCar
		// marks Car0 to Car6 bought from this length.
		GameObject[] carList = new GameObject[7];
		carList[0] = car;
		for (int i = 1; i < carList.Length; i++) carList[i] = Hidden(panels[2], "Car" + i);

		UIEvent uiEvent = ui.AddComponent<UIEvent>();
		uiEvent.UI_arr = panels;
		uiEvent._TargetCar = car.transform;
		uiEvent._CarList = carList;
		ui.AddComponent<UIBuyCoins>();
		ui.AddComponent<UIAchievement>().listLabel = Add<UILabel>(panels[4], "Label_List");
		UIHUD hud = ui.AddComponent<UIHUD>();
		GameObject panel = panels[3];
		// One popup label per lane, 0 to 2, as UIHUD.AIshowAddScore indexes them.
		hud.addScoreLabels = new[] { Add<UILabel>(panel, "Label_Score0"), Add<UILabel>(panel, "Label_Score1"), Add<UILabel>(panel, "Label_Score2") };
		hud.coinsLabel = Add<UILabel>(panel, "Label_Coins");
		hud.fogUI = Hidden(panel, "Fog");
		hud.magnetUI = Hidden(panel, "Magnet");
		hud.magnetTimeLabel = Add<UILabel>(hud.magnetUI, "Label_Time");
		hud.reviveNumLabel = Add<UILabel>(panel, "Label_Revive");
		hud.barAlerts = new[] { Hidden(panel, "Alert0"), Hidden(panel, "Alert1"), Hidden(panel, "Alert2") };
		bumpUIShow bump = ui.AddComponent<bumpUIShow>();
		bump.bar = Add<UISlider>(panel, "Bar");
		bump.hitCount = Add<UILabel>(panel, "Label_Hit");
		bump.sz = Add<UISprite>(panel, "Sprite_Hit");
		bump.bumpUI = Hidden(panel, "Bump");
		bump.bumpUI.AddComponent<TweenScale>();
		bump.pileupUI = Hidden(panel, "Pileup");
		bump.pileupUI.AddComponent<TweenScale>();
		bump.glassSuiUI = Hidden(panel, "GlassSui");

		// The game's managers.
		GameObject game = new GameObject("Game");
		game.AddComponent<Gameinfo>();
		soundControl sound = game.AddComponent<soundControl>();
		// These object names are what Program prints for each sound played.
		sound.menuBackgroundSound = Sound(game, "MenuBackground");
		sound.crossedCarSound = Sound(game, "CrossedCar");
		sound.carHurtSound = Sound(game, "CarHurt");
		sound.getCoinSound = Sound(game, "GetCoin");
		sound.magnetPropsSound = Sound(game, "MagnetProps");
		sound.speedUpAreaSound = Sound(game, "SpeedUpArea");
		sound.slowDownAreaSound = Sound(game, "SlowDownArea");
		game.AddComponent<ImpactEvent>();
		game.AddComponent<gameOverData>();

		produceAICar traffic = game.AddComponent<produceAICar>();
		// Mass, speed and length: the small car 1, 30 and 4.5, the truck 2, 25 and 8.
		traffic.AICarPrefabs = new[] { AICar("SmallCar", 1, 30, 4.5f), AICar("Truck", 2, 25, 8) };
		GameObject area = Prefab("Area", "area");
		Rigidbody areaBody = area.AddComponent<Rigidbody>();
		areaBody.useGravity = false;
		Box(area, 20, 4, 2, true);
		// The marker moves at speed 36. One copy starts at z 50, ahead of the player car at the
		// origin, and produceAICar copies the prefab again for each later batch.
		areaMove move = area.AddComponent<areaMove>();
		move.speed = 36;
		move._area = areaBody;
		traffic.areaPrefab = area;
		Object.Instantiate(area, new Vector3(0, 0, 50), Quaternion.identity);

		produceProps props = game.AddComponent<produceProps>();
		// Four lengths for each kind of strip: 75 to 150 for speed-up and 70 to 100 for slow-down.
		props.speedUpPrefabs = new[] { Strip("speedUPArea", 75), Strip("speedUPArea", 100), Strip("speedUPArea", 125), Strip("speedUPArea", 150) };
		props.slowDownPrefabs = new[] { Strip("slowDownArea", 70), Strip("slowDownArea", 80), Strip("slowDownArea", 90), Strip("slowDownArea", 100) };
		props.obstaclePrefabs = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			props.obstaclePrefabs[i] = Prefab("Obstacle" + i, "obstacleArea");
			Box(props.obstaclePrefabs[i], 4, 3, 6, false);
			props.obstaclePrefabs[i].AddComponent<propsAreaDestroy>().m_distance = 10;
		}
		props.oneBarrierPrefabs = new[] { Barrier("policeBarrier", 4), Barrier("policeBarrier", 4) };
		props.twoBarrierPrefabs = new[] { Barrier("caveatBarrier", 6), Barrier("caveatBarrier", 6), Barrier("caveatBarrier", 15) };

		game.AddComponent<RoadBoth>();
		OBJBuild build = game.AddComponent<OBJBuild>();
		build.roadArr_main = new Transform[4];
		build.road500M = new Transform[4];
		build.roadArr_assistant = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// Each pool piece is parked 5000 along z from Game, and each main piece has a
			// BothRoad-tagged trigger 500 ahead of it.
			build.roadArr_main[i] = Child(game, "Road_main" + i, 5000).transform;
			Box(Child(build.roadArr_main[i].gameObject, "BothRoad", 0, 0, 500), 20, 4, 2, true).gameObject.tag = "BothRoad";
			build.road500M[i] = Child(game, "Road_500M" + i, 5000).transform;
			build.roadArr_assistant[i] = Child(game, "Road_assistant" + i, 5000).transform;
		}

		JoyEvent joy = game.AddComponent<JoyEvent>();
		// Coin groups at x -5, 0, 5, 0 and 5, the lane centres that produceAICar uses for lanes 1
		// to 3.
		joy.goldsarr = new[] { GoldGroup(-5), GoldGroup(0), GoldGroup(5), GoldGroup(0), GoldGroup(5) };
		GameObject magnet = Prefab("Citie", "citie");
		Box(magnet, 3, 3, 3, true).center = new Vector3(0, 0, 0);
		joy._Magnet = magnet.transform;
	}
}
