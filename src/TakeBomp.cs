/*
 * Handles the player object's pickups, monster hits and level win through 2D physics callbacks.
 * Start restores item flags from PlayerPrefs keys. OnTriggerEnter2D grants items by the other
 * collider's tag and saves them back, and OnCollisionEnter2D with a monster deletes those keys.
 * Update runs two timed effects: a five-second monster lock started by T_Sweet, and an upward
 * flight started by T_WinStart. Sounds go through the SoundControl found under the tag T_Sound,
 * and PosBomp, updated on trigger, is where PutBomp spawns prefat.
 */
using UnityEngine;

public class TakeBomp : MonoBehaviour {
	public Vector3 PosBomp;
	public GameObject prefat;
	public GameObject parent;
	public float lastTime;
	public float currTime;
	public float spd;
	public float speed;
	public float lastTimeFaild;
	public float currTimeFaild;
	public float _lastTime =0;
	public GameObject StoreBomp;
	public GameObject StoreSucc;
	public GameObject StorePratical;
	private GameObject awake;
	public bool transf = false;
	public bool hasLight = false;
	public bool hasFly = false;
	public bool hasWin = false;
	public bool lockMonSpeed = false;
	public bool transf1 = false;
	public GameObject Ani;
	public GameObject StoreJoyStick;
	private GameObject[] AniM;
	
	void Start()
	{
		lastTimeFaild = Time.time;
		StoreBomp.GetComponent<ActiveBomp> ();
	
		if (PlayerPrefs.HasKey ("LongBomp")) 
		{
			// Only a stored 1 sets transf1; a stored 0, any other value or a missing key leaves it
			// false.
			if(PlayerPrefs.GetInt("LongBomp") == 1)
			{
				transf1 =true;
			}
			else if(PlayerPrefs.GetInt("LongBomp") == 0)
			{
				transf1=false;
			}
		}
		else
		{
			transf1 = false;
		}
		// The presence of SaveCrea alone, not its value, sets transf.
		if (PlayerPrefs.HasKey ("SaveCrea")) 
		{
			transf =true;
		} 
	}
	
	
	
	
	// Update is called once per frame
	void Update () 
	{
		if (lockMonSpeed) 
		{
			// _lastTime is reset by each T_Sweet pickup, so eating another sweet pushes the unlock
			// to five seconds after the latest one.
			if(Time.time-_lastTime>=5f )
			{
				AniM = GameObject.FindGameObjectsWithTag ("T_Monster");
				for (int i = 0; i < AniM.Length; i++) 
				{
					// Assumes every object tagged T_Monster has a Ctr_Monster component.
					AniM[i].GetComponent<Ctr_Monster>(). isLockMonster = false;
				}
				lockMonSpeed = false;
			}
		}
		if (hasFly) 
		{
			// Sets hasFaild on the parent's Ctr_Charater every frame while flying.
			GetComponentInParent<Ctr_Charater>().hasFaild = true;
			if (gameObject.transform.position.y<10f) 
			{
				// x is pinned at 0.48 and y takes spd, which then grows by speed: with spd 0 and
				// speed 0.1, y goes 0, 0.1, 0.2 and so on, and motion stops once y reaches 10.
				gameObject.transform.position= new Vector2 (0.48f,spd); 
				spd+=speed;
				// hasWin makes the success objects and the win sound fire only once, on the first
				// frame y passes 3.
				if (gameObject.transform.position.y>3f && !hasWin)
				{
					hasWin=true;
					Instantiate(StoreSucc);
					GameObject.FindGameObjectWithTag("T_Pause").GetComponent<Ctr_Pause>().hasF=true;
					Instantiate(StorePratical);
					GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Win);
				}
				
				
			}
			
		}
		// Caches the AwakeAvtiveBom object; the lookup repeats each frame until one exists, and
		// again after it is destroyed.
		if (awake == null) 
		{
			awake = GameObject.FindGameObjectWithTag("AwakeAvtiveBom");
		}

	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "T_Monster") 
		{
			currTimeFaild = Time.time;
			GameObject.FindGameObjectWithTag("T_Sound").
				GetComponent<SoundControl>().PlaySound(soundState.Die);

			// A monster hit clears every saved power-up key, so Start on the next load finds none
			// of them.
			if(PlayerPrefs.HasKey("SaveCrea"))
			{
				PlayerPrefs.DeleteKey("SaveCrea");
			}
			if (PlayerPrefs.HasKey("LongBomp"))
			{
				PlayerPrefs.DeleteKey("LongBomp");
			}
			if (PlayerPrefs.HasKey("SaveSpeed"))
			{
				PlayerPrefs.DeleteKey("SaveSpeed");
			}
			// The AwakeAvtiveBom object is destroyed only when SaveMultiBomp had been saved.
			if (PlayerPrefs.HasKey("SaveMultiBomp"))
			{
				PlayerPrefs.DeleteKey("SaveMultiBomp");
				awake=GameObject.FindGameObjectWithTag("AwakeAvtiveBom");
				Destroy(awake);
			}
		}
	}
	void OnTriggerEnter2D (Collider2D Other)
	{
		if (Other.gameObject.tag == "T_Crea1" || Other.gameObject.tag == "T_Crea2") 
		{
			GameObject.FindGameObjectWithTag("T_Sound").
				GetComponent<SoundControl>().PlaySound(soundState.Die);
		}
		// hasLight lets the win sequence start only once, and setting hasFly hands control to the
		// flight code in Update.
		if (Other.tag == "T_WinStart" && !hasLight) {
			Instantiate(Ani);
			GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Win);
			// StoreJoyStick gets LockStick only if some object in the scene is tagged T_JoyStick.
			if(GameObject.FindGameObjectWithTag("T_JoyStick")) 
			{
				StoreJoyStick.SendMessage("LockStick");
			}

			hasFly = true;
			hasLight=true;

		}

		// Records the position of a touched child of parent whose own parent is tagged Cir;
		// PutBomp spawns there.
		if (Other.transform.IsChildOf(parent.transform)) 
		{
			if(Other.transform.parent.tag == "Cir") 
			{
				PosBomp = Other.transform.position;
			}
		}

		if (Other.tag=="T_Shoes") 
		{
			CallEatItem();
			Destroy(Other.gameObject);
			int saveSpeed;

			// Counts T_Shoes pickups: a missing key gives 1, and a stored 2 gives 3.
			if (PlayerPrefs.HasKey ("SaveSpeed")) 
			{
				saveSpeed = PlayerPrefs.GetInt("SaveSpeed");
			}
			else
			{
				saveSpeed =0;
			}
			saveSpeed++;
			transform.parent.SendMessage("InCreaSpeed");

			PlayerPrefs.SetInt("SaveSpeed",saveSpeed);
			PlayerPrefs.Save();
		}


		if (Other.tag=="T_Increa") 
		{
			CallEatItem();
			Destroy(Other.gameObject);
			
			transf = true;

			PlayerPrefs.SetInt("SaveCrea",1);
			PlayerPrefs.Save();
		}

		if (Other.tag == "T_Star") 
		{
			awake.GetComponent<AwakeActiveBon>().setBool(true);
			CallEatItem();
			Destroy(Other.gameObject);
			PlayerPrefs.SetInt("SaveMultiBomp",1);
			PlayerPrefs.Save();
		}

		if (Other.tag =="T_Add") 
		{
			CallEatItem();
			Destroy(Other.gameObject);
		}
		if (Other.tag =="T_Bird") 
		{
			CallEatItem();
			Destroy(Other.gameObject);

		}
		if (Other.tag =="T_BastBall") 
		{
			CallEatItem();
			Destroy(Other.gameObject);
		}

		if (Other.tag =="T_Clock") 
		{
			CallEatItem();
			Destroy(Other.gameObject);
			GameObject.FindGameObjectWithTag("T_Cha").GetComponent<Ctr_Charater>().setTime();
		}

		if (Other.tag =="T_Glass") 
		{
			CallEatItem();
			Destroy(Other.gameObject);
		}
		if (Other.tag == "T_Sweet") 
		{
			CallEatItem();
			Destroy(Other.gameObject);
			// Monsters are locked only by the first sweet; later sweets just reset the timer
			// below.
			if(!lockMonSpeed)
			{
				AniM = GameObject.FindGameObjectsWithTag ("T_Monster");
				for (int i = 0; i < AniM.Length; i++) 
				{
					AniM[i].GetComponent<Ctr_Monster>(). isLockMonster = true;
				}
				lockMonSpeed = true;
				
			}
			_lastTime = Time.time;
		}
		if (Other.tag =="T_Whistle") 
		{
			transf1 = true;
			PlayerPrefs.SetInt("LongBomp",1);
			PlayerPrefs.Save();
			CallEatItem();
			Destroy(Other.gameObject);
		}
	}
	private void CallEatItem()
	{
		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.EatItem);
	}
	
	/// <summary>
	/// Spawns prefat at the last recorded PosBomp with no rotation.
	/// </summary>
	private void PutBomp()
	{
		Instantiate(prefat,PosBomp,Quaternion.identity);
	}
}
