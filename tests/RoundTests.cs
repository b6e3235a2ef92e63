using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
	[Fact]
	public void BombOnTheCellBlowsAfterFourSecondsAndItsBlastClearsTheBoxAndTheMonster()
	{
		var r = Round.Build();
		Host.Frame();
		Host.Enter(r.player, r.cell);
		Host.Tap(r.button);
		Host.Frame();
		var bomb = GameObject.Find("Bomb(Clone)");
		Assert.Equal(r.cell.transform.position, bomb.transform.position);

		Host.Wait(3.9f);
		Assert.True(bomb);
		Host.Wait(0.2f);
		Assert.False(bomb);
		var blast = GameObject.Find("Blast(Clone)");
		Assert.Equal(r.cell.transform.position, blast.transform.position);

		Host.Enter(blast, r.box);
		Host.Enter(blast, r.monster);
		Host.Frame();
		Assert.False(r.box);
		Assert.False(r.monster);
		Assert.Equal("5", r.mark.guiText.text);
		Assert.Equal(5, PlayerPrefs.GetInt("C_MarkMonster"));
	}

	static Touch Finger(float x, float y, TouchPhase phase)
	{
		return new Touch { position = new Vector2(x, y), phase = phase };
	}

	static void Drag(int frames)
	{
		for (int i = 0; i < frames; i++) {
			Host.Touches(Finger(160, 96, TouchPhase.Moved));
			Host.Frame();
		}
	}

	static void Swipe()
	{
		Host.Touches(Finger(80, 80, TouchPhase.Began));
		Host.Frame();
		Drag(4);
		Host.Touches(Finger(160, 96, TouchPhase.Ended));
		Host.Frame(2);
	}

	[Fact]
	public void StickSteersTheCharacterAlongOneAxisUntilABlockedSideOrTheLock()
	{
		var r = Round.Build();
		var wall = Make("Wall");
		wall.AddComponent<Collider>();
		wall.AddComponent<CheckTriggerRight>();
		Host.Frame();
		Host.Touches(Finger(80, 80, TouchPhase.Began));
		Host.Frame();
		Drag(4);
		Assert.Equal("left", r.anim.GetComponent<Animator>().trigger);
		Assert.Equal(-1f, r.anim.transform.localScale.x);
		Host.Touches(Finger(160, 96, TouchPhase.Ended));
		Host.Frame(2);
		Assert.Equal("idleLeft", r.anim.GetComponent<Animator>().trigger);
		Assert.Equal(0.2f, r.player.transform.position.x, 3);
		Assert.Equal(0f, r.player.transform.position.y);

		Host.Enter(wall, r.player);
		Swipe();
		Assert.Equal(0.2f, r.player.transform.position.x, 3);
		Host.Exit(wall, r.player);
		Swipe();
		Assert.Equal(0.4f, r.player.transform.position.x, 3);
		r.stick.SendMessage("LockStick");
		Swipe();
		Assert.Equal(0.4f, r.player.transform.position.x, 3);

		Host.Press(KeyCode.UpArrow);
		Host.Frame();
		Assert.Equal(0.05f, r.controller.transform.position.y, 3);
	}
}
