using UnityEngine;

/// <summary>
/// Holds the chosen world (a) and map (b) across scene loads. Both start at 1.
/// </summary>
public class RunAwake : MonoBehaviour {

    private int a = 1;
    private int b = 1;



	// Use this for initialization
	void Start () {

       

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Awake() {

        DontDestroyOnLoad(this);
        
    }

    public void SetLv(int _a) {

        a = _a;
    }
    public void SetMap(int _b) {

        b = _b;
    }


    public int GetLv() {
        return a;
    }

    public int GetMap() {
        return b;
    }
}
