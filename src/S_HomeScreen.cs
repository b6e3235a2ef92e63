/*
 * Mutes its AudioSource only if a saved volume exists and is zero or less.
 */
using UnityEngine;

public class S_HomeScreen : MonoBehaviour {
		public AudioClip soundHome;
		public int a;

		void Start() {
			if(PlayerPrefs.HasKey("volume")){
				a = PlayerPrefs.GetInt("volume");
				if(a > 0){
			} else {
				GetComponent<AudioSource>().mute = true;
			}
		}
	}
	
	void Update () {
	
	}
}
