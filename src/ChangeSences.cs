/*
 * On click, plays the button sound, stops the T_Sound object's audio source and loads levelSences
 * unless it is empty.
 */
using UnityEngine;

public class ChangeSences : MonoBehaviour {
	public string levelSences;
	
	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnMouseDown() {
		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<AudioSource>().Stop();

		if(levelSences!= string.Empty) {
			Application.LoadLevel(levelSences);
		}
	}
}
