using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with a fresh save.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
	}

	protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
	{
		return Round.Make(name, tag, parent);
	}

	protected static GameObject[] Objects(string name, int count, GameObject parent = null)
	{
		return Enumerable.Range(1, count).Select(i => Make(name + i, "Untagged", parent)).ToArray();
	}

	/// <summary>The sound object every button asks for its click.</summary>
	protected static SoundControl Sound()
	{
		var sound = Make("Sound", "T_Sound");
		sound.AddComponent<AudioSource>();
		return sound.AddComponent<SoundControl>();
	}
}
