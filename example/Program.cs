using System;
using UnityEngine;

// Plays the engine's part for one round of stage 1: drag the stick, reach a cell, put a bomb, let
// it blow and deliver the blast's contacts; then prints what the game's code did.
PlayerPrefs.DeleteAll();
var round = Round.Build();
Host.Frame();

var from = round.player.transform.position;
Host.Touches(new Touch { position = new Vector2(80, 80), phase = TouchPhase.Began });
Host.Frame();
for (int i = 0; i < 10; i++) {
	Host.Touches(new Touch { position = new Vector2(160, 96), phase = TouchPhase.Moved });
	Host.Frame();
}
Host.Touches(new Touch { position = new Vector2(160, 96), phase = TouchPhase.Ended });
Host.Frame();
Console.WriteLine("stick dragged right: player " + from + " -> " + round.player.transform.position);

Host.Enter(round.player, round.cell);
Host.Tap(round.button);
Host.Frame();
var bomb = GameObject.Find("Bomb");
Console.WriteLine("bomb put at " + bomb.transform.position + " on the cell at " + round.cell.transform.position);

Host.Wait(4.1f);
var blast = GameObject.Find("Blast(Clone)");
Console.WriteLine("after 4 s: bomb " + (bomb ? "still there" : "gone") + ", blast at " + blast.transform.position);

Host.Enter(blast, round.box);
Host.Enter(blast, round.monster);
Host.Frame(2);
Console.WriteLine("box " + (round.box ? "still there" : "destroyed") + ", monster " + (round.monster ? "still there" : "killed"));
Console.WriteLine("score " + round.mark.guiText.text + ", C_MarkMonster " + PlayerPrefs.GetInt("C_MarkMonster") + ", saveM " + PlayerPrefs.GetInt("saveM"));
Console.WriteLine("ending " + (GameObject.Find("EndGame(Clone)") ? "spawned" : "not spawned"));
