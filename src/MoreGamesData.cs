/*
 * Inspector entry for one game, pairing its button with an Android bundle ID and an App Store ID.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
  public class MoreGamesData
{
    [Header("\t Game Bundle IDs")]
    public string bundleIds;

    [Header("\t App IDs")]
    public string appIDs;

    [Header("\t App IDs")]
    public Button gameButtons;
    
}
