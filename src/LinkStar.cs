/*
 * On click, opens the market address in the string through Application.OpenURL.
 */
using UnityEngine;

public class LinkStar : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}

	void OnMouseDown() {
		Application.OpenURL("market://details?id=com.example.app");
	}

}
