/*
 * Creates the awake prefab during Awake unless an object tagged awake11 already exists.
 */
using UnityEngine;

public class Call_Awake : MonoBehaviour {

	public GameObject awake;

	void Awake () {
		if(GameObject.FindGameObjectWithTag("awake11")) {
			
		} else {
			Instantiate(awake);
		}
	}
	
	void Update () {
	
	}
}
