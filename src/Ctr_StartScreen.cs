using UnityEngine;

public class Ctr_StartScreen : MonoBehaviour {

	public GameObject C_iBoy,C_iGirl,C_iFan, T_Start;//khai báo các GameObject và đường dẫn seach trên hierachi
	public float speedB; //tốc độ bay của boy
	public bool check;//biến điều kiện
	public float opaB;//tọa độ y hiện tại của boy
	public float CountFan;//khai báo giá trị đến rota 3 cánh
	public float opaG = 0.01f; //tốc độ girl
	public bool key_iBoy;//khởi tạo một biến bool
	public bool Check_Start;//khai báo biến bool

	// Use this for initialization
	void Start () {
		opaB = C_iBoy.transform.position.y;//tạm thời giá trị bằng - y
		// The torque is applied once, so the fan keeps spinning only as long as physics keeps its
		// momentum.
		C_iFan.rigidbody.AddRelativeTorque (0f, 0f, CountFan);//cung cấp  lực xoay xung quanh game object 
	}

	/// <summary>
	/// Called by message; once set, the bobbing stops for good.
	/// </summary>
	void SetFlyIboy()
	{
		key_iBoy = true;
	}
	// Update is called once per frame
	void Update () {
		if(!key_iBoy)
		{
			if(!check)//kiểm tra có check==ko
			{
				// Boy bobs between about -0.15 and 0.5 in y by speedB per frame, with check
				// flipping direction at each end.
				if(C_iBoy.transform.position.y < 0.5f) 
				{
					//New   position.y cho biến trên new Vector3(x,y,z)
					C_iBoy.transform.position = new Vector3(5.12f,opaB, -3);//position có 3 giá trị F - float
																			//x,y,z khởi tạo giá trị 3f
					opaB += speedB; //gan bien: biến tốc độ 
			
				}
				else
				{
					check = true ;//bây giờ check chuyển từ ko-> true
				}
			}
			else
			{
				if(C_iBoy.transform.position.y > -0.15f)
				{
					C_iBoy.transform.position = new Vector3(5.12f,opaB,-3);
					opaB -= speedB;
				}
				else
				{
					check = false;
				}
			}
		}
		// Girl rises by opaG per frame and, once above y 7, is reset to y -3.55 to loop.
		if(C_iGirl.transform.position.y <= 7f) 
		{
			//cập nhật lại tọa độ
			C_iGirl.transform.Translate (0,opaG,0); //tráo giá trị: nghĩa chuyển đổi transform
		}	
		else {
			C_iGirl.transform.position = new Vector3(7f,-3.55f,-0.01f);//F - float
		}
	}
}
