/*
 * Keeps ad network and analytics identifiers in public static fields, so any script can read them
 * through the class name without an instance.
 */
using UnityEngine;

public class AddIds : MonoBehaviour
{
    //ADMOB
    public static string AdmobBannerId = "YOUR_ADMOB_BANNER_ID";

    public static string AdmobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";

    //UNITY_AD
    public static string UnityAdId = "YOUR_UNITY_ADS_GAME_ID";

    //FACEBOOK
    public static string FBBanner = "YOUR_FB_BANNER_PLACEMENT_ID";
    public static string FBInit = "YOUR_FB_INTERSTITIAL_PLACEMENT_ID";
    public static string FBNative = "YOUR_FB_NATIVE_PLACEMENT_ID";
    public static string FBRV = "YOUR_FB_REWARDED_VIDEO_PLACEMENT_ID";

    //CHARTBOOST
    public const string ChartbostApp = "";
    /// <summary>
    /// Unlike the static strings, the Chartboost fields are const, so their values are fixed at
    /// compile time and cannot be reassigned at runtime.
    /// </summary>
    public const string ChartboostSig = "";

    //Analytics
    public static string propertyID = "YOUR_ANALYTICS_PROPERTY_ID";
}
