/*
 * Counts down a placed bomb, then spawns callEffect at its position and destroys it. Normally this
 * takes four seconds; when the flag from the AwakeAvtiveBom object or getOpenBomp is set, it takes
 * five, calls SetPutBomp every frame meanwhile and destroys the parent object instead.
 */
using UnityEngine;

public class ActiveBomp : MonoBehaviour {

	private float lastTime;
	private float currentTime; 
	public GameObject callEffect;

	public Ctr_Charater ObjPutBomp;

	private bool buff = false;
	private GameObject awake;

	void Start () {
		lastTime = Time.time;
		ObjPutBomp = FindObjectOfType(typeof(Ctr_Charater)) as Ctr_Charater;

		awake = GameObject.FindGameObjectWithTag("AwakeAvtiveBom");
		if(awake.GetComponent<AwakeActiveBon>().getBool()) {
			buff = true;
		}
	}

	void Update () {
		currentTime = Time.time;

		//click bomp normal

		if (buff == false && (currentTime - lastTime) >= 4.0f) {
			ObjPutBomp.SetPutBomp();
			Instantiate(callEffect, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}

		//buff bomp
		if (buff) {
			ObjPutBomp.SetPutBomp();

			if((currentTime - lastTime) >= 5.0f) {
				Instantiate(callEffect, transform.position, Quaternion.identity);
				Destroy(transform.parent.gameObject); // all bomp
				buff = false;
			}
		}
	}

	public void getOpenBomp() {
		buff = true;
	}

	void OnTriggerExit2D(Collider2D Other) {
		if(Other.gameObject.tag == "player") {
			// Turns the collider solid once the player has walked off it.
			transform.collider2D.isTrigger = false;
		}
	}
}
