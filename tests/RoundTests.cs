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
}
