using UnityEngine;

public class Ctr_MenuWood : MonoBehaviour {

	public GameObject levelWoodChoosed;//đường dẫn đến levelWoodchoosed
	public GameObject[] arrayWood;//mảng Object
	public int currLevelWood;//biến giá trị độ bạn đang chọn
	public GameObject[] ArrayMapFirst;//danh sách điểm đến, chọn ở menu sex

	// Use this for initialization
	void Start () {
		//gọi GameOBject nếu lưu giá trị có sẵn ở máy
		if(PlayerPrefs.HasKey ("LevelWood")) {
			// The stored value is one-based, as saved by CheckWood, and is used below as index
			// plus one.
			currLevelWood = PlayerPrefs.GetInt("LevelWood");
		}
		else {
			// Default of 1 selects the first wood when nothing has been saved yet.
			currLevelWood = 1;
		}
		//duyệt mảng màn chơi
		for(int i = 0; i < arrayWood.Length; i++) {
			//disable mảng
			arrayWood[i].SetActive(false);
		}
		// Every map marker is hidden before one is shown, so only the one for the current wood
		// stays active.
		Deactive();//gọi phương thức
		//lưu màn chơi per1
		if(PlayerPrefs.HasKey("Level")) {
		}
		else {
			//active Wood per1
			ArrayMapFirst[currLevelWood - 1].SetActive(true);
		}
			// Needs currLevelWood between 1 and arrayWood.Length, or the index is out of range.
			arrayWood[currLevelWood- 1].SetActive(true);//active mảng
			levelWoodChoosed = arrayWood[currLevelWood - 1];//mặc định nếu không chạm vào nhân vật
	}
	
	// Update is called once per frame
	void Update () {

	}
	//Deactive Wood
	void Deactive(){
		//duyệt mảng ///////////per1
		foreach (GameObject a in ArrayMapFirst) {
			//nếu còn active
			if(a.activeSelf == true) {
				//yêu cầu disable
				a.SetActive(false);
			}
		}
	}
	//PHƯƠNG THỨC GIÚP NHẬN GIÁ TRỊ TỪ GAMEOBJECT CHA
	void CheckWood(string nameW){
		//disable Wood có sẵn là wood per0
		levelWoodChoosed.SetActive (false);
		//duyệt mảng
		for(int i = 0; i < arrayWood.Length; i++){
			//chọn nhân vật này thì disable ông khác và ngược lại
			if(arrayWood[i].name == nameW){
				arrayWood[i].SetActive(true);//active
				levelWoodChoosed = arrayWood[i];
				// Saved one-based: element 0 is stored as 1, which Start turns back into index 0.
				PlayerPrefs.SetInt("LevelWood",i+1);//lưu nhân vật theo thứ tự
				PlayerPrefs.Save ();//lưu
				Deactive ();//disable Wood
		        // ArrayMapFirst is indexed with the same i, so it must be at least as long as
		        // arrayWood and in the same order.
		        ArrayMapFirst[i].SetActive(true);//active Wood
			}
		}
	}
}
