/*
 * Keeps the coin total under the PlayerPrefs key C_MarkMonster and shows it on txtCoin's TextMesh.
 * getMark spends from it, and CheckCoin saves and redisplays it.
 */
using UnityEngine;

public class TakeCoin : MonoBehaviour 
{
	int count = 0;
	int curCoin;
	int mark;

	public GameObject txtCoin;
	public bool openGetMark = false;
	public bool hasCoin=false;
	public int mark_Coin = 0;
	
	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.HasKey ("C_MarkMonster"))
		{
			mark_Coin = PlayerPrefs.GetInt("C_MarkMonster");
			txtCoin.GetComponent<TextMesh> ().text = mark_Coin.ToString ();
		}
		else
		{
			txtCoin.GetComponent<TextMesh> ().text = 00.ToString ();
		}
	}

	public void CheckCoin()
	{
		PlayerPrefs.SetInt ("C_MarkMonster", mark_Coin);
		PlayerPrefs.Save ();
		txtCoin.GetComponent<TextMesh> ().text =  mark_Coin.ToString ();
	}
	
	public bool getMark(int _mark)
	{
		// Spends only when affordable: with 50 coins, a _mark of 30 leaves 20 and returns true,
		// and a _mark of 40 then returns false with nothing changed.
		if (_mark <= mark_Coin)
		{
			mark_Coin -= _mark;
			mark=mark_Coin;
			CheckCoin ();
			return true;
		}
		else
		{
			return false;
		}
	}
}
