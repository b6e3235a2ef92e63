/*
 * Menu button that, on click, plays the button sound and tells its parent which option was picked,
 * using ObjectActive's name. For four known button names it also forwards a level number from 1 to
 * 4 to CtrVista and to the RunAwake component found under the awake11 tag.
 */
using UnityEngine;

public class Ctr_SendMessageWood : MonoBehaviour {

	public string nameW;
	public GameObject ObjectActive, CtrVista;
	private GameObject awake;
	private float lasttime;

	// Use this for initialization
	void Start () {
		nameW = ObjectActive.name;
		awake = GameObject.FindGameObjectWithTag("awake11");
		lasttime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// The awake11 lookup repeats every frame for the first half second after Start, then the
		// last reference found is kept.
		if(Time.time - lasttime <= 0.5f) {
			awake = GameObject.FindGameObjectWithTag("awake11");
		}
	}
	void OnMouseDown() {
		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
		transform.parent.SendMessage ("CheckWood", nameW);
		switch (gameObject.name)
		{
		case "UI_Vital":
		{
			GameObject.FindGameObjectWithTag("T_CtrPlay").GetComponent<Ctr_Vital>().hasDeActiveCir = true;
			GameObject.FindGameObjectWithTag("T_CtrPlay").GetComponent<Ctr_Vital>().deactiveCir ();
			CtrVista.SendMessage("getlevel",1);
			awake.GetComponent<RunAwake>().SetLv(1);
		}
			break;
		case "UI_Shadow":
		{
			// Only the Vital and Shadow options touch Ctr_Vital: Vital sets hasDeActiveCir true,
			// Shadow false, before deactiveCir runs.
			GameObject.FindGameObjectWithTag("T_CtrPlay").GetComponent<Ctr_Vital>().hasDeActiveCir = false;
			GameObject.FindGameObjectWithTag("T_CtrPlay").GetComponent<Ctr_Vital>().deactiveCir ();
			CtrVista.SendMessage("getlevel",2);
			awake.GetComponent<RunAwake>().SetLv(2);
		}
			break;
		case "UI_Barens":
		{
			CtrVista.SendMessage("getlevel",3);
			awake.GetComponent<RunAwake>().SetLv(3);
		}
			break;
		case "UI_Blasted":
		{
			CtrVista.SendMessage("getlevel",4);
			awake.GetComponent<RunAwake>().SetLv(4);
		}
			break;
		}
	}
}
