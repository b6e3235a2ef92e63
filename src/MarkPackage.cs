using UnityEngine;



public class MarkPackage : MonoBehaviour {

    public GameObject XCoin;
    
	// Use this for initialization
	void Start () {

        // The display starts at "x0" whatever count is saved.
        XCoin.GetComponent<TextMesh>().text = "x" + 0.ToString();
        
	}
	
    private int m;
    private int currMark;

	void Update () {

	}

    /// <summary>
    /// Each call adds one coin to "saveMark". Because m starts at 0 in every scene, the saved count
    /// restarts from 1.
    /// </summary>
    private void getSumCoin() {

        m++;
        PlayerPrefs.SetInt("saveMark",m);
        PlayerPrefs.Save();
        m = PlayerPrefs.GetInt("saveMark");
        XCoin.GetComponent<TextMesh>().text = "x" + m.ToString();
     
    }
}
