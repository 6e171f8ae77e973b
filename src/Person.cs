/*
 * While its walk flag is set, each frame this object triggers a walk animation, moves toward a
 * target transform at a set speed and turns to face it. Start caches the Animator and Collider and
 * clears the flag, so other code must set IsWalk after Start to begin movement. The remaining
 * methods switch animations or show and hide the object.
 */
using UnityEngine;

public class Person : MonoBehaviour
{
    #region PublicVariables
    #endregion

    #region SerializedFields
    [SerializeField]
    private Transform targetPosition;

    Vector3 targetDir;
    Vector3 newDir;
    Vector3 getScale;

    [SerializeField]
    bool isWalk;

    [SerializeField]
    float speed;

    [SerializeField]
    float step;
    #endregion

    #region PrivatedVariables
    Animator personAimator;

    Collider personCollider;
    #endregion

    #region MonoBehaviorCallBacks
    private void Awake()
    {
        
    }
    // Use this for initialization
    void Start()
    {
        // INIT clears isWalk, so a value ticked in the inspector does not survive Start.
        INIT();
    }

    // Update is called once per frame
    void Update()
    {
        PersonWalk();
    }
    #endregion

    #region PublicMethods
    private void INIT()
    {
        isWalk = false;
        personAimator = GetComponent<Animator>();
        personCollider = GetComponent<Collider>();
    }

    public bool IsWalk
    {
        get { return isWalk; }
        set { isWalk = value; }
    }

    public void PersonWalkAnim()
    {
        personAimator.SetTrigger("Walk");
    }

    public void PersonIdleAnim()
    {
        personAimator.SetTrigger("Idle");
    }

    public void PersonHide()
    {
        this.gameObject.SetActive(false);
    }

    void PersonWalk()
    {
        if (IsWalk)
        {
            // The Walk trigger is set again on every frame in which the object is walking.
            PersonWalkAnim();

            // One value serves as both the distance moved and the largest turn in radians for this
            // frame. For example, speed 2 at 0.02 s per frame gives 0.04.
            step = speed * Time.deltaTime;

            transform.position = Vector3.MoveTowards(transform.position, targetPosition.position, step);

            targetDir = targetPosition.position - transform.position;
            // The last argument 0 keeps the forward vector's length from changing; only its
            // direction turns.
            newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 0.0f);
            Debug.DrawRay(transform.position, newDir, Color.red);

            transform.rotation = Quaternion.LookRotation(newDir);
        }
    }
 
    public void PersonScaling()
    {
        
    }

    public void PersonEnable()
    {
        this.gameObject.SetActive(true);
    }

    #endregion
}
