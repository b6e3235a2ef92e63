/*
 * Tells the object named Ctr_Cha, found at Start unless set in the Inspector, through
 * OnSetWillRight whether a player-tagged collider is in this 3D trigger: true on entry, false on
 * exit.
 */
using UnityEngine;

public class CheckTriggerRight : MonoBehaviour {

	public GameObject ctr_Player;

	void Start () {
		if(!ctr_Player) {
			ctr_Player = GameObject.Find("Ctr_Cha");
		}
	}
	
	void OnTriggerEnter(Collider other) {	
		if( (other.tag == "player") && (ctr_Player) ) {
			ctr_Player.SendMessage("OnSetWillRight", true);
		}
	}

	void OnTriggerExit(Collider other) {	
		if( (other.tag == "player") && (ctr_Player) ) {
			ctr_Player.SendMessage("OnSetWillRight", false);
		}
	}
}
