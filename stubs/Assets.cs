// Stand-ins for the outside assets and SDKs the scripts call: the Realistic Car Controller vehicle
// asset and the minimap asset (components with the fields the scripts set; they drive and draw
// nothing), the inspector's Separator heading, the AdMob types that ClientInterfaces.cs names, and
// the ad networks (AdMob, Chartboost, Unity Ads) with GameAnalytics, which only print what they are asked.
using System;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public float speed;
}

public class RCC_Settings
{
    static RCC_Settings instance;
    public static RCC_Settings Instance => instance ??= new RCC_Settings();
    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}

public class RCC_Camera : MonoBehaviour
{
    public RCC_CarControllerV3 playerCar;
}

public class RCC_ProtectCameraFromWallClip : MonoBehaviour { }

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
    public bool iconHidden;
    public void DestroyItem(bool hide) => iconHidden = hide;
}

[AttributeUsage(AttributeTargets.Field)]
public class SeparatorAttribute : Attribute
{
    public SeparatorAttribute(string title) { }
}

/// <summary>The ad networks and analytics: each request is printed; a rewarded video plays to its end when one is available.</summary>
public static class AdNetworks
{
    public static bool hasVideo = Environment.GetEnvironmentVariable("NO_VIDEO") != "1";

    public static void Request(string network, string request) => Console.WriteLine("[" + network + "] " + request);

    public static void ShowRewardedVideo(string network, Action rewarded, Action noVideo)
    {
        Request(network, hasVideo ? "rewarded video watched" : "no rewarded video");
        if (hasVideo) rewarded(); else noVideo();
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdSize { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
