using UnityEngine;

public class CameraShake : MonoBehaviour {
	public Transform camTransform;
// How long the object should shake for.
	public float shakeDuration;
	Vector3 originalPos;

	// Amplitude of the shake. A larger value shakes the camera harder.
	public float shakeAmount = 0.7f;

	// How much the shake amount should decrease per second.
	public float decreaseFactor = 1.0f;
	
	void Awake() {
		if (camTransform == null) {
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
	
	void OnEnable () {
		originalPos = camTransform.localPosition;
	}
	
	void Update () {
		if (shakeDuration > 0) {
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			
			shakeDuration -= Time.deltaTime * decreaseFactor;
		} else {
			shakeDuration = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
