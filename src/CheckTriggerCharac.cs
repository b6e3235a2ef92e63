/*
 * Tests whether an object entering its 2D trigger is tagged player, with no action taken either
 * way.
 */
using UnityEngine;

public class CheckTriggerCharac : MonoBehaviour {
	
	public GameObject Ani;

	void Start () {

	}
	
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D Other) {	
		if(Other.tag == "player") {
		}
	}
}
