/*
 * Opens a store page when one of the configured game buttons is clicked: Start attaches one
 * listener per entry, and SetEventValue builds the link from that entry. On Android or iPhone the
 * running platform picks the store; elsewhere the selectAndroid flag, then selectIphone, decides,
 * and with neither set a click does nothing.
 */
using System;
using UnityEngine;

public class MoreGames : MonoBehaviour {
   
   [SerializeField]
    bool selectAndroid;

    [SerializeField]
    bool selectIphone;

    [SerializeField]
    MoreGamesData [] moreGamesdataObject;

    const string androidUrl = "https://play.google.com/store/apps/details?id=";
    const string iosUrl = "https://itunes.apple.com/app/id";

    void Start(){
        registerEvents();
    }

    void Update(){
             
    }

    void registerEvents()
    {
        for (int i = 0; i < moreGamesdataObject.Length; i++)
        {
            // Copied on each pass so every listener keeps its own value; it is one-based, so
            // SetEventValue subtracts 1, and the second button opens element 1.
            int index = i + 1;
            moreGamesdataObject[i].gameButtons.onClick.AddListener(
                ()=>{
                   SetEventValue(index); 
                }
            );
        }
    }
    void SetEventValue(int currentGame)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL(androidUrl + moreGamesdataObject[currentGame-1].bundleIds.Trim());
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(iosUrl + moreGamesdataObject[currentGame-1].appIDs.Trim());
        }
        else if (selectAndroid)
        {
            print("currentGame = " + currentGame);
            Application.OpenURL(androidUrl + moreGamesdataObject[currentGame-1].bundleIds.Trim());
        }
        else if (selectIphone)
        {
            Application.OpenURL(iosUrl + moreGamesdataObject[currentGame-1].appIDs.Trim());
        }

    }
 
}
