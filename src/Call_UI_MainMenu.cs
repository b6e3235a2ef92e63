/*
 * On click, sends this object's name to CheckMenuFaild on the root of its hierarchy.
 */
using UnityEngine;

public class Call_UI_MainMenu : MonoBehaviour {

	public GameObject CallMenuFail;

	void OnMouseDown() {
		transform.root.SendMessage("CheckMenuFaild", name);
	}
}
