/*
 * Keeps one of four objects active at a time. Start hides active2 to active4, and OnMouseDown
 * picks which one to show from this GameObject's own name, hiding the other three.
 */
using UnityEngine;

public class active : MonoBehaviour {
	public GameObject active1;
	public GameObject active2;
	public GameObject active3;
	public GameObject active4;
	// Use this for initialization
	void Start () 
	{
		active2.SetActive (false);
		active3.SetActive (false);
		active4.SetActive (false);
	}

	// Update is called once per frame
	void Update () 
	{



	}
	
	void OnMouseDown()
	{ 
		// A name other than the four listed changes nothing, so the clicked object must be named
		// exactly as one of the cases.
		switch (gameObject.name)
		{
			case "UI_Vital":
				active1.SetActive (true);
				active2.SetActive (false);
				active3.SetActive (false);
				active4.SetActive (false);

				break;
			case "UI_Shadow":
				active2.SetActive (true);
				active1.SetActive (false);
				active3.SetActive (false);
				active4.SetActive (false);
				break;

			case "UI_Barens":
				active3.SetActive (true);
				active1.SetActive (false);
				active2.SetActive (false);
				active4.SetActive (false);

				break;
			case "UI_Blasted":
				active4.SetActive (true);
				active1.SetActive (false);
				active2.SetActive (false);
				active3.SetActive (false);
				break;
		}
	}
}
