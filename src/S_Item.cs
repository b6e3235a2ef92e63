/*
 * Keeps its object across scene loads; the sound clip is only stored here.
 */
using UnityEngine;

public class S_Item : MonoBehaviour {

	public AudioClip sound;

	void Start () {

	}

	void Awake() {
		DontDestroyOnLoad(this);
	}

	void Update () {

	}

}
