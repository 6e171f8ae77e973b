using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    public static bool enviornmentCreated = false;
	// Use this for initialization
    void Awake()
    {
        if (!enviornmentCreated)
        {
            enviornmentCreated = true;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
