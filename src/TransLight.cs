using UnityEngine;

/// <summary>
/// Attaches itself under the T_Anicharac object at a fixed offset above it.
/// </summary>
public class TransLight : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		gameObject.transform.SetParent (GameObject.FindGameObjectWithTag ("T_Anicharac").transform);
		transform.localPosition = new Vector2 (0, 0.57f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
