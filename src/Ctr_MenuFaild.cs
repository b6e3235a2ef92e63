using UnityEngine;

/// <summary>
/// Fail screen that asks the ad controller for an interstitial when it opens, and hides menu
/// children by name.
/// </summary>
public class Ctr_MenuFaild : MonoBehaviour {
	public GameObject[] ArrActiveF;//mảng GameObjec

	// Use this for initialization
	void Start ()
    {
		
		//cho hiển thị quang cáo lấp đầy-khi failed
		GameObject.FindGameObjectWithTag("Admob").GetComponent<ControlAdmob>().OnCallInterstitialWell();

	
	}
	
	//nhận tham số là tên GameOjec từ GameObject cha
	void CheckMenuFaild(string name)
	{
		//duyệt mảng để tìm GameObject trùng tên
		for(int i = 0; i < ArrActiveF.Length; i++)
		{
			// Every element whose name matches is hidden, so duplicate names are all disabled; no
			// match does nothing.
			if(ArrActiveF[i].name == name)
			{
				//nếu chọn retry thì mảng ARFM disable
				ArrActiveF[i].SetActive(false);
			}
		}
	}
}
