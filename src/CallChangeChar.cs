/*
 * Spawns the Boy or Girl prefab here from the saved CurrCharac index, then moves the object tagged
 * T_Anicharac under this object.
 */
using UnityEngine;

public class CallChangeChar : MonoBehaviour {
	public int charcIndex;

	public GameObject Boy;
	public GameObject Girl;

	public GameObject CallAni;

	void Start () {
		if(PlayerPrefs.HasKey("CurrCharac")) {
			charcIndex = PlayerPrefs.GetInt("CurrCharac");
		}

		// Index 0 and 1 both give the boy and 2 the girl; any other index spawns nothing.
		if(charcIndex == 1 || charcIndex == 0) {
			Instantiate(Boy, gameObject.transform.position, Quaternion.identity);
		}

		if(charcIndex == 2) {
			Instantiate(Girl, gameObject.transform.position, Quaternion.identity);
		}

		CallAni = GameObject.FindGameObjectWithTag("T_Anicharac");
		CallAni.transform.SetParent(gameObject.transform);
	}

	void Update () {
	
	}
}
