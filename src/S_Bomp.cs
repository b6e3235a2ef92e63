/*
 * At Start, mutes its AudioSource when a, loaded from the saved volume if present, is zero or
 * less; SoundBomp plays soundBomp as a one-shot.
 */
using UnityEngine;

public class S_Bomp : MonoBehaviour {
	public int a;
	public AudioClip soundBomp;

	void Start () {
		if(PlayerPrefs.HasKey("volume")){
			a = PlayerPrefs.GetInt("volume");
		}
		if (a <= 0){
			GetComponent<AudioSource>().mute = true;	
		}
	}

	void Awake() {
		DontDestroyOnLoad(this);
	}

	void Update () {
	}

	public void SoundBomp() {
		audio.PlayOneShot(soundBomp);
	}
}
