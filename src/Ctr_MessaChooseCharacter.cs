using UnityEngine;

public class Ctr_MessaChooseCharacter : MonoBehaviour {
	public string nameC;
	public GameObject callOk;
	public GameObject[] ActiveC;
	// Use this for initialization
	void Start () {
		// Only the last element's name is kept; each pass overwrites nameC.
		for(int i = 0; i < ActiveC.Length; i++) {
			nameC = ActiveC[i].name;
		}
	}
	//khi chạm vào nhân vật sẽ dùng để send tên ngược lại,choose Character
	void OnMouseDown() {
		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
		// The root receives the name through SendMessage, so it needs a CheckNameC method taking a
		// string.
		transform.root.SendMessage("CheckNameC",nameC);
		// Sex code is taken from this object's name: UI_WoodB gives 1, UI_WoodG gives 2, other
		// names send nothing.
		if(gameObject.name == "UI_WoodB") {
			callOk.SendMessage("getSex",1);
		}
		if(gameObject.name == "UI_WoodG") {
			callOk.SendMessage("getSex",2);
		}
	}
}
