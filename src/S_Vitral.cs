/*
 * Plays soundVitral once at Start, then mutes the AudioSource when a, loaded from the saved volume
 * if present, is zero or less.
 */
using UnityEngine;

public class S_Vitral : MonoBehaviour {

	public AudioClip soundVitral;
	public int a;

	void Start () {
		audio.PlayOneShot(soundVitral);
		if(PlayerPrefs.HasKey("volume")){
			a = PlayerPrefs.GetInt("volume");
		}
		if (a <= 0){
			GetComponent<AudioSource>().mute = true;	
		}
	}

	void Update () {
	
	}
}
