using UnityEngine;

public class ChangeCharac : MonoBehaviour {
	
	private int sex = 0;
	public int CurrCharac;

	void Start () {
		// Starts from the saved choice, the character Ctr_ChooseCharacter shows.
		if(PlayerPrefs.HasKey("choose")) {
			sex = PlayerPrefs.GetInt("choose");
		}
	}
	
	void Update () {
	
	}

	void OnMouseDown() {
		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
		// Saves the character shown: the saved choice, or the one last passed to getSex.
		PlayerPrefs.SetInt("CurrCharac", sex);
		PlayerPrefs.Save();
		Application.LoadLevel("Ready");
	}

	public void getSex(int _sex) {
		sex = _sex;
	}
}
