/*
 * Creates the awake prefab at Start unless an object tagged AwakeAvtiveBom already exists in the
 * scene.
 */
using UnityEngine;

public class CallAwakeActiveBom : MonoBehaviour {

	public GameObject awake;

	void Start () {
		if(GameObject.FindGameObjectWithTag("AwakeAvtiveBom")) {

		} else {
			Instantiate(awake);
		}
	}

	void Update () {

	}
}
