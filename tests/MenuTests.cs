/*
 * Drives the menu screens through Host: the intro logos, the start screen, world and level select,
 * the scene-loading buttons, character choice and the shop. Each test builds its objects inside
 * Host.Scene, then steps frames, taps and waits, and checks active flags, PlayerPrefs keys and
 * Application.loadedLevelName. Several tests load a level, rebuild the same scene and expect the
 * earlier choice to come back from the save. LevelSelect builds the shared level-select scene and
 * keeps its objects in fields for the asserts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// These fields are set by LevelSelect and read back by the asserts; one test assigns awake
	/// itself instead.
	/// </summary>
	GameObject play;
	GameObject[] nums, woods, markers, panels, worlds;
	GameObject[][] maps;
	RunAwake awake;

	/// <summary>
	/// Gives one activeSelf flag per object, in order, so a whole row of visibility is compared in
	/// one assert.
	/// </summary>
	static bool[] Shown(GameObject[] objects)
	{
		return objects.Select(o => o.activeSelf).ToArray();
	}

	/// <summary>
	/// Runs one frame after adding the component, so the button has had a frame before the test
	/// taps it.
	/// </summary>
	static GameObject Button<T>() where T : Component
	{
		var button = Make(typeof(T).Name);
		button.AddComponent<T>();
		Host.Frame();
		return button;
	}

	/// <summary>The level-select screen: the world buttons under the wood menu, and the play
	/// panel (T_CtrPlay) holding its number buttons and four map sets.</summary>
	void LevelSelect(int levels)
	{
		Host.Scene(() => {
			Sound();
			awake = Make("Awake", "awake11").AddComponent<RunAwake>();
			play = Make("Play", "T_CtrPlay");
			var vital = play.AddComponent<Ctr_Vital>();
			vital.ArryNum = nums = Objects("Num", levels, play);
			// Number button i carries b = i + 1, so Num1 is level 1 and nums[2] is level 3.
			for (int i = 0; i < levels; i++) nums[i].AddComponent<Ctr_SelectLevel>().b = i + 1;
			// maps[w - 1] holds world w's maps, one per level, so maps[1][0] is world 2, level 1.
			maps = Enumerable.Range(1, 4).Select(w => Objects("Map" + w + "_", levels, play)).ToArray();
			vital.ArryMap1 = maps[0];
			vital.ArryMap2 = maps[1];
			vital.ArryMap3 = maps[2];
			vital.ArryMap4 = maps[3];
			var menu = Make("Menu");
			var wood = menu.AddComponent<Ctr_MenuWood>();
			wood.arrayWood = woods = Objects("Wood", 4);
			wood.ArrayMapFirst = markers = Objects("Marker", 4);
			panels = Objects("Panel", 4);
			worlds = new[] { "UI_Vital", "UI_Shadow", "UI_Barens", "UI_Blasted" }.Select(n => Make(n, "Untagged", menu)).ToArray();
			// Every world button shares the same four panels; the test expects a tapped button to
			// show only the panel at its own index.
			for (int i = 0; i < 4; i++) {
				var send = worlds[i].AddComponent<Ctr_SendMessageWood>();
				send.ObjectActive = woods[i];
				send.CtrVista = play;
				var tabs = worlds[i].AddComponent<active>();
				tabs.active1 = panels[0];
				tabs.active2 = panels[1];
				tabs.active3 = panels[2];
				tabs.active4 = panels[3];
			}
		});
		Host.Frame();
	}

	[Fact]
	public void IntroFadesEachLogoInAndOutThenLoadsTheStartScreen()
	{
		GameObject[] logos = null;
		System.Action intro = () => Host.Scene(() => {
			logos = Objects("Logo", 5);
			foreach (var logo in logos) logo.AddComponent<SpriteRenderer>();
			Make("Home").AddComponent<Ctr_HomeScreen>().ArrObj = logos;
		});
		// In the first run a click skips the whole intro, and StartScreen is loaded on the next
		// frame.
		intro();
		Host.Click();
		Host.Frame();
		Assert.Equal("StartScreen", Application.loadedLevelName);

		// Reset gives a fresh scene and save, and the asserts below expect the loaded level name
		// to be empty again.
		Host.Reset();
		intro();
		for (int i = 0; i < 5; i++) {
			float peak = 0, alpha = 0;
			// Logo i is watched until it turns itself off, and meanwhile the next logo must still
			// be active, so the logos are switched off one by one, in order.
			while (logos[i].activeSelf) {
				Assert.Equal("", Application.loadedLevelName);
				Assert.True(i == 4 || logos[i + 1].activeSelf);
				Host.Frame();
				alpha = logos[i].GetComponent<SpriteRenderer>().color.a;
				peak = System.Math.Max(peak, alpha);
			}
			// Each logo must reach full alpha, a peak of 1, and end at alpha 0 before it goes.
			Assert.True(peak >= 1 && alpha <= 0);
		}
		Host.Frame();
		Assert.Equal("StartScreen", Application.loadedLevelName);
	}

	[Fact]
	public void StartScreenBobsTheBoyAndFliesHimOffToTheWorldSelect()
	{
		GameObject boy = null, girl = null, start = null;
		var sound = Sound();
		sound._Button = new AudioClip();
		Host.Scene(() => {
			var screen = Make("StartScreen");
			boy = Make("iBoy", "Untagged", screen);
			girl = Make("iGirl", "Untagged", screen);
			girl.transform.position = new Vector3(0, 6.9f, 0);
			var fan = Make("iFan", "Untagged", screen);
			fan.AddComponent<Rigidbody>();
			start = Make("UI_Start", "Untagged", screen);
			var fly = start.AddComponent<Fly_iBoy>();
			fly.M_iBoy = boy;
			fly.T_Start = Make("T_Start", "Untagged", screen);
			var c = screen.AddComponent<Ctr_StartScreen>();
			c.C_iBoy = boy;
			c.C_iGirl = girl;
			c.C_iFan = fan;
			c.speedB = 0.05f;
			c.CountFan = 5;
		});
		// Over 40 frames at speedB 0.05, the boy must bob up to a high of 0.5 to 0.6 and down to a
		// low of -0.3 to -0.15, and the girl, placed at y 6.9, must have come down to between
		// -3.55 and 0.
		float low = 0, high = 0;
		for (int i = 0; i < 40; i++) {
			Host.Frame();
			low = System.Math.Min(low, boy.transform.position.y);
			high = System.Math.Max(high, boy.transform.position.y);
		}
		Assert.InRange(high, 0.5f, 0.6f);
		Assert.InRange(low, -0.3f, -0.15f);
		Assert.InRange(girl.transform.position.y, -3.55f, 0);
		// The fan spins with a z torque equal to CountFan, which is 5.
		Assert.Equal(5, GameObject.Find("iFan").rigidbody.relativeTorque.z);

		// Tapping UI_Start plays the button clip. Five frames later the boy is left of x 0 and no
		// level is loaded yet; ten frames after that, UI_Vital is loaded.
		Host.Tap(start);
		Assert.Same(sound._Button, sound.audio.played);
		Host.Frame(5);
		Assert.True(boy.transform.position.x < 0);
		Assert.Equal("", Application.loadedLevelName);
		Host.Frame(10);
		Assert.Equal("UI_Vital", Application.loadedLevelName);
	}

	[Fact]
	public void WorldButtonShowsItsWoodSavesItAndPassesTheWorldOn()
	{
		LevelSelect(3);
		// Tapping the second world shows index 1 of the woods, markers and panels, and saves world
		// 2 both under LevelWood and in RunAwake.
		Host.Tap(worlds[1]);
		var second = new[] { false, true, false, false };
		Assert.Equal(second, Shown(woods));
		Assert.Equal(second, Shown(markers));
		Assert.Equal(second, Shown(panels));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelWood"));
		Assert.Equal(2, awake.GetLv());
		// With world 2 chosen, level 1 opens world 2's first map, maps[1][0], and leaves world 1's
		// map hidden.
		play.SendMessage("CheckCurrentLevel", "Num1");
		Assert.True(maps[1][0].activeSelf);
		Assert.False(maps[0][0].activeSelf);

		// Reloading UI_Vital and rebuilding the scene brings the chosen wood back from the save.
		Application.LoadLevel("UI_Vital");
		LevelSelect(3);
		Assert.Equal(second, Shown(woods));
	}

	[Fact]
	public void MapSelectShowsTheUnlockedLevelsAndTheChosenMap()
	{
		// With Level 3 saved, the first three number buttons show, the newest one, Num3, is scaled
		// to 1.7, and map 3 is chosen.
		PlayerPrefs.SetInt("Level", 3);
		LevelSelect(9);
		Assert.Equal(3, awake.GetMap());
		Assert.Equal(new[] { true, true, true, false, false, false, false, false, false }, Shown(nums));
		Assert.Equal(1.7f, nums[2].transform.localScale.x, 3);
		// Tapping Num2 moves the 1.7 scale to it, resets Num3 to 1 and shows only level 2's map of
		// the world 1 set, since no world was tapped.
		Host.Tap(nums[1]);
		Assert.Equal(1.7f, nums[1].transform.localScale.x, 3);
		Assert.Equal(1f, nums[2].transform.localScale.x, 3);
		Assert.Equal(new[] { false, true, false }, Shown(maps[0]).Take(3));
		Assert.DoesNotContain(true, Shown(maps[1]));
		Assert.Equal(2, awake.GetMap());

		// Num5 is past the saved level 3, so it is neither enlarged nor given a map.
		play.SendMessage("CheckCurrentLevel", "Num5");
		Assert.Equal(1f, nums[4].transform.localScale.x, 3);
		Assert.False(maps[0][4].activeSelf);

		// The ChangeSenceMapVitral button sets the chosen map to its b, which is 3; its scene name
		// is left empty in this test.
		var go = Button<ChangeSenceMapVitral>();
		go.GetComponent<ChangeSenceMapVitral>().b = 3;
		go.GetComponent<ChangeSenceMapVitral>().levelSences = "";
		Host.Tap(go);
		Assert.Equal(3, awake.GetMap());

		// A saved map above the level raises Level to 4 on the next frame, while a lower one, 2,
		// leaves it at 4.
		PlayerPrefs.SetInt("saveMap", 4);
		Host.Frame();
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		PlayerPrefs.SetInt("saveMap", 2);
		Host.Frame();
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void WorldButtonsTouchOnlyTheUnlockedNumberButtons()
	{
		// With all nine levels open, the world 2 button hides every number button and the world 1
		// button shows them all.
		PlayerPrefs.SetInt("Level", 9);
		LevelSelect(9);
		Host.Tap(worlds[1]);
		Assert.DoesNotContain(true, Shown(nums));
		Host.Tap(worlds[0]);
		Assert.DoesNotContain(false, Shown(nums));

		// After Reset nothing is saved, and the world 1 button shows only the first of the two
		// number buttons.
		Host.Reset();
		LevelSelect(2);
		Host.Tap(worlds[0]);
		Assert.Equal(new[] { true, false }, Shown(nums));
	}

	[Fact]
	public void PlayNextReplayAndNamedButtonsLoadTheirScenes()
	{
		var music = Sound().audio;
		awake = Make("Awake", "awake11").AddComponent<RunAwake>();
		// LevelSenceGo builds the scene name from the map, so map 2 loads Map_Vital2.
		awake.SetMap(2);
		Host.Tap(Button<LevelSenceGo>());
		Assert.Equal("Map_Vital2", Application.loadedLevelName);
		// With world 5 and map 3, the loaded name stays Map_Vital2 from the tap before, yet the
		// music is still stopped.
		awake.SetLv(5);
		awake.SetMap(3);
		music.Play();
		Host.Tap(Button<LevelSenceGo>());
		Assert.Equal("Map_Vital2", Application.loadedLevelName);
		Assert.False(music.isPlaying);

		// NextLevel from map 2 loads Map_Vital3 and stores map 3, and Replay reloads the current
		// map, 4.
		awake.SetLv(1);
		awake.SetMap(2);
		Host.Tap(Button<NextLevel>());
		Assert.Equal("Map_Vital3", Application.loadedLevelName);
		Assert.Equal(3, awake.GetMap());
		awake.SetMap(4);
		Host.Tap(Button<ChangeSenceReplay>());
		Assert.Equal("Map_Vital4", Application.loadedLevelName);

		// ChangeSences loads whatever scene name it is given and stops the music.
		var named = Button<ChangeSences>();
		named.GetComponent<ChangeSences>().levelSences = "UI_Shop";
		music.Play();
		Host.Tap(named);
		Assert.Equal("UI_Shop", Application.loadedLevelName);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void ChosenCharacterIsShownSavedAndSpawnedInTheRound()
	{
		GameObject boy = null, girl = null, woodG = null, ok = null;
		Sound();
		System.Action visit = () => Host.Scene(() => {
			var choose = Make("Choose");
			boy = Make("Boy", "Untagged", choose);
			girl = Make("Girl", "Untagged", choose);
			choose.AddComponent<Ctr_ChooseCharacter>().arrC = new[] { boy, girl };
			ok = Make("UI_OK", "Untagged", choose);
			ok.AddComponent<ChangeCharac>();
			woodG = Make("UI_WoodG", "Untagged", choose);
			var message = woodG.AddComponent<Ctr_MessaChooseCharacter>();
			message.ActiveC = new[] { girl };
			message.callOk = ok;
		});
		visit();
		Host.Frame();
		// Tapping UI_WoodG shows the girl, hides the boy and saves choose as 2.
		Host.Tap(woodG);
		Assert.Equal(new[] { false, true }, Shown(new[] { boy, girl }));
		Assert.Equal(2, PlayerPrefs.GetInt("choose"));

		// After a reload the choice comes back from the save, and UI_OK copies it to CurrCharac
		// and loads Ready.
		Application.LoadLevel("UI_Choose");
		visit();
		Host.Frame();
		Assert.Equal(new[] { false, true }, Shown(new[] { boy, girl }));
		Host.Tap(ok);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrCharac"));
		Assert.Equal("Ready", Application.loadedLevelName);

		// In the round, CallChangeChar spawns the girl prefab's clone but not the boy's, and puts
		// the T_Anicharac object under the spawner.
		GameObject anim = null, spawner = null;
		Host.Scene(() => {
			anim = Make("Anim", "T_Anicharac");
			spawner = Make("Spawn");
			var call = spawner.AddComponent<CallChangeChar>();
			call.Boy = Host.Prefab("iBoy");
			call.Girl = Host.Prefab("iGirl");
		});
		Host.Frame();
		Assert.True(GameObject.Find("iGirl(Clone)"));
		Assert.False(GameObject.Find("iBoy(Clone)"));
		Assert.Same(spawner.transform, anim.transform.parent);
	}

	[Fact]
	public void ShopBuysAnItemOnlyWhenTheBalanceCoversItsPrice()
	{
		GameObject[] tabs = null, items = null;
		GameObject send = null, status = null, count = null, coins = null;
		System.Action shop = () => Host.Scene(() => {
			var ready = Make("Ready");
			ready.AddComponent<Ctr_Ready>().arrItem = tabs = Objects("Tab", 4, ready);
			send = Make("UI_Tab2", "Untagged", ready);
			send.AddComponent<Send_Item>().ItemActive = tabs[1];
			coins = Make("Txt_Coin");
			count = Make("Txt_X");
			status = Make("Txt_Status");
			foreach (var text in new[] { coins, count, status }) text.AddComponent<TextMesh>();
			var store = Make("Store");
			store.AddComponent<TakeCoin>().txtCoin = coins;
			var package = Make("Package");
			package.AddComponent<MarkPackage>().XCoin = count;
			items = new[] { Make("UI_StarColor"), Make("UI_Sweet") };
			foreach (var item in items) {
				var c = item.AddComponent<Ctr_Item>();
				c.StoreReady = store;
				c.StoreTxtPackage = package;
				c.txtStatus = status;
				c.speedIcon = 0.1f;
			}
		});
		PlayerPrefs.SetInt("C_MarkMonster", 100);
		shop();
		// A balance of 100 is shown on the first frame, and the UI_Tab2 button shows tab index 1.
		Host.Frame();
		Assert.Equal("100", coins.GetComponent<TextMesh>().text);
		Host.Tap(send);
		Assert.Equal(new[] { false, true, false, false }, Shown(tabs));
		// Buying UI_StarColor takes 55 (100 down to 45), shows x1 and saves one S_StarColor; the
		// icon then starts to move and is gone after 2.1 seconds.
		Host.Tap(items[0]);
		Assert.Equal("45", coins.GetComponent<TextMesh>().text);
		Assert.Equal(45, PlayerPrefs.GetInt("C_MarkMonster"));
		Assert.Equal("x1", count.GetComponent<TextMesh>().text);
		Assert.Equal(1, PlayerPrefs.GetInt("S_StarColor"));
		Host.Frame();
		Assert.Equal(0.1523f, items[0].transform.position.x, 3);
		Host.Wait(2.1f);
		Assert.False(items[0]);

		// After a reload the balance and tab come back from the save. Sweet costs more than 45, so
		// the purchase fails with a message and saves nothing.
		Application.LoadLevel("Ready");
		shop();
		Host.Frame();
		Assert.Equal("45", coins.GetComponent<TextMesh>().text);
		Assert.Equal(new[] { false, true, false, false }, Shown(tabs));
		Host.Tap(items[1]);
		Assert.Equal("You don't enought money!!!", status.GetComponent<TextMesh>().text);
		Assert.Equal(45, PlayerPrefs.GetInt("C_MarkMonster"));
		Assert.False(PlayerPrefs.HasKey("S_Sweet"));

		// A bare FlyItem, outside the shop, moves its icon in one frame at speedIcon 0.5.
		var icon = Make("Icon");
		var fly = Make("Fly").AddComponent<FlyItem>();
		fly.item1 = icon;
		fly.speedIcon = 0.5f;
		Host.Frame();
		Assert.Equal(0.7615f, icon.transform.position.x, 3);
	}
}
