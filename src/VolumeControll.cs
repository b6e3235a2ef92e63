/*
 * Toggles all game sound on mouse click and shows the mute state by the alpha of C_iLoaM's sprite:
 * 0 when sound is on and 0.8 when muted. The choice is saved as 0 or 100 under the PlayerPrefs key
 * "volume", which Start reads back and SoundControl also uses.
 */
using UnityEngine;

public class VolumeControll : MonoBehaviour {

	public GameObject C_iLoaM;
	public GameObject C_Manager;
	public GameObject StoreSoundAll;
	AudioSource C_AudioSource;
	bool hasMute = false;


	// Use this for initialization
	void Start () {
		C_iLoaM.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		if (PlayerPrefs.HasKey ("volume")) 
		{
			if(PlayerPrefs.GetInt ("volume") > 0 )
			{
				C_iLoaM.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			}
			else
			{
				hasMute = true ;
				C_iLoaM.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.8f);
			}
		}
		else
		{
			// On first run sound is on, and 100 is saved so later loads find the key.
			audio.volume = 100f;


			PlayerPrefs.SetInt("volume",100);
			PlayerPrefs.Save();

		}

		C_AudioSource = C_Manager.GetComponent<AudioSource>();

	}

	void OnMouseDown()
	{

		// The click sound plays before the toggle takes effect.
		GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().PlaySound(soundState.Button);
		hasMute = !hasMute ;
		if (hasMute)
		{
			C_iLoaM.GetComponent<SpriteRenderer>().color = new Color (1, 1, 1, 0.8f);

			PlayerPrefs.SetInt("volume",0);
			PlayerPrefs.Save();
			StoreSoundAll.GetComponent<AudioSource>().mute = true;


	         GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().mute();


		}
		else
		{
			C_iLoaM.GetComponent<SpriteRenderer>().color = new Color (1, 1, 1, 0); 

			PlayerPrefs.SetInt("volume",100);
			PlayerPrefs.Save();
			StoreSoundAll.GetComponent<AudioSource>().mute = false;

			GameObject.FindGameObjectWithTag("T_Sound").GetComponent<SoundControl>().unmute();
		}
	}
}
