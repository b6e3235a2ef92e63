/*
 * Drives a wandering 2D monster. Every two seconds, and whenever it bumps a T_Box object, RayCast
 * probes the four axis directions against the Box layer and picks a random open one. FixedUpdate
 * then moves the monster that way on each physics step and fires the matching animator trigger.
 * RayCast and FixedUpdate share the direction codes: 1 up, 2 positive x, 3 down, 4 negative x, 0
 * blocked.
 */
using UnityEngine;

public class Ctr_Monster : MonoBehaviour
{
	private GameObject parent, ANM;
	public Vector2[] pos;
	public float speedX, speedY, delayTime, lastTime;
	public float currTime, max, LastTime, _lasttime;
	private float[] distance;
	public int[] A;
	private int[] shuffled;
	private int index, currentIndex, _currentIndex;
	public float z;
	public bool lockApp, checkdir, ischeck, isLockMonster;
	public Animator ani;
	
	// Use this for initialization
	void Start ()
	{
		ani = gameObject.GetComponent<Animator>();
		ANM = GameObject.FindGameObjectWithTag ("T_Monster");
		PlayerPrefs.DeleteKey ("saveM");
		A = new int[4];
		parent = GameObject.FindGameObjectWithTag ("T_Box");
		// Integer Random.Range excludes the upper bound, so the first direction is 1, 2 or 3,
		// never 4.
		index = Random.Range (1, 4);
		z = transform.localScale.x;
	}
	

	// Update is called once per frame
	void Update ()
	{	
		currTime = Time.time;
		// lockApp is raised by a player collision and dropped by the first frame more than 3
		// seconds later, e.g. hit at 10.0 s, cleared after 13.0 s.
		if (lockApp && currTime - lastTime > 3)
			lockApp = !lockApp;

	}
	public void LockMonster()
	{
		isLockMonster = true;
	}

	/// <summary>
	/// Every 2 seconds a new direction is picked from the raycasts.
	/// </summary>
	void FixedUpdate ()
	{
		if(Time.time - _lasttime >= 2){
			RayCast();
			_lasttime = Time.time;
		}
		// Once LockMonster has run, movement stops here; nothing shown resets the flag.
		if(!isLockMonster){
				
			if (index == 1) {
				gameObject.transform.Translate (new Vector2 (0, speedY));
				ani.SetTrigger("MUp");
				}
				else if (index == 2) {
				// z keeps the signed x scale, so the sprite is mirrored only when the facing
				// changes sign; y is always forced to 1.7.
				if (z > 0) {
					z = z * -1;
					transform.localScale = new Vector2 (z, 1.7f);
				}
				gameObject.transform.Translate (new Vector2 (speedX, 0));
				ani.SetTrigger("MLeft");
				}
				else if (index == 3) {
				gameObject.transform.Translate (new Vector2 (0, -speedY));
				ani.SetTrigger("MDown");
				}
				else if (index == 4) {
				if (z < 0) {
					z = -z;
					transform.localScale = new Vector2 (z, 1.7f);
				}
				gameObject.transform.Translate (new Vector2 (-speedX, 0));
				ani.SetTrigger("MLeft");
				}
		}

	}
		
	public void RayCast ()
	{
		RaycastHit2D check1 = Physics2D.Raycast (transform.position, new Vector2 (0, 1), 2F, LayerMask.GetMask ("Box"));

		if (check1.transform == null) {
			A [0] = 1;
		} else {
			A [0] = 0;
		}
		
		RaycastHit2D check2 = Physics2D.Raycast (transform.position, new Vector2 (0, -1), 2F, LayerMask.GetMask ("Box"));

		if (check2.transform == null) {
			A [1] = 3;
		} else {
			A [1] = 0;
		}
		RaycastHit2D check3 = Physics2D.Raycast (transform.position, new Vector2 (1, 0), 2F, LayerMask.GetMask ("Box"));
		
		if (check3.transform == null) {
			A [2] = 2;
		} else {
			A [2] = 0;
		}
		RaycastHit2D check4 = Physics2D.Raycast (transform.position, new Vector2 (-1, 0), 2F, LayerMask.GetMask ("Box"));
		if (check4.transform == null) {
			A [3] = 4;
		} else {
			A [3] = 0;
		}
 		// Shuffles A into shuffled by picking a random remaining slot and shifting the rest down,
 		// after clearing the previous direction.
 		shuffled = new int[4];
		for (int i = 0; i < A.Length; i++) {
			if (A [i] == _currentIndex) {
				A [i] = 0;
			}
			int temp = Random.Range (0, A.Length - i);
			shuffled [i] = A [temp];
			for (int j = temp; j < A.Length - 1; j++) {
				A [j] = A [j + 1];
			}
		}
		A = shuffled;
		shuffled = null;
		// The first nonzero shuffled entry becomes the new direction; if every ray hit a box,
		// index keeps its old value.
		for (int i = 0; i < A.Length; i++) {
			if (A [i] > 0) {
				index = A [i];
				_currentIndex = index;
				LastTime = Time.time;
				break;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "T_Box")
		{
			RayCast();
		}
		if(coll.gameObject.tag == "player")
		{
			coll.transform.parent.gameObject.SendMessage("callCry");

			lockApp = true;
			lastTime = Time.time;
		}
	}

}
