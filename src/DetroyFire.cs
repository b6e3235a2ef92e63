/*
 * A blast object that lives for two seconds. Start plays the blast sound, loads the saved monster
 * counter and score, finds the Txt_Mark display and copies the player's TakeBomp flags. Each frame
 * it checks for remaining monsters, and when none are left it starts an EndGame and saves the
 * stage number. While a flag is set it also resizes the T_Crea1 and T_Crea2 colliders. Its trigger
 * removes boxes and monsters and scores each monster. On touching the player it clears saved
 * power-ups and sends callCry and isLockC to the player's parent.
 */
using UnityEngine;

public class DetroyFire : MonoBehaviour {

    public float currTime;
    public float lastTime;
    public float crr1;
    public float startTime;
    public GameObject ANI;
    public GameObject Store_Mark;
    public GameObject Store_EatCoin;
    public GameObject Bug;
    public GameObject Bug1;

    public int C_MarkMonster;
    public int m = 0;
    public int i;
    public int saveMap;

    public bool lockFire;
    public bool lockBug;
    public bool hasEndGame;
    public bool lockFire1;

    private GameObject[] monster;

    public GameObject callEndGame;

    private GameObject awakebomp;
    private GameObject awake;

	// Use this for initialization
	void Start () {

        GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.BustBomp);
        m = PlayerPrefs.GetInt("saveM");

        if (PlayerPrefs.HasKey("C_MarkMonster")) {
            C_MarkMonster = PlayerPrefs.GetInt("C_MarkMonster");
        }else{
            C_MarkMonster = 0;
        }

        Store_Mark = GameObject.Find("Txt_Mark");

        lastTime = Time.time;
        // The TakeBomp flags are read only here, so a change on the player after this blast spawns
        // does not affect it.
        lockFire = GameObject.FindWithTag("player").GetComponent<TakeBomp>().transf;
        lockFire1 = GameObject.FindWithTag("player").GetComponent<TakeBomp>().transf1;
	}
	
	// Update is called once per frame
	void Update () {
        
        if (awakebomp == null) {
            awakebomp = GameObject.FindGameObjectWithTag("AwakeAvtiveBom");
        }

        monster = GameObject.FindGameObjectsWithTag("T_Monster");

        // The tag search runs every frame. hasEndGame keeps the end sequence to one spawn per
        // blast, and none spawns while an EndGame already runs.
        if (monster.Length == 0 && !hasEndGame && !FindObjectOfType(typeof(EndGame)))
        {
            Instantiate(callEndGame, this.transform.position, Quaternion.identity);
            hasEndGame = true;

            // The first T_GameVital tag found, checked from 2 to 9, sets "saveMap", and
            // Ctr_Vital.Update later copies a higher value into "Level". When none of these tags
            // is present, "saveMap" is not written.
            if (GameObject.FindGameObjectWithTag("T_GameVital2"))
            {
                PlayerPrefs.SetInt("saveMap", 2);
            }
            else if (GameObject.FindGameObjectWithTag("T_GameVital3"))
            {
                PlayerPrefs.SetInt("saveMap", 3);
            }
            else if (GameObject.FindGameObjectWithTag("T_GameVital4"))
            {
                PlayerPrefs.SetInt("saveMap", 4);
            }
            else if (GameObject.FindGameObjectWithTag("T_GameVital5"))
            {
                PlayerPrefs.SetInt("saveMap", 5);
            }
            else if (GameObject.FindGameObjectWithTag("T_GameVital6"))
            {
                PlayerPrefs.SetInt("saveMap", 6);
            }
            else if (GameObject.FindGameObjectWithTag("T_GameVital7"))
            {
                PlayerPrefs.SetInt("saveMap", 7);
            }
            else if (GameObject.FindGameObjectWithTag("T_GameVital8"))
            {
                PlayerPrefs.SetInt("saveMap", 8);
            }
            else if (GameObject.FindGameObjectWithTag("T_GameVital9"))
            {
                PlayerPrefs.SetInt("saveMap", 9);
            }
        }


        // Objects tagged T_Crea1 and T_Crea2 must exist while a flag is set, because each frame
        // their colliders are read from the found objects directly.
        if (lockFire)
        {
            GameObject g1 = GameObject.FindWithTag("T_Crea1");
            BoxCollider2D b1 = g1.collider2D as BoxCollider2D;
            if (b1 != null) {
                b1.size = new Vector2(1.37f,18);
            }

            //------------------------
            GameObject g2 = GameObject.FindWithTag("T_Crea2");
            BoxCollider2D b2 = g2.collider2D as BoxCollider2D;
            if (b2 != null)
            {
                b2.size = new Vector2(13,1.74f);
            }

        }

        // This block runs after the lockFire block, so with both flags set the larger sizes, 6 by
        // 36 and 53 by 10, are the ones that stay.
        if(lockFire1){

            GameObject g1 = GameObject.FindWithTag("T_Crea1");
            BoxCollider2D b1 = g1.collider2D as BoxCollider2D;
            if (b1 != null)
            {
                b1.size = new Vector2(6, 36);
            }

            //------------------------
            GameObject g2 = GameObject.FindWithTag("T_Crea2");
            BoxCollider2D b2 = g2.collider2D as BoxCollider2D;
            if (b2 != null)
            {
                b2.size = new Vector2(53, 10);
            }

        }

        crr1 = Time.time;
	    currTime = Time.time;

        // Bug1 spawns at a fixed point once lockBug is set and three seconds have passed since
        // startTime. Clearing lockBug keeps it to one spawn.
        if (lockBug && Time.time - startTime >= 3f) {
            Instantiate(Bug1, new Vector2(.48f, 0.001f),Quaternion.identity);
            lockBug = false;
        }

        // Time.time is scaled time, so while timeScale is 0 the two-second lifetime does not
        // advance.
        if (currTime-lastTime > 2) {
            Destroy(this.gameObject); 
        }


	}

    void OnTriggerEnter2D(Collider2D Other) {

        if (Other.tag == "T_Box")
        {
            Destroy(Other.gameObject);
        }

        if (Other.tag == "Cir")
        {
          // The effect spawned on a Cir is destroyed after one second.
          Destroy(Instantiate(ANI, Other.transform.position, Quaternion.identity),1);
        }

       

        // Touching the player drops the saved "SaveCrea", "LongBomp", "SaveSpeed" and
        // "SaveMultiBomp" keys. Removing the last one also destroys the object tagged
        // AwakeAvtiveBom.
        if (Other.tag == "player"){

            if (PlayerPrefs.HasKey("SaveCrea"))
            {
                PlayerPrefs.DeleteKey("SaveCrea"); 
            }
            if (PlayerPrefs.HasKey("LongBomp")){
                PlayerPrefs.DeleteKey("LongBomp"); 
            }
            if (PlayerPrefs.HasKey("SaveSpeed")){
                PlayerPrefs.DeleteKey("SaveSpeed"); 
            }
            if (PlayerPrefs.HasKey("SaveMultiBomp")){
                PlayerPrefs.DeleteKey("SaveMultiBomp");
                awake = GameObject.FindGameObjectWithTag("AwakeAvtiveBom");
                Destroy(awake); 
            }


            // SendMessage with default options needs a receiver on the parent of the player's
            // collider object, or Unity logs an error.
            Other.transform.parent.gameObject.SendMessage("callCry");
            Other.transform.parent.gameObject.SendMessage("isLockC");

            GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Faild);


        }


        if (Other.gameObject.tag == "T_Monster")
        {
            Destroy(Other.gameObject);

            Instantiate(Store_EatCoin, this.transform.position, Quaternion.identity);

            // Each monster adds 1 to saveM and 5 to the score, so three monsters raise the score
            // by 15. Both are read afresh, so blasts alive at once all count.
            m = PlayerPrefs.GetInt("saveM") + 1;
            PlayerPrefs.SetInt("saveM", m);
            PlayerPrefs.Save();
            EatMonster();
        }

    }

    private void EatMonster() {

        // Adds 5 to the saved score rather than to the copy loaded in Start, then saves it and
        // shows it on Txt_Mark, which needs a GUIText.
        C_MarkMonster = PlayerPrefs.GetInt("C_MarkMonster") + 5;
        saveIn();
        Store_Mark.guiText.text = C_MarkMonster.ToString();
    }

    private void saveIn() {
        PlayerPrefs.SetInt("C_MarkMonster", C_MarkMonster);
        PlayerPrefs.Save();
    }
}
