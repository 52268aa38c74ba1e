/*
 * These tests cover features outside the run itself: achievements and shop purchases checked
 * against money and saved counts, the quit countdown, camera presets, shader and sprite effects,
 * and platform and analytics hooks. Most tests add one component to a bare GameObject, step Host
 * time and read the result. The shop and achievement tests start from Load(), and the camera and
 * speed-line tests start from StartRun().
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Achievements, shop, and the screens and effects beside the run.</summary>
public class ScreenTests : Game
{
	[Fact]
	public void AchievementPaysOncePersistsAndCanBeCleared()
	{
		Load();
		// Calling achievement 8 twice must pay 100 only once, save it under "mission8" and report
		// "8".
		SwitchAchevement.achevement(8);
		SwitchAchevement.achevement(8);
		Assert.Equal(100, Money);
		Assert.Equal("8", Earned);
		Assert.Equal(1, PlayerPrefs.GetInt("mission8"));
		// One call moves achievement 3's title to "[1/10]", and reloading must keep that progress.
		SwitchAchevement.achevement(3);
		Assert.Equal("for safety [1/10]", Gameinfo.m_gameinfo.achievement_title[3]);
		SwitchAchevement.LoadAchevementSucess();
		Assert.Equal(1, Gameinfo.m_gameinfo.achievement_IsSucces[8]);
		Assert.Equal("for safety [1/10]", Gameinfo.m_gameinfo.achievement_title[3]);
		// After the saved data is deleted, achievement 8 pays again and money reaches 200.
		SwitchAchevement.DeleteAchevmentDate();
		SwitchAchevement.achevement(8);
		Assert.Equal(200, Money);
	}

	[Fact]
	public void ShopButtonsOpenCloseAndGrantExactly()
	{
		Load();
		UIBuyCoins shop = Find("UI Root").GetComponent<UIBuyCoins>();
		string[] panels = { "Panel_BuyCoins", "Panel_BuyAllCar", "Panel_BuyAllProps", "Panel_Resurrection" };
		System.Action[] open = { shop.button_carBuyCoins, shop.button_carPackage, shop.button_shopPackage, shop.button_Rebirth };
		System.Action[] close = { shop.closeBuyCoinsUI, shop.closeBuyAllCarUI, shop.closeBuyAllPropsUI, shop.closePanel_ResurrectionUI };
		// Open and close actions are paired with panels by index: each open must create its panel
		// and each close must remove it.
		for (int i = 0; i < panels.Length; i++)
		{
			open[i]();
			Assert.NotNull(Find(panels[i]));
			close[i]();
			Assert.Null(Find(panels[i]));
		}
		UILabel gold = UIEvent.m_UIevent.UI_arr[2].transform.Find("Sprite_Gold/Label_GoldNum").GetComponent<UILabel>();
		shop.button_carBuyCoins();
		shop.getCoins_10000();
		Assert.Equal(10000, Money);
		Assert.Equal("10000", gold.text);
		Assert.Null(Find("Panel_BuyCoins"));
		// After 10000, adding 50000 and 100000 must show 160000 on the gold label.
		shop.getCoins_50000();
		shop.getCoins_100000();
		Assert.Equal("160000", gold.text);
		// The two packages unlock all seven cars and one item of each of the three prop kinds.
		shop.button_PayCar();
		shop.button_PayProps();
		for (int car = 0; car < 7; car++) Assert.Equal(1, Gameinfo.m_gameinfo.LoadBuycar(car));
		for (int kind = 0; kind < 3; kind++) Assert.Equal(1, Gameinfo.m_gameinfo.Load_joynum(kind));
	}

	[Fact]
	public void QuitButtonCountsDownThenOpens()
	{
		GameObject quit = new GameObject("Quit");
		QuitEnter enter = quit.AddComponent<QuitEnter>();
		enter.b_yes = quit.AddComponent<UILabel>();
		enter.s_yes = quit.AddComponent<UISprite>();
		enter.s_yes.localSize = new Vector2(120, 40);
		enter.bc_yes = quit.AddComponent<BoxCollider>();
		Host.Run(0.5f);
		Assert.Equal("", enter.b_yes.text);
		GameState.m_currentState = GameState._currentState.Normal;
		string seen = "";
		// Thirty-six 0.1 s steps cover the countdown, and seen adds each new label text once, so
		// it must read "321Yes".
		for (int i = 0; i < 36; i++)
		{
			Host.Run(0.1f);
			if (!seen.EndsWith(enter.b_yes.text)) seen += enter.b_yes.text;
			// While quitTime is under 3 the button is red and its collider has zero width.
			if (QuitEnter.quitTime < 3f)
			{
				Assert.Equal(Color.red, enter.s_yes.color);
				Assert.Equal(0f, enter.bc_yes.size.x);
			}
		}
		Assert.Equal("321Yes", seen);
		Assert.Equal(Color.white, enter.s_yes.color);
		// After the countdown the collider takes back the sprite's 120 width.
		Assert.Equal(120f, enter.bc_yes.size.x);
	}

	[Fact]
	public void CameraSettlesBehindTheCarAndTakesThePresets()
	{
		StartRun();
		SmoothFollow follow = Find("Main Camera").GetComponent<SmoothFollow>();
		MoveCar(100);
		Host.Run(5f);
		Assert.Equal("CameraCenter(Clone)", follow.target.name);
		Vector3 camera = follow.transform.position;
		// The settled camera is 20 back and 5 up from height 1, so its pitch is atan(5 / 20),
		// about 14 degrees.
		Assert.Equal(100f - 20f, camera.z, 2);
		Assert.Equal(1f + 5f, camera.y, 1);
		Assert.Equal(Mathf.Atan(5f / 20f) * Mathf.Rad2Deg, follow.transform.eulerAngles.x, 1);

		// The presets are private and are reached by reflection; each expected z is the target's
		// 100 plus that preset's offsets.
		typeof(SmoothFollow).GetMethod("LargerDistance", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(follow, null);
		Host.Run(5f);
		Assert.Equal(100f + 6.32f - 20.75f, follow.transform.position.z, 2);
		typeof(SmoothFollow).GetMethod("NearDisntance", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(follow, null);
		Host.Run(5f);
		Assert.Equal(100f - 3.5f - 2.86f, follow.transform.position.z, 2);
	}

	[Fact]
	public void SpeedLinesFadeInAfterThreeSecondsOfThrottle()
	{
		StartRun();
		Material lines = Find("SpeedLine").GetComponent<Renderer>().material;
		speedlinectrl global = new GameObject("Global").AddComponent<speedlinectrl>();
		global.m_type = speedlinectrl.mytype.global;
		Host.Run(5f);
		Assert.Equal(0f, lines.GetFloat("_alpha"));
		Host.SetAxis("Vertical", 1);
		// After 2.9 s of throttle both alphas are still 0; by 4.5 s both are above 0.
		Host.Run(2.9f);
		Assert.Equal(0f, lines.GetFloat("_alpha"));
		Assert.Equal(0f, Shader.GetGlobalFloat("_GlobalAlpha"));
		Host.Run(1.6f);
		Assert.True(lines.GetFloat("_alpha") > 0f);
		Assert.True(Shader.GetGlobalFloat("_GlobalAlpha") > 0f);
		Host.SetAxis("Vertical", 0);
		Host.Run(0.1f);
		Assert.Equal(0f, Shader.GetGlobalFloat("_GlobalAlpha"));
	}

	[Fact]
	public void SpriteSheetShowsTheFrameOfItsTime()
	{
		GameObject sheet = new GameObject("Sheet");
		Material material = sheet.AddComponent<Renderer>().material;
		sheet.AddComponent<texiao>();
		Host.Run(0.45f);
		// A scale of 0.2 gives five frames across; an offset of 0.4 at 0.45 s is the third frame,
		// and by 1.05 s the offset wraps to 0.
		Assert.Equal(0.2f, material.mainTextureScale.x, 4);
		Assert.Equal(0.4f, material.mainTextureOffset.x, 4);
		Host.Run(0.6f);
		Assert.Equal(0f, material.mainTextureOffset.x, 4);
	}

	[Fact]
	public void CubeMapIsMadeOnceSharedAndRenderedEachFrame()
	{
		GameObject probe = new GameObject("Probe");
		Testreal real = probe.AddComponent<Testreal>();
		real._renderCamera = probe.AddComponent<Camera>();
		real._forrendermat = new[] { new Material(), new Material() };
		// Ten frames must give ten cubemap renders into one 128-wide texture that both materials
		// share.
		Host.Run(10 * Host.frameTime);
		RenderTexture cube = (RenderTexture)real._forrendermat[0].GetTexture("_Cube");
		Assert.Same(cube, real._forrendermat[1].GetTexture("_Cube"));
		Assert.True(cube.isCubemap && cube.created && !cube.useMipMap);
		Assert.Equal(128, cube.width);
		Assert.Equal(10, real._renderCamera.cubemapRenders);
	}

	[Fact]
	public void SparkHidesAQuarterSecondAfterItShows()
	{
		GameObject spark = new GameObject("Spark");
		spark.AddComponent<huohua>();
		// The spark hides between 0.2 s and 0.3 s, and turning it on again restarts that wait.
		Host.Run(0.2f);
		Assert.True(spark.activeSelf);
		Host.Run(0.1f);
		Assert.False(spark.activeSelf);
		spark.SetActive(true);
		Host.Run(0.2f);
		Assert.True(spark.activeSelf);
	}

	[Fact]
	public void RenamerNumbersObjectsOneAFrame()
	{
		for (int i = 0; i < 3; i++) new GameObject("Cube");
		SuperRename rename = new GameObject("Renamer").AddComponent<SuperRename>();
		rename.Currentstring = "Cube";
		rename.WanttochangeString = "Road";
		rename.Objnum = 3;
		rename.isstart = true;
		for (int i = 0; i < 3; i++)
		{
			// Each frame renames one object, starting with Road0; one frame after the last rename,
			// isstart turns off.
			Host.Run(Host.frameTime);
			Assert.NotNull(Find("Road" + i));
			Assert.Equal(2 - i, System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Cube").Length);
		}
		Host.Run(Host.frameTime);
		Assert.False(rename.isstart);
	}

	[Fact]
	public void AnalyticsStartsAndItsButtonsSendLevelEvents()
	{
		new GameObject("Example").AddComponent<Example>();
		Host.Run(Host.frameTime);
		Host.Click(200, 150);
		Host.Run(Host.frameTime);
		Host.Click(200, 350);
		Host.Run(Host.frameTime);
		Assert.Equal(new[] { "start app key / App Store", "startLevel your level name", "finishLevel your level name" }, Umeng.Analytics.events);
	}

	[Fact]
	public void AdButtonsAreScaledToTheScreen()
	{
		// On a 1920 by 1200 screen the seventh button, Rate, must sit at 900, 1140 with a size of
		// 195 by 75.
		Host.SetScreen(1920, 1200);
		new GameObject("Ads").AddComponent<GUIshow>();
		Host.Run(Host.frameTime);
		Assert.Equal(7, Host.Buttons.Count);
		Rect rate = Host.Buttons[6].Value;
		Assert.Equal("Rate", Host.Buttons[6].Key);
		Assert.Equal(new[] { 900f, 1140f, 195f, 75f }, new[] { rate.x, rate.y, rate.width, rate.height });
	}

	[Fact]
	public void ExitDialogIsAskedOfTheActivityOnAndroidOnly()
	{
		// Off Android nothing is called; on Android showExit goes to the current activity.
		UseAndroidMethod.showExit();
		Assert.Empty(AndroidJavaObject.calls);
		Host.SetPlatform(RuntimePlatform.Android);
		UseAndroidMethod.showExit();
		Assert.Equal(new[] { "com.unity3d.player.UnityPlayer.currentActivity.showExit" }, AndroidJavaObject.calls);
	}
}
