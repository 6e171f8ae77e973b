/*
 * Runs a parking zone that completes when the player's two wheel colliders sit on two markers.
 * When the tagged player enters, a parking UI shows; while the wheels overlap a progress circle
 * fills, and leaving the markers or the trigger resets it. A full circle removes the mini-map
 * item, hides otherObjects and sets GameManager.canPickUp, then either reports the task complete
 * straight away or freezes the vehicle and hands it to GameLogic for the passenger cut-scene. The
 * wheel colliders are found by tag 2 seconds after Start, so no overlap is tested before that.
 */
#pragma warning disable 0219
using UnityEngine.UI;
using UnityEngine;

public class Parking : MonoBehaviour {

    [Header("Parking Wheel")]
    [SerializeField]
    private Collider parkingFL;
    [SerializeField]
    private Collider parkingRR;

    GameObject currentPlayer;
    GameObject WheelFLCollider;
    GameObject WheelRR2Collider;

    
    [Header("GameLogic Script")]
    [SerializeField]
    GameLogic gameLogic;

    [Header("bl Mini-Map Item")]
    [SerializeField]
    private GameObject blMiniMapItemObj;

    [Header("Move Target")]
    [SerializeField]
    GameObject playerPositionTarget;
    [SerializeField]
    GameObject otherObjects;

    [Header("UI Element")]
    [SerializeField]
    GameObject parkingParent;
    [SerializeField]
    Image parkingCircle;

    /// <summary>
    /// true ends the park with a plain task completion; false runs the GameLogic passenger
    /// sequence.
    /// </summary>
    [SerializeField]
    bool isParkingOnly;

    /// <summary>
    /// Passed through to GameLogic as its drop flag.
    /// </summary>
    [SerializeField]
    bool isDrop;

    bool isparked;
    bool oneTimeOnly;

    bool wheelBounded;

    private void Awake()
    {
        INIT();
    }
    // Use this for initialization
    void Start()
    {
        // Delayed so the tagged wheel objects exist when searched for.
        Invoke("GetVehicleWheels", 2f);
    }


    // Update is called once per frame
    void Update () {
        
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            currentPlayer = other.gameObject;
            parkingParent.SetActive(true);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && WheelFLCollider && WheelRR2Collider)
        {
            isparked = true;
            // Front-left on parkingFL with rear-right on parkingRR, or the swapped pairing, so the
            // vehicle may face either way.
            if((parkingFL.bounds.Intersects(WheelFLCollider.GetComponent<Collider>().bounds) && parkingRR.bounds.Intersects(WheelRR2Collider.GetComponent<Collider>().bounds)) || (parkingFL.bounds.Intersects(WheelRR2Collider.GetComponent<Collider>().bounds) && parkingRR.bounds.Intersects(WheelFLCollider.GetComponent<Collider>().bounds)))
            {
                wheelBounded = true;
                // oneTimeOnly keeps a single repeating LoadingParking while the wheels stay on the
                // markers.
                if (!oneTimeOnly)
                {
                    oneTimeOnly = true;
                    // After 1s, every 0.05s adds 0.04: 25 ticks, about 1.25 seconds, to fill the
                    // circle.
                    InvokeRepeating("LoadingParking", 1.0f, .05f);
                }
            } 
            else {
                wheelBounded = false;
                oneTimeOnly = false;
                CancelInvoke("LoadingParking");
            }
        }
        else
        {

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            parkingParent.SetActive(false);
            parkingCircle.fillAmount = 0f;
            CancelInvoke("LoadingParking");
            isparked = false;
            // Leaving the zone withdraws the pick-up permission a completed park grants.
            Singleton<GameManager>.Instance.canPickUp = false;
            oneTimeOnly = false;
            
        }
    }

    void LoadingParking() {
        // Ticks while the wheels are off the markers add nothing.
        if (wheelBounded)
        {
            if (parkingCircle.fillAmount < 1)
            {
                parkingCircle.fillAmount += .04f;
            }
            else
            {
                // On completion the zone removes its mini-map item, hides otherObjects and grants
                // pick-up before choosing the branch.
                blMiniMapItemObj.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                CancelInvoke("LoadingParking");
                otherObjects.SetActive(false);
                Singleton<GameManager>.Instance.canPickUp = true;

                ParkingUI_INIT();

                if (isParkingOnly) {
                    ParkedSuccessfully(true);
                }
                else {
                    VehicleParkedGetPassengers();
                }
            }
        }
    }

    void INIT()
    {
            ParkingUI_INIT();
            // Runs in Awake, so GameManager must be reachable before this object's Start.
            Singleton<GameManager>.Instance.canPickUp = false;
    }

    void ParkingUI_INIT() {
        parkingCircle.fillAmount = 0f;
        parkingParent.SetActive(false);
    }

    void GetVehicleWheels () {
        //PLAYER FL Object
		WheelFLCollider = GameObject.FindGameObjectWithTag("PlayerWheelFLCollider");
        //PLAYER RR Object
        WheelRR2Collider = GameObject.FindGameObjectWithTag("PlayerWheelRRCollider"); 
    }

    /// <summary>
    /// Freezes the vehicle and disables this trigger; GameLogic restores control after its
    /// cut-scene only if objectives remain.
    /// </summary>
    void VehicleParkedGetPassengers() {
        currentPlayer.GetComponent<RCC_CarControllerV3>().canControl = false;
        currentPlayer.GetComponent<Rigidbody>().isKinematic = true;
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        gameLogic.PlayAnimationOnTruckParked(currentPlayer, isDrop , playerPositionTarget );
    }

    /// <summary>
    /// Disables this trigger and reports the task complete when passed true.
    /// </summary>
    void ParkedSuccessfully(bool status) {
        if (status) {
            GetComponent<BoxCollider>().enabled = false;
            status = false;
            Singleton<GameManager>.Instance.TaskComplete();
        }
    }

    /// <summary>
    /// Copies x, z and rotation while keeping the target's y.
    /// </summary>
    void SetThePositionRotation(GameObject currentObject, GameObject targetObject)
    {
        targetObject.transform.position = new Vector3(currentObject.transform.position.x, targetObject.transform.position.y, currentObject.transform.position.z);
        targetObject.transform.rotation = currentObject.transform.rotation;
    }
}
