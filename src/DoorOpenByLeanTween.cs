/*
 * Slides this object along its local Z axis with LeanTween, toward ZAxisEndVal when DoorOpen is
 * called and back toward ZAxisStartVal when DoorClose is called, with an ease-out-expo curve.
 */
using UnityEngine;

public class DoorOpenByLeanTween : MonoBehaviour {

    Transform door;
    [SerializeField]
    private float ZAxisStartVal;
    [SerializeField]
    private float ZAxisEndVal;
    [SerializeField]
    private float XAxisVal;
    // Use this for initialization
    void Start () {
        door = GetComponent<Transform>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void DoorOpen()
    {
        // setSpeed(1.5f) gives the tween a fixed speed, so distance rather than the 1-second time
        // sets how long it lasts.
        LeanTween.moveLocalZ(gameObject, 1f * ZAxisEndVal, 1f).setSpeed(1.5f).setEase(LeanTweenType.easeOutExpo);
    }
    public void DoorClose()
    {
        LeanTween.moveLocalZ(gameObject, 1f * ZAxisStartVal, 1f).setSpeed(1.5f).setEase(LeanTweenType.easeOutExpo);
    }
}
