/*
 * Keeps this object alive across scene loads from its Awake on.
 */
using UnityEngine;

public class DontDestroyTest : MonoBehaviour {

	void Awake () {
        DontDestroyOnLoad(this);
	}
}
