/*
 * Plays the game's sound effects through this object's AudioSource and keeps the object alive
 * across scene loads. Start restores the volume saved under the PlayerPrefs key "volume", or uses
 * 100 when nothing is saved. mute and unmute set that volume directly. PlaySound picks one clip
 * for each soundState value and plays it as a one-shot, while ChangeAudioSences swaps the source's
 * main clip and restarts it.
 */
using UnityEngine;
public enum soundState
{
	SoundTrack = 0,
	Button = 1,
	Win=2,
	Faild=3,
	Die=4,
	StepFood=5,
	BustBomp=6,
	EatItem=7,
	SoundScreen=8,
}
public class SoundControl : MonoBehaviour 
{
	public AudioClip _SoundTrack;
	public AudioClip _Button;
	public AudioClip _Win;
	public AudioClip _Faild;
	public AudioClip _Die;
	public AudioClip _StepFood;
	public AudioClip _BustBomp;
	public AudioClip _EatItem;
	public AudioClip _SoundScreen;
	public AudioClip[] ChangeSounds;
	public bool hasLockAudioSence=false;

	void Awake () {
		// Keeps this object when a new scene loads, so its AudioSource and clips persist between
		// scenes.
		DontDestroyOnLoad (this);
	}

		// Use this for initialization
	void Start () 
	{
		if ( PlayerPrefs.HasKey ("volume") )
		{
		// VolumeControll writes only 0 or 100 under this key, so this either silences the source
		// or fully enables it.
		audio.volume =PlayerPrefs.GetInt ("volume");

		}
		else
		{
			audio.volume = 100f;

		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{

	
	}

	public void PlaySound(soundState _Sound)
	{
		switch (_Sound)
		{
		case soundState.SoundTrack:
			// Stops the source's current playback before the soundtrack starts.
			audio.Stop();
			audio.PlayOneShot(_SoundTrack);
		
			break;
		case soundState.Button:
			
			audio.PlayOneShot (_Button);
			break;
		case soundState.Win:
		
			audio.PlayOneShot (_Win);
			break;
		case soundState.Faild:
		
			audio.PlayOneShot(_Faild);
			break;
		case soundState.Die:
			
			audio.PlayOneShot(_Die);
			break;
		case soundState.StepFood:
			
			audio.PlayOneShot(_StepFood);
			break;
		case soundState.BustBomp:
			
			audio.PlayOneShot(_BustBomp);
			break;
		case soundState.EatItem:
			
			audio.PlayOneShot(_EatItem);
			break;
		case soundState.SoundScreen:
			
			audio.PlayOneShot(_SoundScreen);
			break;
			
			
			
		}
	}

	public void mute()
	{
		audio.volume = 0f;
	}

	public void unmute()
	{
		audio.volume = 100f;
	}

	public void ChangeAudioSences(int s)
	{
		// Nothing changes while hasLockAudioSence is true.
		if (!hasLockAudioSence)
		{
			// s is one-based: s = 1 plays ChangeSounds[0], and s = 2 plays ChangeSounds[1].
			gameObject.GetComponent<AudioSource> ().clip = ChangeSounds [s - 1];
			gameObject.GetComponent<AudioSource> ().Play ();
			hasLockAudioSence = false;
		}
	}

}
