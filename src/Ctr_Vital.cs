/*
 * Drives a level-select screen. Start reads the saved "Level" (default 1), hides the number
 * buttons beyond it, shows the matching entry in each of the four map arrays, enlarges the current
 * button and passes the level to the RunAwake object as the map. CheckCurrentLevel moves that
 * enlargement and the shown map to another unlocked button, using the world set by getlevel.
 * Update copies the stage number DetroyFire saves as "saveMap" into "Level", which unlocks more
 * buttons the next time Start runs.
 */
using UnityEngine;

public class Ctr_Vital : MonoBehaviour {

    public int CurrLevel;
    public GameObject[] ArryNum;
   
    /// <summary>
    /// The button currently enlarged by 0.7. CheckCurrentLevel shrinks it by the same amount before
    /// enlarging another, so only one button stays enlarged.
    /// </summary>
    private GameObject LevelChoosed;
    public GameObject[] ArryMap1;
    public GameObject[] ArryMap2;
    public GameObject[] ArryMap3;
    public GameObject[] ArryMap4;
    private int level;
    private int getEndMap;

    private GameObject awake;
    public bool hasDeActiveCir;
    private int b = 1;
   

      // Use this for initialization
    void Start () {
	
         awake = GameObject.FindGameObjectWithTag("awake11");
        level = 1;

        if (PlayerPrefs.HasKey("Level")){
            CurrLevel = PlayerPrefs.GetInt("Level");
        }else{
            CurrLevel = 1;
        }
        // Indexes from CurrLevel on are locked. With a saved Level of 3 and nine buttons, indexes
        // 3 to 8 are hidden and 0 to 2 stay shown.
        for (int i = CurrLevel; i < ArryNum.Length; i++)
            {
            ArryNum[i].SetActive(false);
            }
        // maP 1---
        DeactiveMap1(); ArryMap1[CurrLevel - 1].SetActive(true);
        // map 2------
        DeactiveMap2(); ArryMap2[CurrLevel - 1].SetActive(true);
        // maP 3---
        DeactiveMap3(); ArryMap3[CurrLevel - 1].SetActive(true);
        // Each of the four map arrays must hold at least CurrLevel entries, because index
        // CurrLevel - 1 is shown in all four. CheckCurrentLevel later keeps only one world's map.
        DeactiveMap4(); ArryMap4[CurrLevel - 1].SetActive(true);

        ArryNum[CurrLevel - 1].transform.localScale += new Vector3(0.7f, 0.7f, 0f);
        LevelChoosed = ArryNum[CurrLevel - 1];
         
        // The saved level is passed as the map number, so RunAwake starts on the highest unlocked
        // map.
        awake.GetComponent<RunAwake>().SetMap(CurrLevel);
	}

    public void deactiveCir() {
        // hasDeActiveCir picks the direction: false hides the unlocked buttons and true shows them
        // again.
        if (!hasDeActiveCir)
        {
            // Stops before CurrLevel, like Start: only the unlocked buttons are touched.
            for (int i = 0; i < CurrLevel; i++) {
                ArryNum[i].SetActive(false);
            }
        }else{
            for (int i = 0; i < CurrLevel; i++) {
                ArryNum[i].SetActive(true);
            }
        }

    }

    /// <summary>
    /// run method in class Awake
    /// </summary>
    private void ActiveMap() {
        awake.GetComponent<RunAwake>().GetMap();
    }
    // map 1----
    private void DeactiveMap1() {

        foreach (var item in ArryMap1)
        {
            if (item.activeSelf)
                item.SetActive(false);
        }
    }
    // map 2----
    private void DeactiveMap2() {

        foreach (var item in ArryMap2)
        {
            if (item.activeSelf)
                item.SetActive(false);
        }
    }
    // map 3----
    private void DeactiveMap3() {

        foreach (var item in ArryMap3)
        {
            if (item.activeSelf)
                item.SetActive(false);
        }
    }
    // map 4----
    private void DeactiveMap4() {

        foreach (var item in ArryMap4)
        {
            if (item.activeSelf)
                item.SetActive(false);
        }
    }
	// Update is called once per frame
	void Update () {

        // Copies saveMap into "Level" while it is above the saved Level, so a replayed earlier
        // stage never locks levels again. Only the values 2 to 9 write it.
        if (PlayerPrefs.HasKey("saveMap") && PlayerPrefs.GetInt("saveMap") > PlayerPrefs.GetInt("Level"))
        {
            getEndMap = PlayerPrefs.GetInt("saveMap");
        }
        // getEndMap keeps its value between frames. Once it is set, the matching branch writes and
        // saves "Level" on every later frame as well.
        if (getEndMap == 2)
        {
            PlayerPrefs.SetInt("Level", 2);
            PlayerPrefs.Save();
        }
        if (getEndMap == 3)
        {
            PlayerPrefs.SetInt("Level", 3);
            PlayerPrefs.Save();
        }
        if (getEndMap == 4)
        {
            PlayerPrefs.SetInt("Level", 4);
            PlayerPrefs.Save();
        }
        if (getEndMap == 5)
        {
            PlayerPrefs.SetInt("Level", 5);
            PlayerPrefs.Save();
        }
        if (getEndMap == 6)
        {
            PlayerPrefs.SetInt("Level", 6);
            PlayerPrefs.Save();
        }
        if (getEndMap == 7)
        {
            PlayerPrefs.SetInt("Level", 7);
            PlayerPrefs.Save();
        }
        if (getEndMap == 8)
        {
            PlayerPrefs.SetInt("Level", 8);
            PlayerPrefs.Save();
        }
        if (getEndMap == 9)
        {
            PlayerPrefs.SetInt("Level", 9);
            PlayerPrefs.Save();
        }
		
	}

    private void CheckCurrentLevel(string name) {

        // The previous choice is shrunk first. If no unlocked button has the given name, nothing
        // is enlarged in its place and LevelChoosed is left as it was.
        LevelChoosed.transform.localScale -= new Vector3(.7f, 0.7f, 0f);

        for (int i = 0; i < CurrLevel; i++)
        {
            if (ArryNum[i].name == name) {
                ArryNum[i].transform.localScale += new Vector3(.7f, 0.7f, 0f);
                LevelChoosed = ArryNum[i];
                DeactiveMap1();
                DeactiveMap2();
                DeactiveMap3();
                DeactiveMap4();
                // level picks the world. With level 2 and a match at index 4, only ArryMap2[4]
                // ends up shown; a level outside 1 to 4 leaves every map hidden.
                if (level == 1) {
                    ArryMap1[i].SetActive(true);
                }
                else if (level == 2) {
                    ArryMap2[i].SetActive(true);
                }
                else if (level == 3) {
                    ArryMap3[i].SetActive(true);
                }
                else if (level == 4) {
                    ArryMap4[i].SetActive(true);
                }

            }

        }

    }

    /// <summary>
    /// This only stores the world; the shown map changes at the next CheckCurrentLevel call.
    /// </summary>
    public void getlevel(int _level) {

        level = _level;
    }
}
