/*
 * Sets the GUIText font size to the screen width divided by percent, which becomes 15 when left at
 * zero.
 */
using UnityEngine;

public class FontSize : MonoBehaviour {
	
	public float percent;
	int size;

	void Start () {
		if(percent == 0)
		{
			percent = 15f;
		}
		// At 900 pixels wide with the default 15, this gives 60.
		size = Mathf.FloorToInt(Screen.width / percent);
	}

	void Update () {
		
	}

	void OnGUI () {

		gameObject.guiText.fontSize = size;

	}
	
}
