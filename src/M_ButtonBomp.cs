using UnityEngine;

public class M_ButtonBomp : MonoBehaviour {

    public GameObject CheckChar;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnMouseDown() {

        CheckChar.SendMessage("CallBomb");
        GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
    }
}
