using UnityEngine;

public class Ctr_Pause : MonoBehaviour {

	public GameObject Call_PrefatPause;//đường dẫn đến prefat cần triệu tập
	public bool hasF;//kiểm tra đã tồn tại màn chơi hay chưa
	//input mouse
	void OnMouseDown() {
		// hasF is not set here, so every tap while it is false spawns another pause menu.
		if(!hasF) {//nếu chưa tồn tại
			//khởi tạo đối tượng ở tọa độ sau vào timeScale
			Instantiate(Call_PrefatPause,new Vector2(-6.5f,2),Quaternion.identity);
			// A time scale of zero stops physics and scaled time until something restores it.
			Time.timeScale = 0;
		}
		else {}
		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
	}
}
