/*
 * Destroys any object tagged T_Box that enters this object's 2D trigger.
 */
using UnityEngine;

public class CheckTriggerBomp : MonoBehaviour {

	public Vector3 PoBomp;
	public GameObject bomp;

	int crea = 1;
	
	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D Other) {
			if(Other.tag == "T_Box") {
				Destroy(Other.gameObject);
			}
	}
}
