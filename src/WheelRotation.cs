/*
 * Spins this object every frame about one local axis chosen by wheelRotationType, at a rate set by
 * the linked car controller's speed. The spin direction flips when MobileButton's static reverse
 * flag is set. Spinning on the Z axis also prints a message every frame.
 */
using UnityEngine;

public class WheelRotation : MonoBehaviour
{
    #region PublicVariables

    public WheelRotationType wheelRotationType;

    public bool isWheelRotate;

    /// <summary>
    /// Must be assigned, because each axis method reads its speed every frame.
    /// </summary>
    public RCC_CarControllerV3 rccCarControllerV3;
    #endregion

    #region SerializedFields

    public float smooth = 2.0f;
    #endregion

    #region PrivatedVariables
    #endregion

    #region MonoBehaviorCallBacks
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Each of the three axis values calls its own method, and each method picks its direction
        // from MobileButton.isReverse.
        if (wheelRotationType == WheelRotationType.X)
        {
            MoveOnX_Axis();
        }
        else if (wheelRotationType == WheelRotationType.Y)
        {
            MoveOnY_Axis();
        }
        else if (wheelRotationType == WheelRotationType.Z)
        {
            MoveOnZ_Axis();
        }

    }
    #endregion

    #region PublicMethods

    void MoveOnX_Axis()
    {
        if (MobileButton.isReverse)
        {
            // The rate is speed × 10 degrees per second. For example, speed 30 at 0.02 s per frame
            // turns 6 degrees.
            transform.Rotate(Vector3.left * (rccCarControllerV3.speed * 10) * Time.deltaTime);
        }
        else
        {
            transform.Rotate(Vector3.right * (rccCarControllerV3.speed * 10) * Time.deltaTime);
        }
    }
        
    void MoveOnY_Axis()
    {
        if (MobileButton.isReverse)
        {
            // On the Y axis, reverse turns toward positive and forward toward negative, the
            // opposite of the pairing used for X and Z.
            transform.Rotate(Vector3.up * (rccCarControllerV3.speed * 10) * Time.deltaTime);
        }
        else
        {
            transform.Rotate(Vector3.down * (rccCarControllerV3.speed * 10) * Time.deltaTime);
        }
    }
        
    void MoveOnZ_Axis()
    {
        if (MobileButton.isReverse)
        {
            transform.Rotate(Vector3.back * (rccCarControllerV3.speed * 10) * Time.deltaTime);
            print("Moving Backword");
        }
        else
        {
            transform.Rotate(Vector3.forward * (rccCarControllerV3.speed * 10) * Time.deltaTime);
            print("Moving Forward");
        }
    }
    #endregion

    [System.Serializable]
    public enum WheelRotationType
    {
        X,
        Y,
        Z,
    }
}
