using UnityEngine;

public class HideObject : MonoBehaviour {

    //after suppling or collecting 
    [SerializeField]
    [Range(0.0f, 10.0f)]
    private float timeToHide;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnEnable()
    {
        Invoke("HideThisObject", timeToHide);
    }

    void HideThisObject() {
        this.gameObject.SetActive(false);
    }
}
