/*
 * On click, stops the T_Sound object's audio, plays the button sound, clears hasLockAudioSence,
 * then loads a map scene from the level and map numbers that RunAwake on the awake11 object
 * returns.
 */
using UnityEngine;

public class ChangeSenceReplay : MonoBehaviour {

	private GameObject awakeR;
	private int level;
	private int map;

	void Start () {
		// Cached once at Start; OnMouseDown reads level and map from it at click time.
		awakeR = GameObject.FindGameObjectWithTag("awake11");
	}

	void Update () {
	
	}

	void OnMouseDown() {
		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<AudioSource>().Stop();
		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().hasLockAudioSence = false;

		level = awakeR.GetComponent<RunAwake>().GetLv();
		map = awakeR.GetComponent<RunAwake>().GetMap();

		// Each level branch maps map number n to scene Map_Vitaln, so the level only decides which
		// map numbers are accepted: 1 to 9 for level 1, 1 to 5 for level 2, and 1 to 3 for levels
		// 3 and 4. Level 2 with map 7, for example, matches no case and loads nothing.
		switch (level)
		{
		case 1:
			switch (map)
			{
			case 1:
				Application.LoadLevel("Map_Vital1");	
				break;
			
			case 2:
				Application.LoadLevel("Map_Vital2");	
				break;
			
			case 3:
				Application.LoadLevel("Map_Vital3");	
				break;
			case 4:
				Application.LoadLevel("Map_Vital4");	
				break;
			case 5:
				Application.LoadLevel("Map_Vital5");	
				break;
			case 6:
				Application.LoadLevel("Map_Vital6");	
					break;
			case 7:
				Application.LoadLevel("Map_Vital7");	
					break;
			case 8:
				Application.LoadLevel("Map_Vital8");	
					break;
			case 9:
				Application.LoadLevel("Map_Vital9");
				break;
			}
			break;

		case 2:
			switch (map)
			{
			case 1:
				Application.LoadLevel("Map_Vital1");	
				break;
			case 2:
				Application.LoadLevel("Map_Vital2");	
				break;
			case 3:
				Application.LoadLevel("Map_Vital3");	
				break;
			case 4:
				Application.LoadLevel("Map_Vital4");	
				break;
			case 5:
				Application.LoadLevel("Map_Vital5");	
					break;
			}
			break;
			
			
		case 3:
			switch (map)
			{
			case 1:
				Application.LoadLevel("Map_Vital1");	
				break;
			case 2:
				Application.LoadLevel("Map_Vital2");	
				break;
			case 3:
				Application.LoadLevel("Map_Vital3");	
				break;
			}
			break;
			
		case 4:
			switch (map)
			{
			case 1:
				Application.LoadLevel("Map_Vital1");	
				break;
			case 2:
				Application.LoadLevel("Map_Vital2");	
				break;
			case 3:
				Application.LoadLevel("Map_Vital3");	
					break;
			}
			break;
			
		}		
	}
}
