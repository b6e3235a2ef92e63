/*
 * Builds stage 1's round and wires every reference that the game's components read. All objects
 * are made inside Host.Scene, so Awake and OnEnable run only once the whole round exists and every
 * field below is set. Objects from Host.Prefab stay out of the scene until Instantiate copies them
 * in. The public fields keep hold of the pieces so that callers can tap, touch and deliver
 * contacts to them. Start runs on the first Host.Frame after Build returns, not inside Build.
 */
using UnityEngine;

/// <summary>
/// One round of stage 1 built as its scene holds it, with the game's own components; the engine
/// stand-in's host wakes it. The example plays it, and the tests build their rounds with it.
/// </summary>
public class Round
{
	public GameObject controller, player, anim, cell, button, stick, box, monster, sound, pause, mark, bombPrefab, blastPrefab;
	public Ctr_Charater character;
	public TakeBomp takeBomp;

	/// <summary>
	/// The child's local position is reset after SetParent because SetParent keeps the world
	/// position. For example, Cell is made at world (0,0,0) under Cir at (1,1,0) and gets a local
	/// position of (-1,-1,0). The reset then moves it onto Cir at (1,1,0).
	/// </summary>
	public static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
	{
		var go = new GameObject(name) { tag = tag };
		if (parent) {
			go.transform.SetParent(parent.transform);
			go.transform.localPosition = new Vector3();
		}
		return go;
	}

	public static Round Build()
	{
		var r = new Round();
		// While build runs, Host.Add wakes nothing, so a field set just after AddComponent, such
		// as speedX or CheckChar, is already in place when that component's Awake runs.
		Host.Scene(() => {
			r.sound = Make("Sound", "T_Sound");
			r.sound.AddComponent<AudioSource>();
			r.sound.AddComponent<SoundControl>();
			r.pause = Make("UI_Pause", "T_Pause");
			r.pause.AddComponent<Ctr_Pause>().Call_PrefatPause = Host.Prefab("MenuPause");
			Make("AwakeActiveBom", "AwakeAvtiveBom").AddComponent<AwakeActiveBon>();
			Make("Awake", "awake11").AddComponent<RunAwake>();
			r.mark = Make("Txt_Mark");

			var map = Make("Map");
			var cir = Make("Cir", "Cir", map);
			cir.transform.position = new Vector3(1, 1, 0);
			r.cell = Make("Cell", "Untagged", cir);
			r.cell.AddComponent<BoxCollider2D>().isTrigger = true;
			r.box = Make("Box", "T_Box", map);
			// The first call for "Box" takes the next free user layer, which is 8, and later calls
			// give that same layer. Physics2D.Raycast only sees colliders whose layer bit is in
			// its mask.
			r.box.layer = LayerMask.NameToLayer("Box");
			r.box.transform.position = new Vector3(2, 1, 0);
			r.box.AddComponent<BoxCollider2D>();
			r.monster = Make("Monster", "T_Monster", map);
			r.monster.transform.position = new Vector3(1, 3, 0);
			r.monster.AddComponent<BoxCollider2D>();
			r.monster.AddComponent<Animator>();
			r.monster.AddComponent<Ctr_Monster>().speedX = 0.01f;

			// AddComponent on a prefab wakes nothing, because its root is kept out of the scene.
			var end = Host.Prefab("EndGame").AddComponent<EndGame>();
			end.Beetle = Host.Prefab("Beetle");
			end.CirWave = Host.Prefab("CirWave");
			var coin = Host.Prefab("EatCoin");
			coin.AddComponent<Renderer>();
			coin.AddComponent<CoinFly>();
			r.blastPrefab = Host.Prefab("Blast");
			r.blastPrefab.AddComponent<BoxCollider2D>().isTrigger = true;
			Make("Flame1", "T_Crea1", r.blastPrefab).AddComponent<BoxCollider2D>().isTrigger = true;
			Make("Flame2", "T_Crea2", r.blastPrefab).AddComponent<BoxCollider2D>().isTrigger = true;
			// References to objects outside the copied tree, such as the EndGame prefab here, are
			// not remapped by Instantiate. Every Blast clone therefore still points at these
			// prefabs.
			var fire = r.blastPrefab.AddComponent<DetroyFire>();
			fire.callEndGame = end.gameObject;
			fire.Store_EatCoin = coin;
			fire.ANI = Host.Prefab("CirFire");
			// The pack holds the bomb, as ActiveBomp with the multi-bomb buff destroys its parent.
			var pack = Host.Prefab("Pack");
			// Bomb is made at the origin inside Pack, so a copy of Pack places the bomb at
			// wherever Pack is put.
			r.bombPrefab = Make("Bomb", "Untagged", pack);
			r.bombPrefab.AddComponent<CircleCollider2D>().isTrigger = true;
			r.bombPrefab.AddComponent<ActiveBomp>().callEffect = r.blastPrefab;

			r.controller = Make("Ctr_Cha", "T_Cha");
			r.player = Make("Player", "player", r.controller);
			// Player carries both a 2D and a 3D collider, so Host.Enter delivers OnTriggerEnter2D
			// and OnTriggerEnter to it. With Cell, which has only a BoxCollider2D, only the 2D
			// message is delivered.
			r.player.AddComponent<BoxCollider2D>();
			r.player.AddComponent<Collider>();
			r.anim = Make("Anim", "T_Anicharac", r.player);
			r.anim.AddComponent<Animator>();
			r.takeBomp = r.player.AddComponent<TakeBomp>();
			r.takeBomp.prefat = pack;
			r.takeBomp.StoreBomp = r.bombPrefab;
			r.takeBomp.parent = map;
			r.takeBomp.Ani = Host.Prefab("Light");
			r.takeBomp.StoreSucc = Host.Prefab("Success");
			r.takeBomp.StorePratical = Host.Prefab("Particle");
			r.takeBomp.speed = 0.05f;

			r.button = Make("UI_Bomp");
			r.button.AddComponent<CircleCollider2D>();
			r.button.AddComponent<M_ButtonBomp>().CheckChar = r.controller;
			r.stick = Make("JoyStick", "T_JoyStick");
			// The stick is 160 pixels wide, so its half width is 80. A touch that begins at
			// (80,80) and moves to (160,96) sends (80,16)/80 = (1, 0.2) to CheckPost.
			r.stick.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 160, 160);
			r.stick.AddComponent<TouchButton>();
			r.stick.AddComponent<Ctr_JoyStick>();
			r.takeBomp.StoreJoyStick = r.stick;

			r.character = r.controller.AddComponent<Ctr_Charater>();
			r.character.mainCharacter = r.player;
			// The example reads the score back through round.mark.guiText, which is this
			// component.
			r.character.Store_Mark = r.mark.AddComponent<GUIText>();
			r.character.Store_Time = Make("Txt_Time").AddComponent<GUIText>();
			r.character.Store_Level = Make("Txt_Level").AddComponent<GUIText>();
			r.character.Store_TimeOver = Host.Prefab("TimeOver");
			r.character.prefatFail = Host.Prefab("MenuFail");
			r.character.StoreToughBomp = r.button;
		});
		// Every component is awake at this point, but none has had Start yet.
		return r;
	}
}
