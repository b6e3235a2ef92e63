/*
 * Uses up one count from the saved SaveSa value at Start: while that value is positive, this
 * object is drawn at sorting order 4, gets a trigger circle collider, and the lowered count is
 * saved.
 */
using UnityEngine;

public class GetOrderLayer : MonoBehaviour {
	int saveCount = 0;

	void Start() {
		if(PlayerPrefs.HasKey("SaveSa")) {
			saveCount = PlayerPrefs.GetInt("SaveSa");
			if(saveCount > 0) {
				transform.renderer.sortingOrder = 4;
				gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
				saveCount--;
				PlayerPrefs.SetInt("SaveSa",saveCount);
				PlayerPrefs.Save();
			}
		}
	}
	void Update () {
	
	}

    void OnMouseDown()
    {
        print("aa");
    }
}
