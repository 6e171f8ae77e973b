/*
 * Button handlers record the driving direction in a static flag: gas clears it and brake sets it.
 * WheelRotation reads the flag to choose which way to spin.
 */
using UnityEngine;

public class MobileButton : MonoBehaviour 
{
    #region PublicVariables
    #endregion

    #region SerializedFields
    #endregion

    #region PrivatedVariables
    #endregion

    #region MonoBehaviorCallBacks
    // Use this for initialization
    void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
		
	}
    #endregion

    #region PublicMethods
    public void ClickOnGasButton()
    {
        isReverse = false;
    }

    public void ClickOnBrakeButton()
    {
        isReverse = true;
    }

    /// <summary>
    /// Static, so every MobileButton shares one value and readers need no instance; it starts as
    /// false, which means forward.
    /// </summary>
    public static bool isReverse = false;

    #endregion

	#region RPCMethods
	#endregion
	
	#region PrivateMethods
	#endregion

}
