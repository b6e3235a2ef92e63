/*
 * Plays a splash sequence. Each sprite in ArrObj fades in and then out by speedO per frame, is
 * deactivated, and the next one takes over. A click at any moment, or enough finished fades, loads
 * StartScreen.
 */
using UnityEngine;

public class Ctr_HomeScreen : MonoBehaviour
{
    public GameObject[] ArrObj;
    GameObject CurrObj;    
    int count;
    float CurrTime, LastTime;

    public float speedO = 0.05f;
    float opacity;
    bool Check, hasChangeLevel;


    void Start()
    {
        OnSetCurrObj();
    }

    void OnSetCurrObj()
    {
        // count advances even past the end of ArrObj. CurrObj then stays null and fading stops.
        if (count < ArrObj.Length)
        {
            CurrObj = ArrObj[count];
        }
        count++;
    }

    void Update()
    {     
        if(Input.GetMouseButtonDown(0))
        {
            Application.LoadLevel("StartScreen");
        }
                
        if (CurrObj)
        {
            // Alpha is written from opacity before it is checked, so with speedO 0.05 a fade-in
            // takes about 20 frames. Opacity can overshoot 1 or drop below 0 by part of a step.
            CurrObj.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, opacity);
            if (!Check)
            {
                if (CurrObj.GetComponent<SpriteRenderer>().color.a < 1.0f)
                {
                    opacity += speedO;                    
                }
                else
                {
                    Check = true;
                }
            }
            else
            {
                if (CurrObj.GetComponent<SpriteRenderer>().color.a > 0.0f)
                {
                    opacity -= speedO;
                }              
                else
                {
                    CurrObj.SetActive(false);
                    CurrObj = null;
                    OnSetCurrObj();
                    Check = false;
                }
            }
        }
        // Start leaves count at 1 and each finished fade adds one, so the scene changes after the
        // fifth sprite fades out. With fewer than five sprites, count stops below 6 and only a
        // click leaves.
        if(count >= 6 && !hasChangeLevel)
        {
            hasChangeLevel = true;
            Application.LoadLevel("StartScreen");
        }
    }

    void OnMouseDown()
    {
    }
}
