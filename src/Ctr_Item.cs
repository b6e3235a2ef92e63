/*
 * A store item icon that, when tapped, has the TakeCoin component on StoreReady charge a price
 * picked by the object's name, and on success sets a per-item flag that Update uses to glide the
 * icon toward a fixed point and remove it. Some items first read a stored coin total to show a
 * shortage message. A success clears the message, sends getSumCoin to StoreTxtPackage and copies a
 * positive "saveMark" count into that item's own PlayerPrefs key. Start must have run before any
 * tap, because OnMouseDown reads mark_Coin from the TakeCoin found there.
 */
using UnityEngine;

public class Ctr_Item : MonoBehaviour {

	/// <summary>
	/// Lerp factor applied each frame, clamped by Vector3.Lerp to 0..1: at 0.1 the icon covers a
	/// tenth of the remaining distance per frame, so travel speed depends on frame rate.
	/// </summary>
	public float speedIcon;
	public float lockItem;

	private int count = 1;
	public GameObject StoreReady;
	public GameObject StoreTxtPackage;
	public GameObject StoreStar;
	public GameObject txtStatus;

	/// <summary>
	/// Each flag belongs to one item case in OnMouseDown; while it is true, the matching branch in
	/// Update moves the icon.
	/// </summary>
	private bool fly1;
	private bool fly2;
	private bool fly3;
	private bool fly4;
	private bool fly5;
	private bool fly6;
	private bool fly7;
	private bool fly8;
	private bool fly9;
	private bool checkMark;

	public bool hasFly;
	int boughtCount;
	/// <summary>
	/// Holds the last value read from "C_MarkMonster" and keeps it across taps.
	/// </summary>
	int coins;
	public int need;
	private TakeCoin takeCoin;

	void Start ()
	{
		// Takes the first active TakeCoin in the scene, which is looked up separately from the
		// TakeCoin on StoreReady that purchases use.
		takeCoin = (TakeCoin) FindObjectOfType(typeof(TakeCoin));
	}

	void Update ()
	{
		// A branch moves the icon only while its x is at or below that branch's limit, so an icon
		// placed further right never moves. Each moving frame also issues Destroy with a
		// two-second delay, which schedules the icon's removal.
		if (fly1)
		{
			if (gameObject.transform.position.x <= 2.0f) {
				// The Vector2 target becomes a Vector3 with z 0, so z also closes toward 0. With
				// speedIcon 0.1 and the icon at x 1.0, the first frame gives x = 1.0 + 0.1 × 0.523
				// = 1.0523.
				gameObject.transform.position = Vector3.Lerp (transform.position, new Vector2 (1.5230f, -1.2102f), speedIcon);
				Destroy(gameObject,2f);
			}
		}

		if (fly2) {
			if (gameObject.transform.position.x <= 3.0f) {
				gameObject.transform.position = Vector3.Lerp (transform.position, new Vector2 (2.5513f, -1.2102f), speedIcon);
				Destroy(gameObject,2f);
			}
		}
		if (fly3) {
			if (gameObject.transform.position.x <= 4.0f) {
				gameObject.transform.position = Vector3.Lerp (transform.position, new Vector2 (3.6467f, -1.2109f), speedIcon);
				Destroy(gameObject,2f);
			}
		}
		if (fly4) {
			if (gameObject.transform.position.x <= 5.0f) {
				gameObject.transform.position = Vector3.Lerp (transform.position, new Vector2 (1.5555f, -2.1148f), speedIcon);
				Destroy(gameObject,2f);
			}
		}
		if (fly5) {
			if (gameObject.transform.position.x <= 6.0f) {
				gameObject.transform.position = Vector3.Lerp (transform.position, new Vector2 (5.7231f, -1.2173f), speedIcon);
				Destroy(gameObject,2f);
			}
		}
		if (fly6) {
			if (gameObject.transform.position.x <= 4.0f) {
				// Targets the same point as fly4, with a lower x limit.
				gameObject.transform.position = Vector3.Lerp (transform.position, new Vector2 (1.5555f, -2.1148f), speedIcon);
				Destroy(gameObject,2f);
			}
		}
		if (fly7) {
			if (gameObject.transform.position.x <= 4.0f) {
				gameObject.transform.position = Vector3.Lerp (transform.position, new Vector2 (2.5940f, -2.1131f), speedIcon);
				Destroy(gameObject,2f);
			}
		}
		if (fly8) {
			if (gameObject.transform.position.x <= 4.0f) {
				gameObject.transform.position = Vector3.Lerp (transform.position, new Vector2 (3.6803f, -2.1131f), speedIcon);
				Destroy(gameObject,2f);
			}
		}
		if (fly9) {
			if (gameObject.transform.position.x <= 5.0f) {
				// Targets the same point as fly8, with a higher x limit.
				gameObject.transform.position = Vector3.Lerp (transform.position, new Vector2 (3.6803f, -2.1131f), speedIcon);
				Destroy(gameObject,2f);
			}
		}
	}

	void OnMouseDown()
	{		
		
		// Throws here if Start found no TakeCoin, before any item logic runs.
		need = takeCoin.mark_Coin;

		checkMark = true;

		// A name matching no case only updates need and checkMark.
		switch (this.gameObject.name)
		{
		case "UI_StarColor":

			// If the key is missing, coins keeps its value from an earlier tap, or 0 on the first
			// one, which shows the message.
			if (PlayerPrefs.HasKey ("C_MarkMonster")) {
				coins = PlayerPrefs.GetInt ("C_MarkMonster");
			}

			// With 40 stored coins the message is shown, but getMark still makes the decision
			// below.
			if (coins < 55) {
					txtStatus.GetComponent<TextMesh> ().text = "You don't enought money";
			}

			// Both branches below set fly1 outright, so after the tap it depends only on getMark.
			fly1 = !fly1;

			// The purchase goes ahead only when getMark returns true for this price. That result,
			// not coins, decides, and a success overwrites any message set above.
			if (StoreReady.GetComponent<TakeCoin>().getMark(55))
			{
				txtStatus.GetComponent<TextMesh>().text = " ";
				fly1 = true;
				StoreTxtPackage.transform.SendMessage("getSumCoin");



				// The count is copied only when it is positive; a missing key or a value of zero
				// leaves S_StarColor as it was.
				if (PlayerPrefs.HasKey("saveMark"))
				{
					boughtCount = PlayerPrefs.GetInt("saveMark");
						if (boughtCount > 0){
							PlayerPrefs.SetInt("S_StarColor",boughtCount);
							PlayerPrefs.Save ();
					}

				}
			}
			else
			{
				// A failed tap also stops an icon already in flight, leaving it where it is.
				fly1 = false;				
			}
			break;
		case "UI_Sweet":

			// Toggled before the coin check; as with the star item, the getMark branches decide
			// the final value at price 65.
			fly2 = !fly2;

			if (PlayerPrefs.HasKey ("C_MarkMonster")) {
				
				coins = PlayerPrefs.GetInt ("C_MarkMonster");
				
			}

			if (coins < 65) {
					
					txtStatus.GetComponent<TextMesh> ().text = "You don't enought money!!!";
			}

			

			if (StoreReady.GetComponent<TakeCoin>().getMark(65))
			{
				txtStatus.GetComponent<TextMesh>().text = " ";
				fly2 = true;
				StoreTxtPackage.transform.SendMessage("getSumCoin");

				if (PlayerPrefs.HasKey ("saveMark")) {
					
					boughtCount = PlayerPrefs.GetInt ("saveMark");
					
						if (boughtCount > 0){
							
							PlayerPrefs.SetInt ("S_Sweet", boughtCount);
							PlayerPrefs.Save ();
					}
				}					
				
			}
			else
			{
				fly2 = false;
				
				
			}
			break;
		// Uses price 30 and the key S_BastBall, following the same steps as above.
		case "UI_BastBall":

			fly3 = !fly3;

			if (PlayerPrefs.HasKey ("C_MarkMonster")) {
				
				coins = PlayerPrefs.GetInt ("C_MarkMonster");
				
			}
				
			if (coins < 30) {

					txtStatus.GetComponent<TextMesh> ().text = "You don't enought money!!!";
			}

			if (StoreReady.GetComponent<TakeCoin>().getMark(30))
			{
				
				txtStatus.GetComponent<TextMesh>().text = " ";
				fly3 = true;
				StoreTxtPackage.transform.SendMessage("getSumCoin");

				if (PlayerPrefs.HasKey ("saveMark")) {
					
					boughtCount = PlayerPrefs.GetInt ("saveMark");
					
						if (boughtCount > 0){
							
							PlayerPrefs.SetInt ("S_BastBall", boughtCount);
							PlayerPrefs.Save ();
					}
				}
								
				
			}
			else
			{
				fly3 = false;				
			}
			break;
		// Uses price 80 and the key S_Whistle.
		case "UI_Whistle":

			fly4 = !fly4;

			if (PlayerPrefs.HasKey ("C_MarkMonster")) {
				
				coins = PlayerPrefs.GetInt ("C_MarkMonster");
				
			}

			if (coins < 80) {

			txtStatus.GetComponent<TextMesh> ().text = "You don't enought money!!!";

			}

			if (StoreReady.GetComponent<TakeCoin>().getMark(80))
			{
				txtStatus.GetComponent<TextMesh>().text = " ";
				fly4 = true;
				StoreTxtPackage.transform.SendMessage("getSumCoin");

				if (PlayerPrefs.HasKey ("saveMark")) {
					
					boughtCount = PlayerPrefs.GetInt ("saveMark");
					
						if (boughtCount > 0){
							
							PlayerPrefs.SetInt ("S_Whistle", boughtCount);
							PlayerPrefs.Save ();
					}
				}
						
				
			}
			else
			{
				fly4 = false;				
				
			}
			break;
		// This item has no coin read or shortage message, and a success does not clear txtStatus,
		// so any earlier message stays on screen.
		case "UI_Bird":

			fly5 = !fly5;

				if (StoreReady.GetComponent<TakeCoin>().getMark(70))
				{
					fly5 = true;
					StoreTxtPackage.transform.SendMessage("getSumCoin");

					if (PlayerPrefs.HasKey ("saveMark")) {
						
						boughtCount = PlayerPrefs.GetInt ("saveMark");
						if (boughtCount > 0){
								PlayerPrefs.SetInt ("S_Bird", boughtCount);
								PlayerPrefs.Save ();
						}
				}

				}
				else
				{
					fly5 = false;
					
				}
			break;
		// Uses price 90 with the same steps as the bird item: no message, and no clearing of
		// txtStatus.
		case "UI_Add":

			fly6 = !fly6;

				if (StoreReady.GetComponent<TakeCoin>().getMark(90))
				{
					
					
					fly6 = true;
					StoreTxtPackage.transform.SendMessage("getSumCoin");

					
					if (PlayerPrefs.HasKey("saveMark"))
					{
						boughtCount = PlayerPrefs.GetInt("saveMark");
						if (boughtCount > 0){
								PlayerPrefs.SetInt("S_Add",boughtCount);
								PlayerPrefs.Save ();
						}
					}
				}
				else
				{
					fly6 = false;
					
				}
				break;

		// Uses price 30, like the ball item, and stores to S_Clock.
		case "UI_Clock":

			fly7 = !fly7;

			if (PlayerPrefs.HasKey ("C_MarkMonster")) {
				
				coins = PlayerPrefs.GetInt ("C_MarkMonster");
				
			}
				
			if (coins < 30) {

				txtStatus.GetComponent<TextMesh> ().text = "You don't enought money!!!";

			}

			if (StoreReady.GetComponent<TakeCoin>().getMark(30))
			{				
				
				txtStatus.GetComponent<TextMesh>().text = " ";
				fly7 = true;
				StoreTxtPackage.transform.SendMessage("getSumCoin");
				
				if (PlayerPrefs.HasKey ("saveMark")) {
					
					boughtCount = PlayerPrefs.GetInt ("saveMark");
					
					if (boughtCount > 0){
							
							PlayerPrefs.SetInt ("S_Clock", boughtCount);
							PlayerPrefs.Save ();
					}
				}
				
				
			}
			else
			{
				fly7 = false;				
			}
			break;
		// Shows no shortage message, but still clears txtStatus when getMark succeeds at price 40.
		case "UI_Glass":

			fly8 = !fly8;


			if (StoreReady.GetComponent<TakeCoin>().getMark(40))
			{				
				
				txtStatus.GetComponent<TextMesh>().text = " ";
				fly8 = true;
				StoreTxtPackage.transform.SendMessage("getSumCoin");
				
				if (PlayerPrefs.HasKey ("saveMark")) {
					
					boughtCount = PlayerPrefs.GetInt ("saveMark");
					
					if (boughtCount > 0){
							
							PlayerPrefs.SetInt ("S_Glass", boughtCount);
							PlayerPrefs.Save ();
					}
				}
				
				
			}
			else
			{
				fly8 = false;
				
			}
			break;

		// Uses price 45 and stores to S_Shoes; it moves under fly9, which shares its target point
		// with fly8.
		case "UI_Shoes":

			fly9 = !fly9;

			if (PlayerPrefs.HasKey ("C_MarkMonster")) {
				
				coins = PlayerPrefs.GetInt ("C_MarkMonster");
				
			}
				
			if (coins < 45) {

				txtStatus.GetComponent<TextMesh> ().text = "You don't enought money!!!";
			}

			if (StoreReady.GetComponent<TakeCoin>().getMark(45))
			{				
				
				txtStatus.GetComponent<TextMesh>().text = " ";
				fly9 = true;
				StoreTxtPackage.transform.SendMessage("getSumCoin");
				
				if (PlayerPrefs.HasKey ("saveMark")) {
					
					boughtCount = PlayerPrefs.GetInt ("saveMark");
					
					if (boughtCount > 0){
							
							PlayerPrefs.SetInt ("S_Shoes", boughtCount);
							PlayerPrefs.Save ();
					}
				}
				
				
			}
			else
			{
				fly9 = false;
				
			}
			break;
		}
	
	}
}
