/*
 * Spawns GOB in Awake unless an object tagged ddt already exists.
 */
using UnityEngine;

public class FirstTest : MonoBehaviour {

    public GameObject GOB;
	void Awake () {
        if (GameObject.FindGameObjectWithTag("ddt")){

        }else{
            Instantiate(GOB);
        }
	}
}
