// Stand-ins for the ad and analytics plug-ins (AdMob, Chartboost, Flurry, the analytics component). Each call
// prints; where the service answers with an event that the game handles, it is raised on the next frame.
using System;
using UnityEngine;

public enum AdMobAndroidAd { phone320x50 }

public enum AdMobAdPlacement { BottomRight }

public static class AdMobAndroidManager
{
    public static Action<string> failedToReceiveAdEvent;
    public static Action interstitialDismissingScreenEvent;
}

public static class AdMobAndroid
{
    public static void init(string publisherId) { Debug.Log("AdMob init " + publisherId); }
    public static void requestInterstital(string unitId) { Debug.Log("AdMob requestInterstital " + unitId); }
    public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) { Debug.Log("AdMob createBanner " + type + " " + placement); }
    public static void hideBanner(bool hide) { Debug.Log("AdMob hideBanner " + hide); }

    // Shown, then dismissed by the player.
    public static void displayInterstital()
    {
        Debug.Log("AdMob displayInterstital");
        // The event is raised on the next frame with no ad shown, while a real interstitial stays
        // up until the player closes it. failedToReceiveAdEvent is never raised here.
        Engine.Later(() => { if (AdMobAndroidManager.interstitialDismissingScreenEvent != null) AdMobAndroidManager.interstitialDismissingScreenEvent(); });
    }
}

public static class ChartboostAndroidManager
{
    public static Action<string> didCacheInterstitialEvent;
    public static Action<string> didFinishInterstitialEvent;
}

public static class ChartboostAndroid
{
    public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) { Debug.Log("Chartboost init " + appId + " " + appSignature); }

    public static void cacheInterstitial(string location)
    {
        Debug.Log("Chartboost cacheInterstitial " + location);
        Engine.Later(() => { if (ChartboostAndroidManager.didCacheInterstitialEvent != null) ChartboostAndroidManager.didCacheInterstitialEvent(location); });
    }

    public static void showInterstitial(string location)
    {
        Debug.Log("Chartboost showInterstitial " + location);
        // No ad is shown; the finish event simply follows on the next frame.
        Engine.Later(() => { if (ChartboostAndroidManager.didFinishInterstitialEvent != null) ChartboostAndroidManager.didFinishInterstitialEvent(location); });
    }
}

public static class FlurryAndroid
{
    public static void onStartSession(string apiKey, bool initializeInAppPurchases, bool useTestMode) { Debug.Log("Flurry onStartSession " + apiKey); }
    public static void logEvent(string eventName) { Debug.Log("Flurry logEvent " + eventName); }
}

public class Analytics : MonoBehaviour
{
    public class Hits
    {
        public void sendEventHit(string category, string action, string label, int value) { Debug.Log("Analytics sendEventHit " + category + " " + action); }
    }

    public static Analytics Instance;
    public static Hits gua = new Hits();

    private void Awake() { Instance = this; }
}
