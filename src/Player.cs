/*
 * Wires the player object into GameManager at start, shows or hides the trolley depending on the
 * level, applies the chosen steering input mode, and turns trigger contacts into damage or
 * failure. Awake works out the life lost per hit from numberOfCollision. Hurdle and environment
 * hits drain a fill bar, further hits are ignored for three seconds, and the game is lost when the
 * bar is empty. Contact with a pedestrian or water, or with a pickup while pickups are not
 * allowed, ends the game at once through GameManager.GameLoose.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    #region PublicVariables
    private GameObject player;

    [SerializeField]
    GameObject rccCamera;

    [Header("Player Objects")]
    [SerializeField]
    GameObject trollyObject;

    [Header("Animation Camera")]
    [SerializeField]
    GameObject animationCamera;

    [Header("bl_MiniMap")]
    [SerializeField]
    bl_MiniMap blMiniMap;

    public RCC_Settings rccSetting;

    [SerializeField]
    Image healthImageBG;

    [SerializeField]
    Image lifeImage;

    [SerializeField]
    Image healthAlert;

    [SerializeField]
    [Range(1,10)]
    int numberOfCollision;
    #endregion

    #region PrivatedVariables

    private float detectLife;

    bool isTrollyHide;

    bool vehicleDamaged;

    bool detectCollision;
    #endregion

    #region MonoBehaviorCallBacks

    private void Awake()
    {
        // Share of the life bar that each counted hit removes. For example, numberOfCollision 4
        // gives 0.25, so the fourth hit empties the bar.
        detectLife = 1f / numberOfCollision;
    }
    // Use this for initialization
    void Start ()
    {
        // Cached here so OnTriggerEnter can reach the car controller on this object.
        player = this.gameObject;
        INIT();
    }
	
	// Update is called once per frame
	void Update () 
    {
        
    }

    private void INIT()
    {
        // The trolley stays visible only on levels 5 and 8 and on levels below 1; every other
        // level hides it here.
        if (IsTrollyDeactive())
        {
            trollyObject.SetActive(false);
        }
        animationCamera.SetActive(false);
        GameManager.Instance.animationCamera = animationCamera;
        GameManager.Instance.mainCamera = rccCamera;
        blMiniMap.m_Target = this.gameObject;
        Switchcontrols();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Pedestrain"))
        {
            // Sets the car controller's speed to 10, then removes the pedestrian and fails the
            // level with its reason text.
            player.GetComponent<RCC_CarControllerV3>().speed = 10;
            other.gameObject.SetActive(false);
            GameManager.Instance.gameFailReason = "You Kill the Pedestrian";
            GameManager.Instance.gameStatus = "asdas";
            GameManager.Instance.GameLoose(0);
        }
        else if (other.gameObject.CompareTag("Hurdle")||other.gameObject.CompareTag("Enviornment"))
        {
            // detectCollision spaces out hits. The first contact sets it and ResetCollisionState
            // clears it 3 s later; contacts in between neither drain life nor replay the alert.
            if (!detectCollision)
            {
                detectCollision = true;
                HealthAlertMessage();
                Invoke("ResetCollisionState", 3f);

                if (lifeImage.fillAmount > 0)
                {
                    lifeImage.fillAmount -= detectLife;
                }
                
                // vehicleDamaged makes this failure run only once, even if more hits arrive while
                // the bar is empty. The follow and wall-clip camera parts are switched off and the
                // shake is switched on.
                if (lifeImage.fillAmount <= 0 && !vehicleDamaged)
                {
                    rccCamera.GetComponent<RCC_Camera>().enabled = false;
                    rccCamera.GetComponent<RCC_ProtectCameraFromWallClip>().enabled = false;
                    rccCamera.GetComponent<CameraShake>().enabled = true;
                    vehicleDamaged = true;
                    GameManager.Instance.gameFailReason = "damage";
                    GameManager.Instance.gameStatus = "asdas";
                    GameManager.Instance.GameLoose(0);
                }
            }
        }
        else if (other.gameObject.CompareTag("PickUp"))
        {
            // A pickup is collected only while GameManager.canPickUp is true; touching one at any
            // other time fails the level as a killed passenger.
            if (GameManager.Instance.canPickUp)
            {
                other.gameObject.SetActive(false);
            }
            else
            {
                GameManager.Instance.gameFailReason = "You Kill the Passenger";
                other.gameObject.SetActive(false);
                GameManager.Instance.gameStatus = "asdas";
                GameManager.Instance.GameLoose(0);
            }
        }
        else if(other.gameObject.tag=="Water")
        {
            
            // Re-tagging the water object stops this branch from firing again for it, and the
            // camera's player car reference is cleared before the game is lost.
            other.gameObject.tag = "Untagged";
            FindObjectOfType<RCC_Camera>().playerCar = null;
            GameManager.Instance.gameStatus = "asdas";
                GameManager.Instance.GameLoose(0);
        }
    }

    public void Switchcontrols()
    {
        // isSteering wins over isTilt, and with neither set both steering-wheel and accelerometer
        // input are off. The shared RCC_Settings.Instance and the rccSetting field always get the
        // same pair of values.
        if (GameManager.Instance.isSteering)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            rccSetting.useSteeringWheelForSteering = true;
            rccSetting.useAccelerometerForSteering = false;
        }
        else if (GameManager.Instance.isTilt)
        {
            rccSetting.useAccelerometerForSteering = true;
            rccSetting.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }
        else
        {

            rccSetting.useSteeringWheelForSteering = false;
            rccSetting.useAccelerometerForSteering = false;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
        }
    }

    public void MuteSound()
    {
                
    }


    #endregion

    #region PublicMethods

    /// <summary>
    /// TrollyConnector calls this partway through its connect fade, after hiding its dummy trolley.
    /// </summary>
    public void ActiveTrolly()
    {
        trollyObject.SetActive(true);
    }

    public void DeactiveTrolly()
    {
        trollyObject.SetActive(false);
    }

    /// <summary>
    /// Called by name through Invoke three seconds after a counted hit, so renaming it would break
    /// that string call.
    /// </summary>
    void ResetCollisionState()
    {
        detectCollision = false;
    }

    bool IsTrollyDeactive()
    {
        int progresslevel = GameManager.Instance.currentLevel;

        // For example, level 3 falls into the else branch and returns true, so INIT hides the
        // trolley; level 5 returns false. The result is also kept in isTrollyHide.
        if (progresslevel == 5 || progresslevel == 8 || progresslevel < 1)
        {
            isTrollyHide = false;
        }
        else
        {
            isTrollyHide = true;
        }

        return isTrollyHide;
    }

    void HealthAlertMessage()
    {
        // After 0.5 s, slides the alert to x = 1 over 1 s with a bounce, then the completion
        // callback moves it back.
        LeanTween.moveX(healthAlert.gameObject.GetComponent<RectTransform>(), 1, 1).setEase(LeanTweenType.easeOutBounce).setDelay(.5f).setOnComplete(HealthAlertMessageHide);
    }

    void HealthAlertMessageHide()
    {
        // After a further 1.2 s, moves the alert to x = 700 over 1 s with an ease-in.
        LeanTween.moveX(healthAlert.gameObject.GetComponent<RectTransform>(), 700, 1).setEase(LeanTweenType.easeInQuad).setDelay(1.2f);
    }
    #endregion
    

    #region RPCMethods
    #endregion

    #region PrivateMethods

    private void OnDestory()
    {
    }
    #endregion
}
