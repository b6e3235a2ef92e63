/*
 * Moves the player character from a stick position pushed in through CheckPost, and refuses a
 * direction while a trigger reports that side as blocked. It also runs a 120-second countdown,
 * scatters one-shot shop items saved in PlayerPrefs over spots tagged Cir, and runs the failure
 * sequence. A failure starts when callCry or the time-out sets lockCry. About two seconds later
 * Update spawns the fail prefab, flags the pause screen, plays the fail sound and locks every
 * monster. Movement speed comes from the saved SaveSpeed level and can grow through InCreaSpeed.
 */
using System;
using UnityEngine;

public class Ctr_Charater : MonoBehaviour
{
    public GameObject[] characterStore;

    public float posX, posY, opa, a, b;
    public float speedX, speedY;
    public float delayTime;
    int cLeft, cRight, cDown, cUp;
    int charcIndex;
    public Animator ani;

    public GameObject[] ANMMon;
    int dir; // left = 1, down = 2, up = 3, right = 4

    public GameObject[] ArrCir;
    bool willDown, willUp, willRight, willLeft;

    public GameObject mainCharacter, ANM;
    public GameObject parent; // cha cua doi tuong muon quang ra
    public GameObject prefatFail;
    public GameObject Boy, Girl;
    public GameObject Store_TimeOver;

    public GameObject StoreToughBomp;
    public GameObject StoreStarColor, StoreSweet, StoreBastBall, StoreWhistle, StoreBird, StoreAdd, StoreClock, StoreGlass, StoreShoes;

    /// <summary>
    /// Lets CallBomb send only one PutBomp message per arming. Start and SetPutBomp arm it.
    /// </summary>
    private bool checkPutBomp;

    /// <summary>
    /// Once isLockC sets this, Update skips all stick and arrow-key movement. No shown code clears
    /// it.
    /// </summary>
    private bool lockChrac;
    /// <summary>
    /// lockCry starts the failure sequence, and lockFaild marks it as already run, so the fail
    /// prefab and monster lock happen once.
    /// </summary>
    private bool lockCry;
    private bool lockFaild;
    /// <summary>
    /// Once true, the countdown stops updating, so the time-out block cannot repeat.
    /// </summary>
    public bool hasFaild;
    private int countTime, thoigian;
    /// <summary>
    /// lasttime holds the moment of the last cry, or of Start. The failure sequence waits more than
    /// 2 seconds past it.
    /// </summary>
    private float lasttime, currtime;
    private float curr1;
    private float startTime; // khoi tao de luu lai lan dau tao ra thoi gian
    private int C_MarkMonster;

    public GUIText Store_Time;
    public GUIText Store_Mark;
    public GUIText Store_Level;

    private bool hasIdle;
    private bool hasK;

    public void SetPutBomp()
    {
        checkPutBomp = true;
    }

    void CallBomb()
    {
        if (checkPutBomp)
        {
            // The flag clears right after sending, so later CallBomb calls do nothing until
            // SetPutBomp arms it again.
            mainCharacter.SendMessage("PutBomp");
            checkPutBomp = false;
        }
    }

    void InCreaSpeed()
    {
        // Each call adds 0.02 per frame to both axes. For example, from the base 0.05, two calls
        // give 0.09.
        speedX += 0.020f;
        speedY += 0.020f;
    }

    bool hasChoosedAnim;
    int itemCount;
    public int t;
	void Start ()
	{
        // Every item picks its spot independently, so several items can land on the same Cir
        // position.
        ArrCir = GameObject.FindGameObjectsWithTag("Cir");
        checkSpeed();

        int spot;
        // Each S_ key holds how many of one item were bought for this round. That many copies
        // spawn, then the key is deleted so they appear in one round only.
        if(PlayerPrefs.HasKey("S_StarColor"))
        {
            itemCount = PlayerPrefs.GetInt("S_StarColor");
            for(int i = 0; i < itemCount; i++)
            {
                spot = UnityEngine.Random.Range(0, ArrCir.Length);
                Vector2 tmp = ArrCir[spot].transform.position;
                Instantiate(StoreStarColor, tmp, Quaternion.identity);
            }
            PlayerPrefs.DeleteKey("S_StarColor");
        }

        if(PlayerPrefs.HasKey("S_Sweet"))
        {
            itemCount = PlayerPrefs.GetInt("S_Sweet");
            for (int i = 0; i < itemCount; i++)
            {
                spot = UnityEngine.Random.Range(0, ArrCir.Length);
                Vector2 tmp = ArrCir[spot].transform.position;
                Instantiate(StoreSweet, tmp, Quaternion.identity);
            }
            PlayerPrefs.DeleteKey("S_Sweet");
        }
        if(PlayerPrefs.HasKey("S_BastBall"))
        {
            itemCount = PlayerPrefs.GetInt("S_BastBall");
            for (int i = 0; i < itemCount; i++)
            {
                spot = UnityEngine.Random.Range(0, ArrCir.Length);
                Vector2 tmp = ArrCir[spot].transform.position;
                Instantiate(StoreBastBall, tmp, Quaternion.identity);
                print(tmp);
            }
            PlayerPrefs.DeleteKey("S_BastBall");
        }
        if(PlayerPrefs.HasKey("S_Whistle"))
        {
            itemCount = PlayerPrefs.GetInt("S_Whistle");
            for (int i = 0; i < itemCount; i++)
            {
                spot = UnityEngine.Random.Range(0, ArrCir.Length);
                Vector2 tmp = ArrCir[spot].transform.position;
                Instantiate(StoreWhistle, tmp, Quaternion.identity);
            }
            PlayerPrefs.DeleteKey("S_Whistle");
        }
        if(PlayerPrefs.HasKey("S_Bird"))
        {
            itemCount = PlayerPrefs.GetInt("S_Bird");
            for (int i = 0; i < itemCount; i++)
            {
                spot = UnityEngine.Random.Range(0, ArrCir.Length);
                Vector2 tmp = ArrCir[spot].transform.position;
                Instantiate(StoreBird, tmp, Quaternion.identity);
            }
            PlayerPrefs.DeleteKey("S_Bird");
        }
        if(PlayerPrefs.HasKey("S_Add"))
        {
            itemCount = PlayerPrefs.GetInt("S_Add");
            for (int i = 0; i < itemCount; i++)
            {
                spot = UnityEngine.Random.Range(0, ArrCir.Length);
                Vector2 tmp = ArrCir[spot].transform.position;
                Instantiate(StoreAdd, tmp, Quaternion.identity);
            }
            PlayerPrefs.DeleteKey("S_Add");
        }
        if(PlayerPrefs.HasKey("S_Clock"))
        {
            itemCount = PlayerPrefs.GetInt("S_Clock");
            for (int i = 0; i < itemCount; i++)
            {
                spot = UnityEngine.Random.Range(0, ArrCir.Length);
                Vector2 tmp = ArrCir[spot].transform.position;
                Instantiate(StoreClock, tmp, Quaternion.identity);
            }
            PlayerPrefs.DeleteKey("S_Clock");
        }
        if(PlayerPrefs.HasKey("S_Glass"))
        {
            itemCount = PlayerPrefs.GetInt("S_Glass");
            for (int i = 0; i < itemCount; i++)
            {
                spot = UnityEngine.Random.Range(0, ArrCir.Length);
                Vector2 tmp = ArrCir[spot].transform.position;
                Instantiate(StoreGlass, tmp, Quaternion.identity);
            }
            PlayerPrefs.DeleteKey("S_Glass");
        }
        if(PlayerPrefs.HasKey("S_Shoes"))
        {
            itemCount = PlayerPrefs.GetInt("S_Shoes");
            for (int i = 0; i < itemCount; i++)
            {
                spot = UnityEngine.Random.Range(0, ArrCir.Length);
                Vector2 tmp = ArrCir[spot].transform.position;
                Instantiate(StoreShoes, tmp, Quaternion.identity);
            }
            PlayerPrefs.DeleteKey("S_Shoes");
        }

        startTime = Time.time;
        // Text scales with screen width. For example, a 720-pixel-wide screen gives size 20.
        Store_Level.fontSize = Screen.width / 36;
        lasttime = Time.time;
        checkPutBomp = true;
        // The saved monster score is only displayed here. A missing key starts it at 0.
        if (PlayerPrefs.HasKey("C_MarkMonster"))
        {
            C_MarkMonster = PlayerPrefs.GetInt("C_MarkMonster");
        }
        else
        {
            C_MarkMonster = 0;
        }

        Store_Mark.text = C_MarkMonster.ToString();
        Store_Mark.fontSize = Screen.width / 36;
	}

    void isLockC()
    {
        lockChrac = true;
    }

    public void setTime()
    {
        startTime = Time.time;
    }

    void Update()
    {
        // The idle pose is chosen only when the stick is exactly centred, and it is re-triggered
        // every such frame. With dir still 0 (no move yet), no trigger fires. Dir 4 reuses
        // idleLeft because the sprite is already mirrored.
        if (posX == 0 && posY == 0)
            if (dir == 1)
            {
                ani.SetTrigger("idleLeft");
               
            }
            else if (dir == 2)
            {
                ani.SetTrigger("idle");
                
            }
            else if (dir == 3)
            {
                ani.SetTrigger("idleUp");
               
            }
            else if (dir == 4)
            {
                ani.SetTrigger("idleLeft");
                
            }

        // Runs on the first frame only. If no object has tag T_Anicharac, ani keeps its inspector
        // value, but ANM is still overwritten, with null.
        if (!hasChoosedAnim)
        {
            hasChoosedAnim = true;

            if (GameObject.FindGameObjectWithTag("T_Anicharac"))
            {
                ani = GameObject.FindGameObjectWithTag("T_Anicharac").
                      GetComponent<Animator>();
            }
            
            ANM = GameObject.FindGameObjectWithTag("T_Anicharac");
        }
        currtime = Time.time;
        if (lockCry && !lockFaild)
        {
           
            // Freezes movement for the whole crying period, and afterwards for good.
            isLockC();
            // The fail screen appears only after the cry has played for more than 2 seconds.
            if (currtime - lasttime > 2.0f)
            {
                lockFaild = true;
                Instantiate(prefatFail, new Vector2(-5.5119f, 1.3564f), Quaternion.identity);
                GameObject.FindGameObjectWithTag("T_Pause").
                    GetComponent<Ctr_Pause>().hasF = true;
                GameObject.FindGameObjectWithTag("T_Sound").
                    GetComponent<SoundControl>().PlaySound(soundState.Faild);               
                ANMMon = GameObject.FindGameObjectsWithTag("T_Monster");
                // hasFaild is set inside this loop, so it becomes true here only if at least one
                // T_Monster exists.
                for (int i = 0; i < ANMMon.Length; i++)
                {
                    ANMMon[i].GetComponent<Animator>().SetTrigger("MLaugh");
                    ANMMon[i].GetComponent<Ctr_Monster>().LockMonster();
                    StoreToughBomp.GetComponent<CircleCollider2D>().collider2D.enabled = false;
                  
                    hasFaild = true;
                }
            }
        }
        Store_Time.fontSize = Screen.width / 36;

        // t is reset to 120 every frame, and thoigian = 120 - floor(elapsed). For example, 30.7
        // seconds after startTime shows 90. setTime restarts the count.
        if (!hasFaild)
        {
            t = 120;
            countTime = Mathf.FloorToInt(Time.time - startTime);
            thoigian = t - countTime;            
            Store_Time.text = thoigian.ToString();                     
            // Shown time reaches exactly 0 during the second that starts 120 seconds after
            // startTime. The banner is destroyed 2 seconds after it spawns.
            if (thoigian == 0)
            {
                Destroy(Instantiate (Store_TimeOver, new Vector2 (-0.40379f,-3.5615f), Quaternion.identity), 2.0f);
                GameObject.FindGameObjectWithTag("T_Sound").
                    GetComponent<SoundControl>().PlaySound(soundState.Faild);
                GameObject.FindGameObjectWithTag("T_Sound").
                    GetComponent<SoundControl>().hasLockAudioSence = true;
                GameObject.FindGameObjectWithTag("T_Sound").
                    GetComponent<AudioSource>().Stop();
                
                curr1 = Time.time;
                // When the last cry was at least 2 seconds ago, this arms the failure sequence. On
                // the next frame it runs at once, because its own wait is already over.
                if (curr1 -lasttime>=2)
                {
                    lockCry = true;
                    lockFaild = false;
                }
               
                // Stops the countdown, so this time-out block runs once.
                hasFaild = true;
          }
     
        }
        if (!lockChrac)
        {
            if (mainCharacter)
            {
                // No movement while both axes stay within 0.015. Each quadrant takes the other axis
                // up to 0.015 past zero, so a straight push moves too. The larger component picks a
                // single axis, so the character never moves diagonally.
                if (posX<-0.015&&posY<0.015)
                {
                    // With posY below 0.015, posX < posY means the horizontal push is larger, so
                    // the character goes left. For example, (-0.5, -0.2) goes left and (-0.2,
                    // -0.5) goes down. Equal values, such as (-0.3, -0.3), move nothing.
                    if (posX < posY)
                    {
                        // The will flags block one side while a trigger reports contact, and the
                        // other axis still works.
                        if (!willLeft)
                        {
                            // Scale 1 faces the sprite left. Rightward moves below flip it with -1
                            // and reuse the "left" trigger.
                            ANM.transform.localScale = new Vector3(1, 1, 1);
                            mainCharacter.transform.Translate(speedX * -1, 0, 0);
                            dir = 1;
                            ani.SetTrigger("left");
                            
                        }
                    }
                    else if (posX > posY)
                    {
                        if (!willDown)
                        {
                            mainCharacter.transform.Translate(0, speedY * -1, 0);
                            ani.SetTrigger("down");
                            dir = 2;
                           
                          }
                    }

              }
                
                // The four region tests exclude each other pairwise, either on posX around ±0.015
                // or on posY around ±0.015, so at most one block moves the character per frame.
                if (posX < 0.015 && posY > 0.015)
                {
                    if (-posX > posY)
                    {
                        if (!willLeft)
                        {
                          
                            ANM.transform.localScale = new Vector3(1, 1, 1);
                            mainCharacter.transform.Translate(speedX * -1, 0, 0);
                            ani.SetTrigger("left");
                            dir = 1;                            
                        }
                    }
                    else if (-posX < posY)
                    {
                        if (!willUp)
                        {
                            mainCharacter.transform.Translate(0, speedY, 0);
                            ani.SetTrigger("up");
                         dir = 3;                        
                          }
                    }
                }


                // Here posX > -posY compares rightward push with downward push. For example, (0.4,
                // -0.1) goes right and (0.1, -0.4) goes down.
                if (posX > -0.015 && posY < -0.015)
                {
                    if (posX > -posY)
                    {
                        if (!willRight)
                        {
                          
                            ANM.transform.localScale = new Vector3(-1, 1, 1);
                            mainCharacter.transform.Translate(speedX, 0, 0);
                         ani.SetTrigger("left");
                         dir = 4;                          
                           }
                    }
                    else if (posX < -posY)
                    {
                        if (!willDown)
                        {
                            mainCharacter.transform.Translate(0, speedY * -1, 0);
                            ani.SetTrigger("down");
                         dir = 2;                           
                        }
                    }
                }


                // Ties such as (0.3, 0.3) match neither branch and leave the character still.
                if (posX > 0.015 && posY > -0.015)
                {
                    if (posX > posY)
                    {
                        if (!willRight)
                        {
                          ANM.transform.localScale = new Vector3(-1, 1, 1);
                            mainCharacter.transform.Translate(speedX, 0, 0);
                          ani.SetTrigger("left");
                          dir = 4;                          
                       }
                    }
                    else if (posX < posY)
                    {
                        if (!willUp)
                        {
                            mainCharacter.transform.Translate(0, speedY, 0);
                            ani.SetTrigger("up");
                         dir = 3;                           
                        }
                    }
                }
          }

            // Arrow keys move this controller's own object, not mainCharacter, and ignore the will
            // flags.
            if (Input.GetKey(KeyCode.UpArrow))
            {
                gameObject.transform.Translate(0, speedY, 0);             
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                gameObject.transform.Translate(0, -speedY, 0);              
            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                gameObject.transform.Translate(speedX, 0, 0);              
            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                gameObject.transform.Translate(-speedX, 0, 0);              
            }
        }
    }

    void CheckPost(Vector2 pos)
    {
        // The last position is kept and applied every frame until a new CheckPost message arrives,
        // so a stale non-zero value keeps moving the character.
        posX = pos.x; posY = pos.y;
    }

    // The CheckTrigger scripts report a blocked side: true on enter, false on exit.
    void OnSetWillUp(bool will)
    {
        willUp = will;
    }

    void OnSetWillDown(bool will)
    {
        willDown = will;
    }

    void OnSetWillLeft(bool will)
    {
        willLeft = will;
    }

    void OnSetWillRight(bool will)
    {
        willRight = will;
    }

    /// <summary>
    /// Restarts the 2-second timer and starts the failure path. Update then freezes movement until
    /// the fail screen appears.
    /// </summary>
    void callCry()
    {
        lasttime = Time.time;           
        ani.SetTrigger("cry");
        lockCry = true;
    }

    void checkSpeed()
    {
        if(PlayerPrefs.HasKey("SaveSpeed"))
        {
            // Speed is 0.05 plus 0.02 per saved level. For example, level 3 gives 0.11 per frame
            // on each axis.
            speedX = speedY = 0.05f + PlayerPrefs.GetInt("SaveSpeed") * 0.02f;
        }
        else
        {
            speedX = speedY = 0.05f;
            
        }
    }
}
