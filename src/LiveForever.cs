// This class is used to set a GameObject with a LiveForever class to be 
// persistent through all Levels. This is useful when you have music or some other
// system that you don't want restarted.

using UnityEngine;

public class LiveForever : MonoBehaviour {
	private static LiveForever instance = null;
	void Awake () {
		// Only the first copy lives across loads; any later copy, such as one from reloading its
		// scene, is removed at once.
		if (instance) {
			//another instance already exists
			DestroyImmediate(gameObject);
		} else {
			//this is the 1st instance
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
	}
}
