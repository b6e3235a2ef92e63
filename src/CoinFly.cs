/*
 * Moves the object up by coinSpeed and lowers its alpha by 0.01 each frame, then destroys it once
 * the alpha reaches zero.
 */
using UnityEngine;

public class CoinFly : MonoBehaviour {
		
		public float coinSpeed = 0.008f;
		public float opa = 1.0f;
	
		void Start () {
		}

		void Update () {
		
			transform.Translate(0.0f, coinSpeed, 0.0f);
			opa -= 0.01f;
			gameObject.renderer.material.color = new Color(1f, 1f, 1f, opa)  ;


			// Starting from opa 1.0, this takes about 100 frames.
			if (opa <= 0.0f){
				Destroy(gameObject);
		}
	}
	
}
