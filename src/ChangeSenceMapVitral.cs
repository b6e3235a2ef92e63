/*
 * Passes map number b to RunAwake on the awake11 object at Start and on click, then loads the
 * scene named in levelSences if it isn't empty.
 */
using UnityEngine;

public class ChangeSenceMapVitral : MonoBehaviour {
	
	public string levelSences;
	private GameObject awake;
	
	public int b;
	public float lastTime;

	void Start () {
		awake = GameObject.FindGameObjectWithTag("awake11");
		awake.GetComponent<RunAwake>().SetMap(b);
		lastTime = Time.time;
	}
	
	void Update () {
		//find awake
		if(Time.time - lastTime <= 0.5f) {
			awake = GameObject.FindGameObjectWithTag("awake11");
		}
	}

	void OnMouseDown() {
		print("a");
		awake.GetComponent<RunAwake>().SetMap(b);

		 if( levelSences != string.Empty) {
			Application.LoadLevel(levelSences);
		}
	}
}
