using UnityEngine;

public class InAppLock : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		if (PlayerPrefsBool.GetBool(AppConstants.IS_FIRST_TIME, false) == false)
		{
			//////////////////////////// For Levels Purchase::::::::

			// For levels purchase 
			// taken the first time variable is false at first time if data is not save before.  
			PlayerPrefsBool.GetBool(AppConstants.IS_FIRST_TIME, true);

			// just set it might as to get the value of all classified levels. 
			int valToSetInLockArray = PlayerPrefs.GetInt(AppConstants.LEVEL_COUNTER_TO_UNLOCK, 1);


		}

	}
}
