using System.Linq;
using UnityEngine;
using Xunit;

public class SoundAdEffectTests : GameTest
{
	/// <summary>
	/// Builds a named test object and adds an AudioSource before T, so the source is already on the
	/// object when T is attached.
	/// </summary>
	static GameObject With<T>(string name) where T : Component
	{
		var go = Make(name);
		go.AddComponent<AudioSource>();
		go.AddComponent<T>();
		return go;
	}

	[Fact]
	public void SoundStatesPlayTheirClipsAndTheSavedVolumeSetsTheSources()
	{
		// A saved volume of 0 before the scene is built means every source should come up muted
		// and the SoundControl volume at 0 after the first frame.
		PlayerPrefs.SetInt("volume", 0);
		SoundControl sound = null;
		GameObject[] sources = null;
		Host.Scene(() => {
			sound = Sound();
			sources = new[] { With<S_Bomp>("Bomp"), With<S_Vitral>("Vitral"), With<S_HomeScreen>("Home") };
			// The Home object also gets S_StepFoot so that the StepFoot message sent later has a
			// receiver.
			sources.Last().AddComponent<S_StepFoot>();
		});
		Host.Frame();
		Assert.All(sources, s => Assert.True(s.GetComponent<AudioSource>().mute));
		Assert.Equal(0, sound.audio.volume);
		sound.unmute();
		Assert.Equal(1, sound.audio.volume);
		sound.mute();
		Assert.Equal(0, sound.audio.volume);

		// For each soundState, reflection finds the public instance field named underscore plus
		// the state name, stores a fresh clip in it, and expects PlaySound to play exactly that
		// clip; a state without such a field makes GetField return null.
		foreach (soundState state in System.Enum.GetValues(typeof(soundState))) {
			var clip = new AudioClip();
			typeof(SoundControl).GetField("_" + state).SetValue(sound, clip);
			sound.PlaySound(state);
			Assert.Same(clip, sound.audio.played);
		}
		sources.Last().SendMessage("StepFoot");
		Assert.Same(sound._StepFood, sound.audio.played);

		sound.ChangeSounds = new[] { new AudioClip(), new AudioClip() };
		// With two clips, passing 2 is expected to load ChangeSounds[1] and start playback.
		sound.ChangeAudioSences(2);
		Assert.Same(sound.ChangeSounds[1], sound.audio.clip);
		Assert.True(sound.audio.isPlaying);
		// Once the lock flag is set, a call with 1 must leave the current clip unchanged.
		sound.hasLockAudioSence = true;
		sound.ChangeAudioSences(1);
		Assert.Same(sound.ChangeSounds[1], sound.audio.clip);
	}

	[Fact]
	public void VolumeButtonTogglesMuteSavesItAndShowsTheOverlay()
	{
		var sound = Sound();
		GameObject button = null, overlay = null, manager = null;
		Host.Scene(() => {
			overlay = Make("iLoaM");
			overlay.AddComponent<SpriteRenderer>();
			manager = Make("Manager");
			manager.AddComponent<AudioSource>();
			button = With<VolumeControll>("UI_Volume");
			var volume = button.GetComponent<VolumeControll>();
			volume.C_iLoaM = overlay;
			volume.C_Manager = volume.StoreSoundAll = manager;
		});
		Host.Frame();
		// The first tap mutes: overlay alpha 0.8, saved volume 0, SoundControl volume 0 and the
		// manager source muted; the second tap reverses each of these and saves 100.
		Host.Tap(button);
		Assert.Equal(0.8f, overlay.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(0, PlayerPrefs.GetInt("volume"));
		Assert.Equal(0, sound.audio.volume);
		Assert.True(manager.GetComponent<AudioSource>().mute);
		Host.Tap(button);
		Assert.False(manager.GetComponent<AudioSource>().mute);
		Assert.Equal(0f, overlay.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(100, PlayerPrefs.GetInt("volume"));
		Assert.Equal(1, sound.audio.volume);
	}

	[Fact]
	public void OneAdControllerShowsTheBannerAndAnInterstitialForEachCall()
	{
		var admob = new GameObject[2];
		Host.Scene(() => {
			for (int i = 0; i < 2; i++) {
				admob[i] = Make("Admob", "Admob");
				admob[i].AddComponent<AdMobPlugin>();
				admob[i].AddComponent<ControlAdmob>();
			}
		});
		// A destroyed Unity object converts to false, so the second Admob object is expected to be
		// gone right after scene setup, before any frame runs.
		Assert.False(admob[1]);
		Host.Frame();
		var plugin = admob[0].GetComponent<AdMobPlugin>();
		Assert.True(plugin.bannerShown);
		admob[0].GetComponent<ControlAdmob>().OnCallInterstitialWell();
		admob[0].GetComponent<ControlAdmob>().OnCallAdmobWhenPause();
		// Each of the two calls is expected to show one interstitial.
		Assert.Equal(2, plugin.interstitialsShown);
		Application.LoadLevel("Map_Vital1");
		Assert.True(admob[0]);
	}

	[Fact]
	public void RateButtonOpensTheStorePage()
	{
		var rate = Make("UI_Rate");
		rate.AddComponent<LinkStar>();
		Host.Tap(rate);
		Assert.Equal("market://details?id=com.example.app", Application.openedURL);
	}

	[Fact]
	public void CoinFadesCameraSettlesTextScalesAndPersistentObjectsSurviveOnce()
	{
		Screen.width = 1080;
		var coin = Make("Coin");
		coin.AddComponent<Renderer>();
		coin.AddComponent<CoinFly>();
		var text = Make("Text");
		text.AddComponent<GUIText>();
		text.AddComponent<FontSize>();
		var cam = Make("Camera");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<ShakeCamera>();
		// After 50 frames the coin is at height 0.4 with alpha 0.5; 51 more frames destroy it, and
		// a 1080-wide screen gives a font size of 72.
		Host.Frame(50);
		Assert.Equal(0.4f, coin.transform.position.y, 3);
		Assert.Equal(0.5f, coin.renderer.material.color.a, 3);
		Host.Frame(51);
		Assert.False(coin);
		Assert.Equal(72, text.guiText.fontSize);

		cam.SendMessage("OnSetShake");
		Host.Frame();
		Assert.NotEqual(new Vector3(0, 0, -10), cam.transform.position);
		// Three more frames end the shake and return the camera exactly to its start position.
		Host.Frame(3);
		Assert.Equal(new Vector3(0, 0, -10), cam.transform.position);

		var music = Make("Music");
		music.AddComponent<LiveForever>();
		var keeper = Make("Keeper");
		keeper.AddComponent<DontDestroyTest>();
		// The music and keeper objects survive the level load while the camera does not; a second
		// Music object with LiveForever is destroyed at once because one already exists.
		Application.LoadLevel("StartScreen");
		Assert.True(music && keeper);
		Assert.False(cam);
		var copy = Make("Music");
		copy.AddComponent<LiveForever>();
		Assert.False(copy);
	}
}
