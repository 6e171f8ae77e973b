using UnityEngine;

public class AppConstants : MonoBehaviour {


	public const string IS_FIRST_TIME = "isfirsttime";

	public const string REMOVE_ADS_KEY = "removeads";

	public const string LEVEL_COUNTER_TO_UNLOCK = "levelcountertounlock";


	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	}
}
