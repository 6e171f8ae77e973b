/*
 * Runs the fuel station parking check: when the tagged player enters, it pauses the game timer and
 * fuel drain and shows a parking UI. While both wheel colliders sit on the two parking markers, a
 * progress circle fills; leaving the markers or the trigger resets it. A full circle disables this
 * station's trigger and asks the FuelBar to refill. The wheel colliders and FuelBar are looked up
 * by tag 2 seconds after Start, so parking cannot register before then.
 */
using UnityEngine.UI;
using UnityEngine;

public class FuelParking : MonoBehaviour
{

    [Header("Parking Wheel")]
    [SerializeField]
    private Collider parkingFL;
    [SerializeField]
    private Collider parkingRR;

    /// <summary>
    /// The vehicle that entered the trigger and its two tagged wheel colliders, found by
    /// GetVehicleWheels.
    /// </summary>
    GameObject currentPlayer;
    GameObject WheelFLCollider;
    GameObject WheelRR2Collider;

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
    bool isparked;
    bool oneTimeOnly;

	bool wheelBounded;

	/// <summary>
	/// Only filled in carrier mode, by getFuelBarObject.
	/// </summary>
	GameObject fuelBarGameObject;

	FuelBar fuelBarObject;

    private void Awake()
    {
        INIT();
    }
    // Use this for initialization
    void Start()
	{
		// The 2-second delay gives tagged objects time to exist before the lookup.
		if (Singleton<GameManager>.Instance.gameMode == MODE.carrierMode) {
			Invoke("getFuelBarObject",2f);
		}
		Invoke("GetVehicleWheels", 2f);
    }

	
	// Update is called once per frame
	void Update () {
        
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
			// Entering pauses both the game timer and fuel drain until the player leaves or
			// refuels.
			GameController.isTimerPaused = true;
			FuelBar.isFuelRunning = false;
            currentPlayer = other.gameObject;
            parkingParent.SetActive(true);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && isParkingWheelSet())
        {
            isparked = true;
            // Parked means the front-left wheel overlaps parkingFL and the rear-right wheel
            // overlaps parkingRR, or the two are swapped, so the vehicle may park facing either
            // way.
            if ((parkingFL.bounds.Intersects(WheelFLCollider.GetComponent<Collider>().bounds) && parkingRR.bounds.Intersects(WheelRR2Collider.GetComponent<Collider>().bounds)) || (parkingFL.bounds.Intersects(WheelRR2Collider.GetComponent<Collider>().bounds) && parkingRR.bounds.Intersects(WheelFLCollider.GetComponent<Collider>().bounds)))
            {
				wheelBounded = true;
                // oneTimeOnly keeps a single repeating LoadingParking running while the wheels
                // stay in place.
                if (!oneTimeOnly)
                {
                    oneTimeOnly = true;
                    // After 1s, every 0.08s adds 0.02 to the circle: 50 ticks, about 4 seconds, to
                    // fill.
                    InvokeRepeating("LoadingParking", 1.0f, .08f);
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

    /// <summary>
    /// Leaving resets the circle, stops loading and resumes the timer and fuel drain.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            parkingParent.SetActive(false);
            parkingCircle.fillAmount = 0f;
            CancelInvoke("LoadingParking");
            isparked = false;
            GameController.isTimerPaused = false;
			FuelBar.isFuelRunning = true;
            oneTimeOnly = false;
            
        }
    }

    void LoadingParking() {
		// Ticks while the wheels are off the markers add nothing.
		if (wheelBounded) {
			if (parkingCircle.fillAmount < 1) {
				parkingCircle.fillAmount += .02f;
			} else {
				CancelInvoke ("LoadingParking");
				ParkingUI_INIT ();
				ParkedToRefillFuel ();
			}
		}
    }

    void INIT()
    {
            ParkingUI_INIT();
    }

    void ParkingUI_INIT() {
        parkingCircle.fillAmount = 0f;
        parkingParent.SetActive(false);
    }

	void ParkedToRefillFuel() {
        // Disabling the trigger stops this station from running the parking sequence again.
        GetComponent<BoxCollider>().enabled = false;
		fuelBarObject.RefillTheFuel();
	}

    void SetThePositionRotation(GameObject currentObject, GameObject targetObject)
    {
        targetObject.transform.position = new Vector3(currentObject.transform.position.x, targetObject.transform.position.y, currentObject.transform.position.z);
        targetObject.transform.rotation = currentObject.transform.rotation;
    }

    /// <summary>
    /// Unity objects convert to false when null or destroyed, so this is false until
    /// GetVehicleWheels has found both wheels.
    /// </summary>
    bool isParkingWheelSet() {
        bool wheelSet = false;
        if (parkingFL && parkingRR && WheelRR2Collider && WheelFLCollider)
        {
            wheelSet = true;
        }
        else {
            wheelSet = false;
        }
        return wheelSet;
    }

    public void HideMiniMapItem() {
        blMiniMapItemObj.GetComponent<bl_MiniMapItem>().DestroyItem(true);
    }
    public void ShowMiniMapItem()
    {
        blMiniMapItemObj.GetComponent<bl_MiniMapItem>().DestroyItem(false);
    }

    void getFuelBarObject() {
		fuelBarGameObject = GameObject.FindGameObjectWithTag ("FuelBarGameObject");
		fuelBarObject = fuelBarGameObject.GetComponent<FuelBar>();
	}

	void GetVehicleWheels () {
        //PLAYER FL Object
		WheelFLCollider = GameObject.FindGameObjectWithTag("PlayerWheelFLCollider");
        //PLAYER RR Object
        WheelRR2Collider = GameObject.FindGameObjectWithTag("PlayerWheelRRCollider"); 
    }

}
