/*
 * Plays out rounds built by Round.Build, which hands back the player, its animation child, the
 * bomb cell and button, a box, a monster, the score text, the stick and the prefabs that the tests
 * read and change. Tests feed touches, key presses, trigger enters and exits, collisions and
 * waited seconds through Host. They then check objects found by name or tag, animator triggers,
 * positions and PlayerPrefs keys. Touch, Hold and Swipe feed one touch phase per frame. Power-ups
 * saved in PlayerPrefs before Build change the round, and a death clears them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
	[Fact]
	public void BombOnTheCellBlowsAfterFourSecondsAndItsBlastClearsTheBoxAndTheMonster()
	{
		var r = Round.Build();
		Host.Frame();
		// While the player stands on the cell, a tap on the bomb button places the bomb at the
		// cell's position.
		Host.Enter(r.player, r.cell);
		Host.Tap(r.button);
		Host.Frame();
		var bomb = GameObject.Find("Bomb");
		Assert.Equal(r.cell.transform.position, bomb.transform.position);

		// The fuse is four seconds: the bomb is still there at 3.9 and gone at 4.1, leaving a
		// Blast clone on the cell.
		Host.Wait(3.9f);
		Assert.True(bomb);
		Host.Wait(0.2f);
		Assert.False(bomb);
		var blast = GameObject.Find("Blast(Clone)");
		Assert.Equal(r.cell.transform.position, blast.transform.position);

		// A blast touching the box and the monster destroys both, and the kill adds 5 to a fresh
		// score of 0, both shown and saved.
		Host.Enter(blast, r.box);
		Host.Enter(blast, r.monster);
		Host.Frame();
		Assert.False(r.box);
		Assert.False(r.monster);
		Assert.Equal("5", r.mark.guiText.text);
		Assert.Equal(5, PlayerPrefs.GetInt("C_MarkMonster"));
	}

	/// <summary>
	/// Sets a single touch and runs one frame with it.
	/// </summary>
	static void Touch(float x, float y, TouchPhase phase)
	{
		Host.Touches(new Touch { position = new Vector2(x, y), phase = phase });
		Host.Frame();
	}

	static void Hold(float fromX, float fromY, float toX, float toY)
	{
		Touch(fromX, fromY, TouchPhase.Began);
		for (int i = 0; i < 4; i++) Touch(toX, toY, TouchPhase.Moved);
	}

	/// <summary>A straight drag across the stick (160 px wide), 120 px right, then the finger
	/// lifts.</summary>
	static void Swipe()
	{
		// This gives four Moved frames, then the Ended frame, then one more frame after the lift.
		Hold(20, 80, 140, 80);
		Touch(140, 80, TouchPhase.Ended);
		Host.Frame();
	}

	[Fact]
	public void StickSteersTheCharacterAlongOneAxisUntilABlockedSideOrTheLock()
	{
		var r = Round.Build();
		var wall = Make("Wall");
		wall.AddComponent<Collider>();
		wall.AddComponent<CheckTriggerRight>();
		Host.Frame();
		// A drag 120 px across and 5 px off the line counts as horizontal, and the test expects
		// the left trigger with the x scale flipped to -1.
		Hold(20, 80, 140, 85);
		Assert.Equal("left", r.anim.GetComponent<Animator>().trigger);
		Assert.Equal(-1f, r.anim.transform.localScale.x);
		// On release the idle trigger follows, and the player has moved 0.2 in x only, with y
		// still 0.
		Touch(140, 85, TouchPhase.Ended);
		Host.Frame();
		Assert.Equal("idleLeft", r.anim.GetComponent<Animator>().trigger);
		Assert.Equal(0.2f, r.player.transform.position.x, 3);
		Assert.Equal(0f, r.player.transform.position.y);

		// A mostly vertical drag, 5 px across and 120 px down, moves the player 0.2 down and
		// leaves x unchanged.
		Hold(80, 140, 75, 20);
		Assert.Equal("down", r.anim.GetComponent<Animator>().trigger);
		Touch(75, 20, TouchPhase.Ended);
		Assert.Equal(0.2f, r.player.transform.position.x, 3);
		Assert.Equal(-0.2f, r.player.transform.position.y, 3);

		// While the wall with CheckTriggerRight touches the player, a rightward swipe does
		// nothing; after the exit it moves the player 0.2 again, and LockStick stops it.
		Host.Enter(wall, r.player);
		Swipe();
		Assert.Equal(0.2f, r.player.transform.position.x, 3);
		Host.Exit(wall, r.player);
		Swipe();
		Assert.Equal(0.4f, r.player.transform.position.x, 3);
		r.stick.SendMessage("LockStick");
		Swipe();
		Assert.Equal(0.4f, r.player.transform.position.x, 3);

		// One frame with the up arrow held leaves the controller object at y 0.05.
		Host.Press(KeyCode.UpArrow);
		Host.Frame();
		Assert.Equal(0.05f, r.controller.transform.position.y, 3);
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	[Fact]
	public void BombRearmsOnlyWhenItBlowsAndTurnsSolidOnceThePlayerLeaves()
	{
		var r = Round.Build();
		r.bombPrefab.tag = "T_Bomb";
		Host.Frame();
		Host.Enter(r.player, r.cell);
		// A second tap while the first bomb is out places nothing, so exactly one T_Bomb exists.
		Host.Tap(r.button);
		Host.Tap(r.button);
		Host.Frame();
		var bomb = Assert.Single(GameObject.FindGameObjectsWithTag("T_Bomb"));
		// Once the player leaves the bomb, its collider stops being a trigger and the bomb turns
		// solid.
		Host.Exit(bomb, r.player);
		Assert.False(bomb.collider2D.isTrigger);
		// After the bomb blows at four seconds, the button works again and places a different
		// bomb.
		Host.Wait(4.1f);
		Host.Tap(r.button);
		Host.Frame();
		Assert.NotSame(bomb, Assert.Single(GameObject.FindGameObjectsWithTag("T_Bomb")));
	}

	[Fact]
	public void MultiBombBuffRearmsAtOnceAndBlowsEveryBombAtFiveSeconds()
	{
		var r = Round.Build();
		r.bombPrefab.tag = "T_Bomb";
		// Turning the AwakeAvtiveBom flag on lets the button place a second bomb while the first
		// is still out.
		GameObject.FindWithTag("AwakeAvtiveBom").GetComponent<AwakeActiveBon>().setBool(true);
		Host.Frame();
		Host.Tap(r.button);
		Host.Frame(2);
		Host.Tap(r.button);
		Host.Frame();
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("T_Bomb").Length);
		// With the buff, both bombs outlast 4.5 seconds and are gone by 5.1, leaving a Blast clone
		// and no Pack clone.
		Host.Wait(4.5f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("T_Bomb").Length);
		Host.Wait(0.6f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("T_Bomb"));
		Assert.False(Find("Pack(Clone)"));
		Assert.True(Find("Blast(Clone)"));
	}

	[Fact]
	public void SavedPowerUpsWidenTheFlameUntilABlastReachesThePlayer()
	{
		PlayerPrefs.SetInt("SaveCrea", 1);
		PlayerPrefs.SetInt("SaveMultiBomp", 1);
		var r = Round.Build();
		Host.Frame();
		var blast = (GameObject)Object.Instantiate(r.blastPrefab, new Vector3(), Quaternion.identity);
		Host.Frame(2);
		// With both power-ups saved, the vertical flame collider is 1.37 by 18 and the horizontal
		// one is 13 by 1.74.
		Assert.Equal(new Vector2(1.37f, 18), GameObject.FindWithTag("T_Crea1").GetComponent<BoxCollider2D>().size);
		Assert.Equal(new Vector2(13, 1.74f), GameObject.FindWithTag("T_Crea2").GetComponent<BoxCollider2D>().size);
		Host.Wait(2);
		// Setting transf1 before the next blast widens the vertical flame to 6 by 36.
		r.takeBomp.transf1 = true;
		blast = (GameObject)Object.Instantiate(r.blastPrefab, new Vector3(), Quaternion.identity);
		Host.Frame(2);
		Assert.Equal(new Vector2(6, 36), GameObject.FindWithTag("T_Crea1").GetComponent<BoxCollider2D>().size);

		// A blast reaching the player makes him cry and wipes both saved power-ups and the
		// bomb-flag holder.
		Host.Enter(blast, r.player);
		Host.Frame();
		Assert.False(PlayerPrefs.HasKey("SaveCrea"));
		Assert.False(PlayerPrefs.HasKey("SaveMultiBomp"));
		Assert.False(GameObject.FindWithTag("AwakeAvtiveBom"));
		Assert.Equal("cry", r.anim.GetComponent<Animator>().trigger);
	}

	[Fact]
	public void RoundSetUpPlacesBoughtItemsMonstersScoreSpeedAndHoldersOnce()
	{
		// These are saved before Build: one star and two sweets from the shop, speed level 3, a
		// score of 40 and SaveSa.
		PlayerPrefs.SetInt("S_StarColor", 1);
		PlayerPrefs.SetInt("S_Sweet", 2);
		PlayerPrefs.SetInt("SaveSpeed", 3);
		PlayerPrefs.SetInt("C_MarkMonster", 40);
		PlayerPrefs.SetInt("SaveSa", 1);
		var r = Round.Build();
		r.character.StoreStarColor = Host.Prefab("Star");
		r.character.StoreStarColor.tag = "T_Star";
		r.character.StoreSweet = Host.Prefab("Sweet");
		r.character.StoreSweet.tag = "T_Sweet";
		var spawner = Make("Monsters").AddComponent<S_CallPrefatMon>();
		spawner.Cre_Mon = Host.Prefab("Mon");
		spawner.Cre_Mon.tag = "Mon";
		spawner.pos = new[] { new Vector2(1, 2), new Vector2(3, 4) };
		var light = Make("Light");
		light.AddComponent<TransLight>();
		var layered = Make("Layered");
		layered.AddComponent<Renderer>();
		layered.AddComponent<GetOrderLayer>();
		Host.Frame();

		// Two sweets appear at (1, 1, 0) along with one star, and both shop keys are deleted once
		// used.
		var sweets = GameObject.FindGameObjectsWithTag("T_Sweet");
		Assert.Equal(2, sweets.Length);
		Assert.All(sweets, s => Assert.Equal(new Vector3(1, 1, 0), s.transform.position));
		Assert.False(PlayerPrefs.HasKey("S_Sweet"));
		Assert.Single(GameObject.FindGameObjectsWithTag("T_Star"));
		Assert.False(PlayerPrefs.HasKey("S_StarColor"));
		// The spawner places one monster per entry of pos, in order, at x 1 and x 3.
		Assert.Equal(new[] { 1f, 3f }, GameObject.FindGameObjectsWithTag("Mon").Select(m => m.transform.position.x));
		// Each speed level adds 0.02: level 3 gives 0.11 here, and level 1 gives 0.07 in the
		// power-up test.
		Assert.Equal(0.11f, r.character.speedX, 3);
		Assert.Equal(0.11f, r.character.speedY, 3);
		Assert.Equal("40", r.mark.guiText.text);
		// The light moves under the animation object at local y 0.57, the layered renderer gets
		// order 4 and a trigger CircleCollider2D, and SaveSa goes back to 0.
		Assert.Same(r.anim.transform, light.transform.parent);
		Assert.Equal(0.57f, light.transform.localPosition.y, 3);
		Assert.Equal(4, layered.renderer.sortingOrder);
		Assert.True(layered.GetComponent<CircleCollider2D>().isTrigger);
		Assert.Equal(0, PlayerPrefs.GetInt("SaveSa"));

		var awake = Host.Prefab("Awake");
		awake.tag = "awake11";
		awake.AddComponent<RunAwake>();
		var bombFlag = Host.Prefab("AwakeActiveBom");
		bombFlag.tag = "AwakeAvtiveBom";
		bombFlag.AddComponent<AwakeActiveBon>();
		var keeper = Host.Prefab("Keeper");
		keeper.tag = "ddt";
		keeper.AddComponent<DontDestroyTest>();
		// Loading the map twice, with fresh holders each time, must still leave one object per tag
		// rather than one per load.
		for (int i = 0; i < 2; i++) {
			Application.LoadLevel("Map_Vital1");
			Host.Scene(() => {
				var holders = Make("Holders");
				holders.AddComponent<Call_Awake>().awake = awake;
				holders.AddComponent<CallAwakeActiveBom>().awake = bombFlag;
				holders.AddComponent<FirstTest>().GOB = keeper;
			});
			Host.Frame();
		}
		foreach (var tag in new[] { "awake11", "AwakeAvtiveBom", "ddt" }) Assert.Single(GameObject.FindGameObjectsWithTag(tag));
	}

	[Fact]
	public void PowerUpsChangeSpeedFlameBombsTimeAndMonstersUntilAMonsterWipesThem()
	{
		var r = Round.Build();
		var monster = r.monster.GetComponent<Ctr_Monster>();
		Host.Frame();
		// Each item is a trigger tagged with its own name, and touching it must destroy it by the
		// next frame.
		System.Action<string> eat = tag => {
			var item = Make(tag, tag);
			item.AddComponent<BoxCollider2D>().isTrigger = true;
			Host.Enter(r.player, item);
			Host.Frame();
			Assert.False(item);
		};
		eat("T_Shoes");
		Assert.Equal(0.07f, r.character.speedX, 3);
		Assert.Equal(1, PlayerPrefs.GetInt("SaveSpeed"));
		// Increa and Whistle turn on both flame flags and save SaveCrea and LongBomp, and Star
		// turns the bomb flag on.
		eat("T_Increa");
		eat("T_Whistle");
		Assert.True(r.takeBomp.transf && r.takeBomp.transf1);
		Assert.Equal(1, PlayerPrefs.GetInt("SaveCrea"));
		Assert.Equal(1, PlayerPrefs.GetInt("LongBomp"));
		eat("T_Star");
		Assert.True(GameObject.FindWithTag("AwakeAvtiveBom").GetComponent<AwakeActiveBon>().getBool());
		eat("T_Bird");

		// The clock counts down whole seconds from 120, so 5.5 seconds shows 115, and a clock item
		// adds 5 to bring it back to 120.
		Host.Wait(5.5f);
		Assert.Equal("115", r.character.Store_Time.text);
		eat("T_Clock");
		Assert.Equal("120", r.character.Store_Time.text);
		// A sweet locks the monster for about five seconds: it is still locked at 4.8 and free by
		// 5.1.
		eat("T_Sweet");
		Assert.True(monster.isLockMonster);
		Host.Wait(4.8f);
		Assert.True(monster.isLockMonster);
		Host.Wait(0.3f);
		Assert.False(monster.isLockMonster);

		// Touching the monster clears every saved power-up key and the bomb-flag holder.
		Host.Collide(r.player, r.monster);
		Host.Frame();
		foreach (var key in new[] { "SaveSpeed", "SaveCrea", "LongBomp", "SaveMultiBomp" }) Assert.False(PlayerPrefs.HasKey(key));
		Assert.False(GameObject.FindWithTag("AwakeAvtiveBom"));
	}

	[Fact]
	public void MonsterWalksAFreeWayFlipsStopsWhenLockedAndMakesThePlayerCry()
	{
		var r = Round.Build();
		// The boxes sit above, below and left of the monster's cell at (1, 3), which leaves right
		// as its only free way.
		foreach (var at in new[] { new Vector3(1, 4, 0), new Vector3(1, 2, 0), new Vector3(0, 3, 0) }) {
			var box = Make("Wall", "T_Box");
			box.layer = LayerMask.NameToLayer("Box");
			box.transform.position = at;
			box.AddComponent<BoxCollider2D>();
		}
		Host.Frame();
		Assert.True(r.monster.transform.localScale.x > 0);
		// After hitting a wall the monster walks 0.1 right in ten frames, with its x scale flipped
		// below 0 and the MLeft trigger set.
		Host.Collide(r.monster, Find("Wall"));
		float x = r.monster.transform.position.x;
		Host.Frame(10);
		Assert.Equal(x + 0.1f, r.monster.transform.position.x, 3);
		Assert.True(r.monster.transform.localScale.x < 0);
		Assert.Equal("MLeft", r.monster.GetComponent<Animator>().trigger);

		// Once locked, it stays put for ten frames, and touching the player still makes him cry.
		r.monster.GetComponent<Ctr_Monster>().LockMonster();
		x = r.monster.transform.position.x;
		Host.Frame(10);
		Assert.Equal(x, r.monster.transform.position.x);
		Host.Collide(r.monster, r.player);
		Assert.Equal("cry", r.anim.GetComponent<Animator>().trigger);

		// Boxed in above, below and to the right: the 2-second turn picks the free left side.
		Host.Reset();
		r = Round.Build();
		foreach (var at in new[] { new Vector3(1, 4, 0), new Vector3(1, 2, 0), new Vector3(2, 3, 0) }) {
			var box = Make("Wall", "T_Box");
			box.layer = LayerMask.NameToLayer("Box");
			box.transform.position = at;
			box.AddComponent<BoxCollider2D>();
		}
		var monster = r.monster.GetComponent<Ctr_Monster>();
		monster.LockMonster();
		// Waiting 2.05 seconds lets the 2-second turn run while the monster is locked; once
		// unlocked, ten frames move it 0.1 left to 0.9, the same step as above.
		Host.Wait(2.05f);
		monster.isLockMonster = false;
		Host.Frame(10);
		Assert.Equal(0.9f, r.monster.transform.position.x, 3);
		Assert.True(r.monster.transform.localScale.x > 0);
		Assert.Equal("MLeft", r.monster.GetComponent<Animator>().trigger);
	}

	[Fact]
	public void TimeOutAndACryEndTheRoundOnTheFailScreen()
	{
		var r = Round.Build();
		Host.Frame();
		Assert.Equal("120", r.character.Store_Time.text);
		// The clock runs from 120 down to 0, and at 120.5 seconds a TimeOver clone appears,
		// followed by the fail menu one frame later.
		Host.Wait(120.5f);
		Assert.Equal("0", r.character.Store_Time.text);
		Assert.True(Find("TimeOver(Clone)"));
		Host.Frame();
		Assert.True(Find("MenuFail(Clone)"));

		Host.Reset();
		r = Round.Build();
		var fail = r.character.prefatFail;
		var replay = Make("UI_Replay", "Untagged", fail);
		replay.AddComponent<Call_UI_Replay>();
		fail.AddComponent<Ctr_MenuFaild>().ArrActiveF = new[] { replay };
		var ads = Make("Admob", "Admob");
		var plugin = ads.AddComponent<AdMobPlugin>();
		ads.AddComponent<ControlAdmob>();
		Host.Frame();
		Host.Collide(r.monster, r.player);
		Assert.Equal("cry", r.anim.GetComponent<Animator>().trigger);
		// A cry opens the fail menu two seconds later (absent at 1.9, there at 2.1), with the
		// monster laughing and locked and one interstitial shown.
		Host.Wait(1.9f);
		Assert.False(Find("MenuFail(Clone)"));
		Host.Wait(0.2f);
		Assert.True(Find("MenuFail(Clone)"));
		Assert.Equal("MLaugh", r.monster.GetComponent<Animator>().trigger);
		Assert.True(r.monster.GetComponent<Ctr_Monster>().isLockMonster);
		Assert.Equal(1, plugin.interstitialsShown);
		// While the fail menu is up, the pause button opens nothing, and the replay button is no
		// longer found after its tap.
		Host.Tap(r.pause);
		Assert.False(Find("MenuPause(Clone)"));
		Host.Tap(Find("UI_Replay"));
		Assert.False(Find("UI_Replay"));
	}

	[Fact]
	public void LastMonsterDeathEndsTheStageAndTheWinTriggerFliesThePlayerOff()
	{
		var r = Round.Build();
		Make("Stage", "T_GameVital3");
		var fire = r.blastPrefab.GetComponent<DetroyFire>();
		fire.callEndGame.tag = "T_End";
		r.takeBomp.StoreSucc.tag = "T_Succ";
		var sound = r.sound.GetComponent<SoundControl>();
		sound._Win = new AudioClip();
		Host.Frame();
		// A second monster is added, so the first kill must not end the stage.
		var second = Make("Monster2", "T_Monster");
		second.AddComponent<BoxCollider2D>();
		var blast = (GameObject)Object.Instantiate(r.blastPrefab, new Vector3(), Quaternion.identity);
		var other = (GameObject)Object.Instantiate(r.blastPrefab, new Vector3(), Quaternion.identity);
		Host.Frame();
		Host.Enter(blast, r.monster);
		Host.Frame(3);
		Assert.Empty(GameObject.FindGameObjectsWithTag("T_End"));
		Assert.False(PlayerPrefs.HasKey("saveMap"));
		// The last kill ends the stage: a score of 10 from two kills of 5, saveM 2, one end object
		// and saveMap 3, with the stage object tagged T_GameVital3.
		Host.Enter(other, second);
		Host.Frame(3);
		Assert.Equal(10, PlayerPrefs.GetInt("C_MarkMonster"));
		Assert.Equal(2, PlayerPrefs.GetInt("saveM"));
		Assert.Single(GameObject.FindGameObjectsWithTag("T_End"));
		Assert.Equal(3, PlayerPrefs.GetInt("saveMap"));
		// The ending plays out on timers: a Beetle clone appears between 2.8 and 3.1 seconds, and
		// a CirWave clone within the next 2.
		Host.Wait(2.8f);
		Assert.False(Find("Beetle(Clone)"));
		Host.Wait(0.3f);
		Assert.True(Find("Beetle(Clone)"));
		Assert.False(Find("CirWave(Clone)"));
		Host.Wait(2);
		Assert.True(Find("CirWave(Clone)"));

		// Entering the win trigger twice zeroes posX, plays the win clip and still makes only one
		// success object; two seconds later the player has flown above y 3 and the pause control
		// has hasF set.
		r.character.posX = 0.5f;
		var win = Make("Win", "T_WinStart");
		win.AddComponent<BoxCollider2D>().isTrigger = true;
		Host.Enter(r.player, win);
		Host.Enter(r.player, win);
		Assert.Equal(0f, r.character.posX);
		Assert.Same(sound._Win, sound.audio.played);
		Host.Wait(2);
		Assert.True(r.player.transform.position.y > 3);
		Assert.Single(GameObject.FindGameObjectsWithTag("T_Succ"));
		Assert.True(r.pause.GetComponent<Ctr_Pause>().hasF);
	}

	[Fact]
	public void PauseStopsTimeAndEachMenuButtonHidesItsPartAndRestartsIt()
	{
		var r = Round.Build();
		var menu = r.pause.GetComponent<Ctr_Pause>().Call_PrefatPause;
		var names = new[] { "UI_ButtonCon", "UI_ButtonMain", "UI_ButtonRe" };
		var parts = names.Select(n => Make(n, "Untagged", menu)).ToArray();
		menu.AddComponent<S_Pause>().ArrActive = parts;
		foreach (var part in parts) part.AddComponent<Pause_Messeage>().CallMenuPause = menu;
		Host.Frame();
		// Each pass pauses (time scale 0), taps one menu button and expects it hidden with time
		// scale back at 1.
		foreach (var name in names) {
			Host.Tap(r.pause);
			Assert.Equal(0, Time.timeScale);
			var button = Find(name);
			Host.Tap(button);
			Assert.False(button.activeSelf);
			Assert.Equal(1, Time.timeScale);
			Host.Wait(0.1f);
		}
		// After three pauses, the test expects two MenuPause clones left among the Untagged
		// objects.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Count(go => go.name == "MenuPause(Clone)"));
	}
}
