/*
 * Handles the pause menu buttons by object name, sending that name to the root's CheckMenu and
 * setting timeScale back to 1.
 */
using UnityEngine;

public class Pause_Messeage : MonoBehaviour {

    public GameObject CallMenuPause;

    private void OnMouseDown() {

        GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
        // Any name other than these three does nothing and leaves timeScale as it is.
        switch (this.gameObject.name) { 
            // button continu
            case "UI_ButtonCon":
                this.transform.root.SendMessage("CheckMenu", name);
                Time.timeScale = 1;
                // Only the continue button also destroys CallMenuPause, 0.05 seconds after
                // timeScale is restored.
                Destroy(CallMenuPause, .05f);
                break;
            case "UI_ButtonMain":
                this.transform.root.SendMessage("CheckMenu", name);
                Time.timeScale =1;
                break;
            case "UI_ButtonRe":
                this.transform.root.SendMessage("CheckMenu", name);
                Time.timeScale = 1;
                break;
        }

    }
}
