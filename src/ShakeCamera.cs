// Shakes a GameObject's transform, can be used to simulate camera shaking.

using UnityEngine;

public class ShakeCamera : MonoBehaviour {
	
	// camera
	public Transform camTransform ;
	
	// Amplitude of the shake. A larger value shakes the camera harder.
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	public float shake;
	
	Vector3 originalPos;
	
	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
	
	void OnEnable()
	{
		// The rest position is taken on enable, and the transform always snaps back to it.
		originalPos = camTransform.localPosition;
	}

	/// <summary>
	/// Each message adds 0.04 s of shake at decreaseFactor 1, and repeated calls stack.
	/// </summary>
	void OnSetShake () {
		shake += 0.04f;
	}

	void Update()
	{
		if (shake > 0) 
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			// With 0.04 s of shake and decreaseFactor 1, it lasts about 0.04 s.
			shake -= Time.deltaTime * decreaseFactor;
		} else {
			shake = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
