/*
 * Plays the cut-scene that follows a successful Parking with passengers: it hides the controls,
 * switches to the animation camera, fades out, snaps the vehicle onto a target, fades back in,
 * then shows each passenger under the tagged PassengerParent one by one and starts their scaling
 * and walk. After a final 5 seconds it reports the task complete and, only if GameManager still
 * has objectives left, restores the timer, vehicle control, physics, main camera and controls.
 * Parking freezes the vehicle before calling PlayAnimationOnTruckParked, and this sequence is what
 * releases it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class GameLogic : MonoBehaviour {

    [SerializeField]
    private GameController gameControllerObject;

    [Header("Controls")]
    [SerializeField]
    private GameObject controls;

    GameObject passengerParent;

    GameObject carPlayer;

    GameObject playerTransform;

    GameObject[] passengers;

    GameObject faderObject;

    ScreenFader screenFaderObject;

    bool isPassengerDroped;

    /// <summary>
    /// Controls start visible so the player can drive before any cut-scene.
    /// </summary>
    private void Awake()
    {
        INIT();
    }

    // Use this for initialization
    void Start()
    {
        // The fader is looked up by tag in Start, so the cut-scene relies on Start having run
        // first.
        faderObject = GameObject.FindGameObjectWithTag("FaderObject");
        screenFaderObject = faderObject.GetComponent<ScreenFader>();
    }

    // Update is called once per frame
    void Update () {

	}

    void INIT() {
        controls.SetActive(true);
    }

    /// <summary>
    /// Stores the vehicle, drop flag and target, pauses the timer, and starts the timed sequence.
    /// </summary>
    public void PlayAnimationOnTruckParked(GameObject currentPlayer , bool isDroped , GameObject playerPositionTarget) {
        isPassengerDroped = isDroped;
        carPlayer = currentPlayer;
        playerTransform = playerPositionTarget;
        GameController.isTimerPaused = true;
        StartCoroutine(PlayAnimationAndGameWin());
    }

    /// <summary>
    /// Timing: 1s, fade out, 0.5s, snap and collect passengers, 2s, fade in, 1s, then about 0.51s
    /// per passenger and 5s before completion; with three passengers that is roughly 11.5 seconds.
    /// </summary>
    IEnumerator PlayAnimationAndGameWin()
    {
        //FIRST : DISABLE PLAYER CONTROLS
        controls.SetActive(false);

        //SECOND: CAMERA CHANGING
        EnableAnimatedCamera();

        //3rd INIT PASSENGER PARENT
        INIT_PassengerParent();

        //FORTH SCENE CHANGING
        yield return new WaitForSeconds(1.0f);
        screenFaderObject.FadeOut();
        yield return new WaitForSeconds(.5f);

        // Argument order matters: the target is the source, so the vehicle is moved onto the
        // target, not the reverse.
        SetThePositionRotation(playerTransform , carPlayer);

        //FIFTH: GETTING THE CHILD OBJECT OF THE PASSENGETPARENT
        GetPassengers();

        if (isPassengerDroped)
        {

        }

        yield return new WaitForSeconds(2.0f);
        screenFaderObject.FadeIn();
        yield return new WaitForSeconds(1f);

        foreach (GameObject currentPassenger in passengers)
        {
            Person peronObject = currentPassenger.GetComponent<Person>();
            yield return new WaitForSeconds(.5f);
            currentPassenger.SetActive(true);
            yield return new WaitForSeconds(.01f);
            // The passenger is activated first and given one short wait before its scaling and
            // walk start.
            peronObject.PersonScaling();
            peronObject.IsWalk = true;
            peronObject.PersonWalkAnim();
        }    

        yield return new WaitForSeconds(5.0f);
        Singleton<GameManager>.Instance.TaskComplete();
        // When no objectives remain, controls, camera and vehicle are left in cut-scene state.
        if (Singleton<GameManager>.Instance.objectives > 0)
        {

            //SIXTH : BACK TO GAME
            GameController.isTimerPaused = false;
            carPlayer.GetComponent<RCC_CarControllerV3>().canControl = true;
            carPlayer.GetComponent<Rigidbody>().isKinematic = false;
            EnableMainCamera();

            //SEVENTH : PLAYERCONTROLS
            controls.SetActive(true);
            
        }
    }

    void INIT_PassengerParent() {
        //PARENT GETTING
        passengerParent = GameObject.FindGameObjectWithTag("PassengerParent");

        //PAASENGERS ARRAY 
        passengers = new GameObject[passengerParent.transform.childCount];
    }

    void GetPassengers() {
        for (int i = 0; i < passengers.Length; i++)
        {
            passengers[i] = passengerParent.transform.GetChild(i).gameObject;
            // Scale is reset to 1 before PersonScaling runs on each passenger.
            passengers[i].transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Copies x and z and the rotation but keeps the target's own y, so the object stays at its
    /// current height.
    /// </summary>
    void SetThePositionRotation(GameObject currentObject, GameObject targetObject) {
        targetObject.transform.position = new Vector3(currentObject.transform.position.x, targetObject.transform.position.y, currentObject.transform.position.z);
        targetObject.transform.rotation = currentObject.transform.rotation;
    }

    void EnableMainCamera() {
        Singleton<GameManager>.Instance.mainCamera.SetActive(true);
        Singleton<GameManager>.Instance.animationCamera.SetActive(false);
    }
    void EnableAnimatedCamera() {
        Singleton<GameManager>.Instance.mainCamera.SetActive(false);
        Singleton<GameManager>.Instance.animationCamera.SetActive(true);
    }

    /// <summary>
    /// false sets alpha 0 and non-interactable; true sets alpha 1 and interactable.
    /// </summary>
    void PlayerControls(bool controlsState) {

        bool disableControl = false;
        bool enableControl = true;

        if (controlsState == disableControl)
        {
            CanvasGroupMethod(0, controlsState);

        }
        else if (controlsState == enableControl)
        {
            CanvasGroupMethod(1, controlsState);
        }
        
    }

    void CanvasGroupMethod(int alphaValue, bool interactableValue)
    {
        controls.GetComponent<CanvasGroup>().alpha = alphaValue;
        controls.GetComponent<CanvasGroup>().interactable = interactableValue;
    }

}
