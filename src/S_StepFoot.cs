/*
 * StepFoot plays the step sound through SoundControl on the object tagged T_Sound.
 */
using UnityEngine;

public class S_StepFoot : MonoBehaviour {
	
	void StepFoot() {
		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.StepFood);
	}

	void Start () {

	}
	
	void Update () {
	
	}
}
