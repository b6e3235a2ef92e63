using UnityEngine;

/// <summary>
/// The on-screen stick. TouchButton on this object forwards the touches; while the touch that
/// began on the stick moves, the finger's offset from where it began, as a share of the stick's
/// half width (-1 to 1 across the stick), goes to Ctr_Cha through CheckPost. Zero means released.
/// </summary>
public class Ctr_JoyStick : MonoBehaviour {

	public GameObject ctr_Player;
	private TouchButton touchButton;
	private Vector2 startPos;
	private int fingerId;
	private bool hasTouch;
	private bool lockStick;

	void Start () {
		// Falls back to the object named Ctr_Cha when none is set in the inspector.
		if(!ctr_Player) {
			ctr_Player = GameObject.Find("Ctr_Cha");
		}
		touchButton = GetComponent<TouchButton>();
	}

	void OnTouchBegan() {
		if(!lockStick) {
			Touch touch = Input.GetTouch(touchButton.currTouch);
			startPos = touch.position;
			fingerId = touch.fingerId;
			hasTouch = true;
		}
	}

	// A move or an end on the stick also comes as the AnyWhere message, which handles it.
	void OnTouchMoved() {
	}

	void OnTouchEnded() {
	}

	void OnTouchMovedAnyWhere() {
		Touch touch = Input.GetTouch(touchButton.currTouch);
		if(hasTouch && touch.fingerId == fingerId) {
			ctr_Player.SendMessage("CheckPost", (touch.position - startPos) / (guiTexture.pixelInset.width / 2));
		}
	}

	void OnTouchEndedAnyWhere() {
		if(hasTouch && Input.GetTouch(touchButton.currTouch).fingerId == fingerId) {
			hasTouch = false;
			ctr_Player.SendMessage("CheckPost", Vector2.zero);
		}
	}

	/// <summary>
	/// Sent by TakeBomp when the win starts: the character stops and touches are ignored from then on.
	/// </summary>
	void LockStick() {
		lockStick = true;
		hasTouch = false;
		ctr_Player.SendMessage("CheckPost", Vector2.zero);
	}
}
