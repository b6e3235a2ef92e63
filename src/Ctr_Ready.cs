using UnityEngine;

public class Ctr_Ready : MonoBehaviour {
	
	public GameObject[] arrItem;//mảng gameObject
	public int currItem;//giá trị lưu nhân vật hiện có
	public GameObject choosedItem;
	// Use this for initialization
	void Start () {//gọi ngay lập tức phương thức trên MonoBehavior khi script được load
		//nếu player prefs đã có saveitem thì sẽ lưu vào ccurren+item
		if(PlayerPrefs.HasKey("checkItem")) {
			currItem = PlayerPrefs.GetInt("checkItem");
		}
		else {
			currItem = 1;
		}
		//duyệt mảng
		for (int i = 0; i < arrItem.Length; i++) {
			//disable mảng
			arrItem[i].SetActive(false);
		}
		// currItem is one-based; a stored value outside 1 to arrItem.Length throws here.
		arrItem[currItem -1].SetActive(true);
		choosedItem = arrItem[currItem - 1];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void checkItem(string nameI) {
		choosedItem.SetActive(false);
		for(int i = 0; i < arrItem.Length; i++) {
			if(arrItem[i].name == nameI) {
				arrItem[i].SetActive (true);
				choosedItem = arrItem[i];
				//trường hợp ở levle exp
				PlayerPrefs.SetInt ("checkItem", i + 1);
				PlayerPrefs.Save ();
			
			}
		}
	}
}
