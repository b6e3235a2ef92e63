using UnityEngine;

public class Ctr_SelectLevel : MonoBehaviour {
	
	public string name;//lưu giá trị tên gameOjec
	public int b;
	//bắt gói prefat moon
	private GameObject awake;
	//bắt thời gian
	private float lasttime;
	// Use this for initialization
	void Start () {
		name = gameObject.name;
		// Looked up again for the first half second below, in case the awake11 object appears
		// after Start runs.
		awake = GameObject.FindGameObjectWithTag("awake11");
		lasttime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time - lasttime <= 0.5f) {
			awake = GameObject.FindGameObjectWithTag("awake11");
		}
	
	}
	void OnMouseDown() {
		//gửi tên gameObjec đang chạm tới gameOjbec mang script
		transform.root.SendMessage("CheckCurrentLevel",name);
		//gọi tệp động để lưu giá trị image đã chọn
		awake.GetComponent<RunAwake> ().SetMap (b);

		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
	}

}
