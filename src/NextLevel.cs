/*
 * Advances to the next map: a click plays the button sound, raises the map stored in RunAwake by
 * one and loads that map's scene.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour {

    private GameObject awake;

    private int lv;

    private int map;

	// Use this for initialization
	void Start () {
        awake = GameObject.FindGameObjectWithTag("awake11");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnMouseDown() {

        GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
        map = awake.GetComponent<RunAwake>().GetMap();
        map++;
        // The map is stored before the load, so the new scene reads the raised value. From map 4
        // this stores 5 and loads Map_Vital5, and the world is left unchanged.
        awake.GetComponent<RunAwake>().SetMap(map);

        // Only maps 2 to 9 have scenes; from map 9 the stored map becomes 10 and no scene loads.
        switch (map) {

            case 2:
                Application.LoadLevel("Map_Vital2"); 
                break;
            case 3:
                Application.LoadLevel("Map_Vital3");
                break;
            case 4:
                Application.LoadLevel("Map_Vital4");
                break;
            case 5:
                Application.LoadLevel("Map_Vital5"); 
                break;
            case 6:
                Application.LoadLevel("Map_Vital6");
                break;
            case 7:
                Application.LoadLevel("Map_Vital7");
                break;
            case 8:
                Application.LoadLevel("Map_Vital8"); 
                break;
            case 9:
                Application.LoadLevel("Map_Vital9"); 
                break;
                
        }
    }
}
