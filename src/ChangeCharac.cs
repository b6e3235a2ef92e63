using UnityEngine;

public class ChangeCharac : MonoBehaviour {
	
	private int sex = 0;
	public int CurrCharac;

	void Start () {

	}
	
	void Update () {
	
	}

	void OnMouseDown() {
		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
		// Saves the choice passed to getSex, which is 0 by default, before loading Ready.
		PlayerPrefs.SetInt("CurrCharac", sex);
		PlayerPrefs.Save();
		Application.LoadLevel("Ready");
	}

	public void getSex(int _sex) {
		sex = _sex;
	}
}
