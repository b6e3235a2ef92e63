/*
 * Plays soundButton as a one-shot on click, except during the first second after Start.
 * CallSoundButton plays it without that check.
 */
using UnityEngine;

public class S_Button : MonoBehaviour {
	public AudioClip soundButton;
	public float lastTime;
	public float curTime;

	void Awake() {
		DontDestroyOnLoad(this);
	}

	void Start () {
		lastTime = Time.time;
	}

	void Update () {

	}
	
	public void CallSoundButton() {
		audio.PlayOneShot(soundButton);
	}

	void OnMouseDown() {
		curTime = Time.time;
		if(curTime - lastTime >= 1.0f) {
			CallSoundButton();
		}
	}
}
