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
}
