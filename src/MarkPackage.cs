using UnityEngine;



public class MarkPackage : MonoBehaviour {

    public GameObject XCoin;
    
	// Use this for initialization
	void Start () {

        // The display starts at "x0" whatever count is saved.
        XCoin.GetComponent<TextMesh>().text = "x" + 0.ToString();
        
	}
	
    private int boughtCount;
    private int currMark;

	void Update () {

	}

    /// <summary>
    /// Each call adds one coin to "saveMark". Because boughtCount starts at 0 in every scene, the
    /// saved count restarts from 1.
    /// </summary>
    private void getSumCoin() {

        boughtCount++;
        PlayerPrefs.SetInt("saveMark",boughtCount);
        PlayerPrefs.Save();
        boughtCount = PlayerPrefs.GetInt("saveMark");
        XCoin.GetComponent<TextMesh>().text = "x" + boughtCount.ToString();
     
    }
}
