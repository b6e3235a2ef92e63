/*
 * Holds a flag kept across scene loads, which ActiveBomp reads at Start to choose its countdown.
 */
using UnityEngine;

public class AwakeActiveBon : MonoBehaviour {

	private bool hasPutBom = false;

	void Awake() {
		DontDestroyOnLoad(this);
	}

	public bool getBool() {
		return hasPutBom;
	}

	public void setBool(bool _bool) {
		hasPutBom = _bool;
	}

}
