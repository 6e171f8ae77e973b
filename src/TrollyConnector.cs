/*
 * Shows a connect button when a TractorJoint-tagged collider enters this trigger. A click runs a
 * timed sequence: the player car is frozen, the minimap item is removed and the screen fades out.
 * One second later the dummy trolley may be swapped for the player's own; after another second the
 * task completes, control returns and the screen fades in. The button listener is added on enable
 * and removed on destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrollyConnector : MonoBehaviour
{
    #region PublicVariables
    #endregion

    #region SerializedFields
    [SerializeField]
    GameObject currentPlayer;

    [SerializeField]
    GameObject trollyDummy;

    [SerializeField]
    GameObject faderObject;

    [SerializeField]
    ScreenFader screenFaderObject;

    [SerializeField]
    Button connectorBtn;

    [Header("bl Mini-Map Item")]
    [SerializeField]
    GameObject blMiniMapItemObj;

    [Header("Move Target")]
    [SerializeField]
    GameObject playerPositionTarget;

    [SerializeField]
    GameObject otherObjects;

    [SerializeField]
    private bool connectTheTrolly;
    #endregion

    #region PrivatedVariables
    bool isparked;

    bool oneTimeOnly;

    bool wheelBounded;

    /// <summary>
    /// Cached so that each yield reuses one wait object instead of allocating a new one.
    /// </summary>
    private WaitForSeconds waitForOneSec = new WaitForSeconds(1f);
    private WaitForSeconds waitForHalfSec = new WaitForSeconds(.5f);
    #endregion


    #region MonoBehaviorCallBacks
    private void OnEnable()
    {
        RegisterEvent();
        // The button starts hidden whenever the object is enabled; only the trigger makes it
        // visible.
        connectorBtn.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		
    }

    private void OnDestroy()
    {
        UnRegisterEvent();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("TractorJoint"))
        {
            connectorBtn.gameObject.SetActive(true);
        }
    }
    #endregion

    #region PublicMethods
    public void OnClickConnector()
    {
        connectorBtn.gameObject.SetActive(false);
        // The button is hidden here and the box collider is turned off at the start of the
        // coroutine, so neither another click nor the trigger can start the sequence again.
        StartCoroutine(ConnectTrolly());
    }
    #endregion

    #region RPCMethods
    #endregion

    #region PrivateMethods
    IEnumerator ConnectTrolly()
    {
        GetComponent<BoxCollider>().enabled = false;
        currentPlayer.GetComponent<RCC_CarControllerV3>().canControl = false;
        // With control off and the body kinematic, the car holds still while the screen is faded.
        currentPlayer.GetComponent<Rigidbody>().isKinematic = true;
        blMiniMapItemObj.GetComponent<bl_MiniMapItem>().DestroyItem(true);
        screenFaderObject.FadeOut();
        yield return waitForOneSec;
        Player playerObject = currentPlayer.GetComponent<Player>();

        // connectTheTrolly decides whether this joint swaps the dummy for the player's trolley;
        // the task completes either way.
        if (connectTheTrolly)
        {
            trollyDummy.SetActive(false);
            playerObject.ActiveTrolly();
        }

        yield return waitForOneSec;
        // The task completes while the screen is still faded out and before the car can move
        // again.
        GameManager.Instance.TaskComplete();
        currentPlayer.GetComponent<RCC_CarControllerV3>().canControl = true;
        currentPlayer.GetComponent<Rigidbody>().isKinematic = false;
        screenFaderObject.FadeIn();
    }

    void RegisterEvent()
    {
        connectorBtn.onClick.AddListener(OnClickConnector);
    }

    void UnRegisterEvent()
    {
        connectorBtn.onClick.RemoveListener(OnClickConnector);
    }
    #endregion
}
