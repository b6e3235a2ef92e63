/*
 * Starts the chosen map. A click plays the button sound and stops the T_Sound object's
 * AudioSource. It then reads the world and map from the RunAwake on the awake11 object and loads
 * the matching Map_Vital scene.
 */
using UnityEngine;

public class LevelSenceGo : MonoBehaviour {

    private GameObject awake;

    private int level;
    private int map;

	// Use this for initialization
	void Start () {
	
        // The awake11 object must exist when Start runs. Each click reads its RunAwake afresh, so
        // choices made after Start still count.
        awake = GameObject.FindGameObjectWithTag("awake11");
       
	}
	
	// Update is called once per frame
	void Update () {

	}

    private void OnMouseDown() {

        GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
        GameObject.FindGameObjectWithTag("T_Sound").GetComponent<AudioSource>().Stop();

        level = awake.GetComponent<RunAwake>().GetLv();
        map = awake.GetComponent<RunAwake>().GetMap();
       
        // The scene name depends only on the map, never on the world. World 1 accepts maps 1 to 9,
        // while worlds 2 to 4 accept only maps 1 to 3.
        switch (level) {
            case 1:
                switch (map) { 
                    case 1:
                        Application.LoadLevel("Map_Vital1");break;
                     case 2:
                        Application.LoadLevel("Map_Vital2");break;
                    case 3:
                        Application.LoadLevel("Map_Vital3");break;
                    case 4:
                        Application.LoadLevel("Map_Vital4");break;
                    case 5:
                        Application.LoadLevel("Map_Vital5");break;
                    case 6:
                        Application.LoadLevel("Map_Vital6");break;
                    case 7:
                        Application.LoadLevel("Map_Vital7");break;
                    case 8:
                        Application.LoadLevel("Map_Vital8");break;
                    case 9:
                        Application.LoadLevel("Map_Vital9");break;

                }break;

            // For example, world 2 with map 3 loads Map_Vital3. World 2 with map 5, or any world
            // outside 1 to 4, loads no scene and leaves the audio stopped.
            case 2:
                switch (map)
                {
                    case 1:
                        Application.LoadLevel("Map_Vital1"); break;
                    case 2:
                        Application.LoadLevel("Map_Vital2"); break;
                    case 3:
                        Application.LoadLevel("Map_Vital3"); break;

                }
                break;
            case 3:
                switch (map)
                {
                    case 1:
                        Application.LoadLevel("Map_Vital1"); break;
                    case 2:
                        Application.LoadLevel("Map_Vital2"); break;
                    case 3:
                        Application.LoadLevel("Map_Vital3"); break;
                }break;

            case 4:
                switch (map)
                {
                    case 1:
                        Application.LoadLevel("Map_Vital1"); break;
                    case 2:
                        Application.LoadLevel("Map_Vital2"); break;
                    case 3:
                        Application.LoadLevel("Map_Vital3"); break;
                }break;


        }


    }
}
