using UnityEngine;

/// <summary>
/// Reads and writes GameSaveData through PlayerPrefs.
/// </summary>
public static class GameDataHelper
{
	static readonly string[] keys = { "Stars", "unlockLevel", "vehicleOne", "vehicleTwo", "vehicleThree" };

	public static void LoadProgress()
	{
		GameSaveData data = GameSaveData.Instance;
		data.Stars = PlayerPrefs.GetInt("Stars", 0);
		data.unlockLevel = PlayerPrefs.GetInt("unlockLevel", 1);
		data.vehicleOne = PlayerPrefs.GetInt("vehicleOne", 0);
		data.vehicleTwo = PlayerPrefs.GetInt("vehicleTwo", 0);
		data.vehicleThree = PlayerPrefs.GetInt("vehicleThree", 0);
	}

	public static void SaveProgress()
	{
		GameSaveData data = GameSaveData.Instance;
		PlayerPrefs.SetInt("Stars", data.Stars);
		PlayerPrefs.SetInt("unlockLevel", data.unlockLevel);
		PlayerPrefs.SetInt("vehicleOne", data.vehicleOne);
		PlayerPrefs.SetInt("vehicleTwo", data.vehicleTwo);
		PlayerPrefs.SetInt("vehicleThree", data.vehicleThree);
		PlayerPrefs.Save();
	}

	public static void DeleteGameProgress()
	{
		foreach (string key in keys)
		{
			PlayerPrefs.DeleteKey(key);
		}
		PlayerPrefs.Save();
		LoadProgress();
	}
}
