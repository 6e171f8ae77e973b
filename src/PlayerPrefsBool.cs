// PlayerPrefs is quick and easy to use, but PlayerPrefs can store
// int, float and string. This class is an easy-to-use adaptation of PlayerPrefs to
// store and retrieve booleans.
public class PlayerPrefsBool {

    /// <summary>
    /// Sets the value of the preference identified by name.
    /// </summary>
    /// <param name="name">Preference name.</param>
    /// <param name="booleanValue">Preference value.</param>
    public static void SetBool(string name, bool booleanValue)
    {
        UnityEngine.PlayerPrefs.SetInt(name, 
                            booleanValue ? 1 : 0);
    }

	// Returns true if value is 1.
    /// <summary>
    /// Returns the value corresponding to name in the preference file if it exists.
    /// </summary>
    /// <returns>Returns true if value is 1.</returns>
    public static bool GetBool(string name)
    {
        return UnityEngine.PlayerPrefs.GetInt(name) == 1 ?
                            true :
                            false;
    }

    /// <summary>
    /// Returns the value corresponding to name in the preference file if it exists.
    /// </summary>
    /// <returns>Returns defaultValue if no value is found.</returns> 
	public static bool GetBool(string name, bool defualtValue)
    {
        if (UnityEngine.PlayerPrefs.HasKey(name))
        {
            return GetBool(name);
        }

        return defualtValue;
    }

}
