using UnityEngine;

/// <summary>
/// Holds the chosen world (level) and map across scene loads. Both start at 1.
/// </summary>
public class RunAwake : MonoBehaviour {

    private int level = 1;
    private int map = 1;



	// Use this for initialization
	void Start () {

       

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Awake() {

        DontDestroyOnLoad(this);
        
    }

    public void SetLv(int _level) {

        level = _level;
    }
    public void SetMap(int _map) {

        map = _map;
    }


    public int GetLv() {
        return level;
    }

    public int GetMap() {
        return map;
    }
}
