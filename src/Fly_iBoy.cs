/*
 * Animates a start screen. A click plays the button sound, sends SetFlyIboy to the root and starts
 * two motions. M_iBoy flies up and left until its y passes 10, and then the UI_Vital scene loads.
 */
using UnityEngine;

public class Fly_iBoy : MonoBehaviour {

    public bool check_iBoy;
    public GameObject M_iBoy;
    public GameObject T_Start;
    public float opaIBoy = 1f;
    public float opaStart;
    public float speed = .01f;
    public bool Check_Start;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Check_Start){
            // While Check_Start is set, the step opaStart grows by speed each frame, so T_Start
            // speeds up until its y passes -2.62. After that the step shrinks, and T_Start slows
            // and then sinks until its y falls below -2.66.
            if (T_Start.transform.position.y <= -2.62f){
                T_Start.transform.Translate(0, opaStart, 0);
                opaStart += speed;
            }else{
                Check_Start = false;
            }
        }else{
               if (T_Start.transform.position.y >= -2.66f){ 
                T_Start.transform.Translate(0, opaStart, 0);
                opaStart -= speed;
            }
        
        }

        if (check_iBoy){

            if (M_iBoy.transform.position.y <= 10){
                M_iBoy.transform.Translate(-opaIBoy * 3, opaIBoy, 0);
             }else{
                check_iBoy = false;
                Application.LoadLevel("UI_Vital");
            }
        }

	}

    private void OnMouseDown() {

        GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
        this.transform.root.SendMessage("SetFlyIboy");
        check_iBoy = true;
        Check_Start = true;
    }
}
