// Stand-ins for the plug-ins the scripts call: the Google Play Games sign-in plug-in (its
// namespaces only; nothing of it is called), Google Analytics, the ad caller AddsCalling and the
// car-controller package (RCC). They print what was asked for; no service is reached, no ad is
// shown and nothing is granted.
using UnityEngine;

namespace GooglePlayGames { }

namespace GooglePlayGames.BasicApi { }

public class GoogleAnalytics
{
    public static GoogleAnalytics instance = new GoogleAnalytics();

    public void LogScreen(string title) => Debug.Log("LogScreen " + title);
}

public static class AddsCalling
{
    public static void Show_Ads() => Debug.Log("Show_Ads");

    // No ad is shown here, so none is watched to its end; only a test sets this.
    public static bool watched;

    // Calls onRewarded only for an ad watched to its end.
    public static void Show_Rewarded_Ads(System.Action onRewarded = null)
    {
        Debug.Log("Show_Rewarded_Ads");
        if (watched) onRewarded?.Invoke();
    }

    public static void Show_Rating() => Debug.Log("Show_Rating");
}

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}

public class RCC_MobileButtons : MonoBehaviour
{
    public int controller;

    public void ChangeController(int index) => controller = index;
}
