/*
 * Holds app-wide ad, analytics, social and rating behaviour in one object that persists across
 * scenes, plus static flags shared with other screens. Awake keeps the screen on, marks the object
 * to survive scene loads and stores it in mee. Start then, on mobile, sets up Facebook, AdMob,
 * Chartboost and the rate prompt, seeds default PlayerPrefs values and loads the menu scene.
 * Screens call runActions with a page name; it runs that page's action list from LoadXML in order
 * and logs the page to Flurry and Analytics. Static once-flags keep the store links and Facebook
 * posting from firing repeatedly.
 */
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
    /// <summary>
    /// Starting at -60 lets the first interstitial pass the timer check early. With an AdmobTimer
    /// of 30, any Time.time already exceeds -60 + 30.
    /// </summary>
    public static float adShownAt = -60f;
    
    public static bool isLoggedinOnFacebook;
    
    public static bool haspublishpermissions;
    
    /// <summary>
    /// Set in Awake to this persistent instance, so callers can reach instance methods such as
    /// runActions without holding a reference.
    /// </summary>
    public static gameConfigs mee;
    
    private static AndroidJavaObject pushwoosh;
    
    public static bool rateClickedOnce;
    
    public static bool promoteClickOnce;
    
    private static bool mgClickedOnce;
    
    private static bool FbClickedOnce;
    
    private static bool buyProClickedOnce;
    
    private static bool gamePromoClickedOnce;
    
    private static bool gamePromoClickedOnce2;
    
    public static string APP_ID = "com.calvivia.zombieassassin3d";
    
    /// <summary>
    /// Cleared when an interstitial is dismissed and set back to true by Update 10 s later.
    /// </summary>
    public static bool AdMobReqDone = true;
    
    /// <summary>
    /// Counts interstitial attempts for the session. Once it exceeds LoadXML.AdmobMaxReq, further
    /// attempts are sent to Chartboost instead of AdMob.
    /// </summary>
    public static int adMobsCount;
    
    public static bool sharedSuccess;
    
    public static float delaytoAdMobReq;
    
    public static bool rated;
    
    /// <summary>
    /// Set by the Escape key in forRateCheck and cleared by either rate-prompt button.
    /// </summary>
    public static bool backClicked;
    
    /// <summary>
    /// Loop state for loadActions is kept in fields. runActions has a parameter of the same name
    /// that hides this field inside that method.
    /// </summary>
    private string actionn = string.Empty;

    private int k;
    
    private void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The object must outlive the scene change at the end of Start, because the ad and rate
        // handlers and the Escape check in Update belong to this instance.
        DontDestroyOnLoad(gameObject);
        gameConfigs.mee = this;
    }
    
    private void Start()
    {
        // Native plugins are set up only when LoadXML.ForMobile is true. runActions checks the
        // same flag and does nothing otherwise.
        if (LoadXML.ForMobile)
        {
            FacebookAndroid.init(true);
            AdMobAndroid.init(LoadXML.ADMOB_ID);
            AdMobAndroid.requestInterstital(LoadXML.ADMOB_ID);
            AdMobAndroidManager.failedToReceiveAdEvent += new Action<string>(this.failedToReceiveAdEvent);
            AdMobAndroidManager.interstitialDismissingScreenEvent += new Action(this.interstitialDismissingScreenEvent);
            ChartboostAndroid.init(LoadXML.CHARTBOOST_ID, LoadXML.CHARTBOOST_ID2, true);
            // Caches the Chartboost interstitial under the same location name that showAdMobAd and
            // loadActions later pass to showInterstitial.
            ChartboostAndroid.cacheInterstitial("splash-screen");
            ChartboostAndroidManager.didCacheInterstitialEvent += new Action<string>(this.didCacheInterstitialEvent);
            ChartboostAndroidManager.didFinishInterstitialEvent += new Action<string>(this.didFinishInterstitialEvent);
            RateMeListener.OnRateClickedEvent += new Action(this.OnRateClicked);
            RateMeListener.OnRemindMeClickedEvent += new Action(this.OnRemindMeClicked);
            // TimeSpan(0, 0, 0, 1) is 0 days, 0 hours, 0 minutes and 1 second, so the remind-me
            // delay is one second.
            RateMe.setRemindMeDelay(new TimeSpan(0, 0, 0, 1));
        }
        // Defaults are written only when a key is missing, so saved purchases and progress
        // survive. The unlocked level count starts at 1.
        if (!PlayerPrefs.HasKey(GameEnums.NoAdsDone))
        {
            PlayerPrefs.SetString(GameEnums.NoAdsDone, "false");
        }
        if (!PlayerPrefs.HasKey(GameEnums.TotalUnlockedLevs))
        {
            PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 1);
        }
        if (!PlayerPrefs.HasKey("newgamename"))
        {
            PlayerPrefs.SetString("newgamename", "somegame");
        }
        if (!PlayerPrefs.HasKey("oldgames"))
        {
            PlayerPrefs.SetString("oldgames", "alloldgames");
        }
        if (LoadXML.ForMobile)
        {
            // The banner is created once and kept hidden; runActions and the store screen hide it
            // again on entry.
            AdMobAndroid.createBanner(AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomRight);
            AdMobAndroid.hideBanner(true);
            FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY", true, true);
        }
        // The menu loads last, so every default above is in place before any screen reads it.
        Application.LoadLevel("MenuPage");
    }
    
    private void didCacheInterstitialEvent(string location)
    {
        Debug.Log("didCacheInterstitialEvent: " + location);
    }
    
    private void didFinishInterstitialEvent(string param)
    {
        Debug.Log("didFinishInterstitialEvent: " + param);
    }
    
    /// <summary>
    /// Clears every once-flag except promoteClickOnce, which stays set for as long as the static
    /// fields live once promoUs has run.
    /// </summary>
    public static void resetAll()
    {
        gameConfigs.rateClickedOnce = false;
        gameConfigs.mgClickedOnce = false;
        gameConfigs.FbClickedOnce = false;
        gameConfigs.buyProClickedOnce = false;
        gameConfigs.gamePromoClickedOnce = false;
        gameConfigs.gamePromoClickedOnce2 = false;
    }
    
    public static void postOnFacebook()
    {
        if (!gameConfigs.FbClickedOnce)
        {
            gameConfigs.FbClickedOnce = true;
            gameConfigs.facebookfunctionforpost();
        }
    }
    
    /// <summary>
    /// Acts as a small chain that is re-entered from callbacks. With no session, it logs in for
    /// read permission and waits for sessionOpenedEvent. With a session but no publish_actions, it
    /// requests that permission and waits for reauthorizationSucceededEvent, which calls this
    /// method again. With both, it posts the message and listens for the share result.
    /// </summary>
    public static void facebookfunctionforpost()
    {
        gameConfigs.isLoggedinOnFacebook = FacebookAndroid.isSessionValid();
        haspublishpermissions = FacebookAndroid.getSessionPermissions().Contains("publish_actions");
        if (!gameConfigs.isLoggedinOnFacebook)
        {
            FacebookAndroid.loginWithReadPermissions(new string[]
            {
                "email"
            });
            FacebookManager.sessionOpenedEvent += new Action(gameConfigs.sessionOpenedEvent);
        }
        else if (gameConfigs.haspublishpermissions)
        {
            Facebook.instance.postMessageWithLinkAndLinkToImage("Take your sniper shot and gun down the Zombies! ", "https://play.google.com/store/apps/details?id=com.calvivia.zombieassassin3d", "Zombie Assassin 3D", "http://promo.example/mg/zombieassassin3d/main.png", string.Empty, new Action<string, object>(gameConfigs.completionHandler));
            FacebookManager.shareDialogSucceededEvent += new Action<Dictionary<string, object>>(gameConfigs.shareDialogSucceededEvent);
            FacebookManager.shareDialogFailedEvent += new Action<P31Error>(gameConfigs.shareDialogFailedEvent);
        }
        else
        {
            FacebookAndroid.reauthorizeWithPublishPermissions(new string[]
            {
                "publish_actions"
            }, FacebookSessionDefaultAudience.Everyone);
            FacebookManager.reauthorizationSucceededEvent += new Action(gameConfigs.reauthorizationSucceededEvent);
        }
    }
    
    /// <summary>
    /// Unsubscribes itself first, so a later session opening does not restart the chain. It then
    /// requests publish permission and continues in reauthorizationSucceededEvent.
    /// </summary>
    public static void sessionOpenedEvent()
    {
        FacebookManager.sessionOpenedEvent -= new Action(gameConfigs.sessionOpenedEvent);
        FacebookAndroid.reauthorizeWithPublishPermissions(new string[]
        {
            "publish_actions"
        }, FacebookSessionDefaultAudience.Everyone);
        FacebookManager.reauthorizationSucceededEvent += new Action(gameConfigs.reauthorizationSucceededEvent);
    }
    
    /// <summary>
    /// Detaches before re-entering facebookfunctionforpost, which now finds publish permission and
    /// posts.
    /// </summary>
    public static void reauthorizationSucceededEvent()
    {
        FacebookManager.reauthorizationSucceededEvent -= new Action(gameConfigs.reauthorizationSucceededEvent);
        gameConfigs.facebookfunctionforpost();
    }
    
    /// <summary>
    /// Each share handler removes itself, so one post produces one result; success is exposed
    /// through sharedSuccess.
    /// </summary>
    public static void shareDialogSucceededEvent(Dictionary<string, object> dict)
    {
        FacebookManager.shareDialogSucceededEvent -= new Action<Dictionary<string, object>>(gameConfigs.shareDialogSucceededEvent);
        Debug.Log("shareDialogSucceededEvent");
        Utils.logObject(dict);
        gameConfigs.sharedSuccess = true;
    }
    
    public static void shareDialogFailedEvent(P31Error error)
    {
        FacebookManager.shareDialogFailedEvent -= new Action<P31Error>(gameConfigs.shareDialogFailedEvent);
        Debug.Log("shareDialogFailedEvent");
    }
    
    /// <summary>
    /// A non-null error string is logged as an error; otherwise the result object is dumped to the
    /// log.
    /// </summary>
    public static void completionHandler(string error, object result)
    {
        if (error != null)
        {
            Debug.LogError(error);
        }
        else
        {
            Utils.logObject(result);
        }
    }
    
    public static void moreGames()
    {
        if (!gameConfigs.mgClickedOnce)
        {
            WebViewTest.mee.showMoreGames();
        }
    }
    
    /// <summary>
    /// Opens the app's store page through the market scheme at most once until resetAll clears the
    /// flag.
    /// </summary>
    public static void rateUs()
    {
        if (!gameConfigs.rateClickedOnce)
        {
            Application.OpenURL("market://details?id=com.calvivia.zombieassassin3d");
            gameConfigs.rateClickedOnce = true;
        }
    }
    
    public static void buyPro()
    {
        if (!gameConfigs.buyProClickedOnce)
        {
            Application.OpenURL("market://details?id=com.calvivia.zombieassassin3d");
            gameConfigs.buyProClickedOnce = true;
        }
    }
    
    /// <summary>
    /// Opens whatever link LoadXML.imgLinkTo holds. resetAll does not clear this flag.
    /// </summary>
    public static void promoUs()
    {
        if (!gameConfigs.promoteClickOnce)
        {
            Application.OpenURL(LoadXML.imgLinkTo);
            gameConfigs.promoteClickOnce = true;
        }
    }
    
    private void failedToReceiveAdEvent(string error)
    {
    }
    
    /// <summary>
    /// After an interstitial closes, the next one is requested at once. delaytoAdMobReq records the
    /// time so Update can set AdMobReqDone again 10 s later.
    /// </summary>
    private void interstitialDismissingScreenEvent()
    {
        gameConfigs.delaytoAdMobReq = Time.time;
        gameConfigs.AdMobReqDone = false;
        AdMobAndroid.requestInterstital(LoadXML.ADMOB_ID);
        Debug.Log("interstitialDismissingScreenEvent");
    }
    
    /// <summary>
    /// Shows an ad only when AdmobTimer seconds have passed since the last AdMob display and no-ads
    /// was not bought. With an AdmobMaxReq of 3, counts 0 to 3 show AdMob and restart the timer;
    /// count 4 goes to Chartboost without restarting it. The count grows on both paths.
    /// </summary>
    private void showAdMobAd()
    {
        if (Time.time > gameConfigs.adShownAt + LoadXML.AdmobTimer && PlayerPrefs.GetString(GameEnums.NoAdsDone) != "true")
        {
            if (gameConfigs.adMobsCount > LoadXML.AdmobMaxReq)
            {
                ChartboostAndroid.showInterstitial("splash-screen");
            }
            else
            {
                gameConfigs.adShownAt = Time.time;
                AdMobAndroid.displayInterstital();
            }
            gameConfigs.adMobsCount++;
            print("adMobsCount" + gameConfigs.adMobsCount);
        }
    }
    
    /// <summary>
    /// Escape is the Android back key. It closes the more-games view when that is showing,
    /// otherwise it shows the exit page. Either way it records backClicked for the rate callbacks.
    /// </summary>
    private void forRateCheck()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("unity Clicked...onEscp");
            gameConfigs.backClicked = true;
            if (WebViewTest.ismoreGamesShowing)
            {
                Debug.Log("unity Hidinggg clicked hideWebView");
                WebViewTest.mee.hideWebView();
            }
            else
            {
                WebViewTest.mee.showExitPage();
            }
        }
    }
    
    public void OnRateClicked()
    {
        gameConfigs.backClicked = false;
        Debug.Log("RateMePluginExample - Rate button clicked");
    }
    
    public void OnRemindMeClicked()
    {
        Debug.Log("Rate RemindMe button clicked backClicked" + gameConfigs.backClicked);
        gameConfigs.backClicked = false;
    }
    
    private void OnDisable()
    {
        gameConfigs.resetAll();
    }
    
    private void Update()
    {
        this.forRateCheck();
        // Ten seconds after a dismissal, the request is treated as done.
        if (Time.time > gameConfigs.delaytoAdMobReq + 10f && !gameConfigs.AdMobReqDone)
        {
            gameConfigs.AdMobReqDone = true;
        }
    }
    
    /// <summary>
    /// Hides the banner, then for each of the four known pages runs that page's configured actions
    /// and logs a page event. For example, runActions(LoadXML.INGAME_page, 3) runs INGAMEfs and
    /// logs "InGame 3". Any other name is only logged as an action event. Names must match the
    /// LoadXML strings exactly.
    /// </summary>
    public void runActions(string actionn, int levelNo)
    {
        if (!LoadXML.ForMobile)
        {
            print("runActions..You Don't Have Mobile..?");
            return;
        }
        print("Unittyy Running ADActions" + actionn);
        AdMobAndroid.hideBanner(true);
        if (actionn == LoadXML.MENU_page)
        {
            this.loadActions(LoadXML.MENUfs);
            FlurryAndroid.logEvent("Menu");
            // The Analytics event is sent only when an Analytics instance exists.
            if (Analytics.Instance)
            {
                Analytics.gua.sendEventHit("pages", "Menu", null, -1);
            }
        }
        else if (actionn == LoadXML.INGAME_page)
        {
            this.loadActions(LoadXML.INGAMEfs);
            FlurryAndroid.logEvent("InGame " + levelNo);
            if (Analytics.Instance)
            {
                Analytics.gua.sendEventHit("pages", "InGame " + levelNo, null, -1);
            }
        }
        else if (actionn == LoadXML.LEVELCOMPLETE_page)
        {
            this.loadActions(LoadXML.LEVELCOMPLETEfs);
            FlurryAndroid.logEvent("LevelComplete " + levelNo);
            if (Analytics.Instance)
            {
                Analytics.gua.sendEventHit("pages", "LevelComplete " + levelNo, null, -1);
            }
        }
        else if (actionn == LoadXML.LEVELFAIL_page)
        {
            this.loadActions(LoadXML.LEVELFAILfs);
            FlurryAndroid.logEvent("LevelFail " + levelNo);
            if (Analytics.Instance)
            {
                Analytics.gua.sendEventHit("pages", "LevelFail " + levelNo, null, -1);
            }
        }
        else
        {
            FlurryAndroid.logEvent("Action_" + actionn + "_" + levelNo);
            if (Analytics.Instance)
            {
                Analytics.gua.sendEventHit("Action ", actionn, null, -1);
            }
        }
    }
    
    /// <summary>
    /// Runs the actions in list order and skips unknown names. A repeated name runs again: the
    /// AdMob action listed twice calls showAdMobAd twice, and with a positive AdmobTimer the second
    /// call is blocked by the timer the first one just restarted.
    /// </summary>
    private void loadActions(List<string> allActions)
    {
        for (this.k = 0; this.k < allActions.Count; this.k++)
        {
            this.actionn = allActions[this.k];
            Debug.Log("unity Run Action****************" + this.actionn);
            if (this.actionn == LoadXML.ACTION_Admob)
            {
                this.showAdMobAd();
            }
            else if (this.actionn == LoadXML.ACTION_Chart)
            {
                // Chartboost is shown here only after the menu has been shown more than twice, and
                // never once no-ads is bought.
                if (MenuPage.showedtimes > 2 && PlayerPrefs.GetString(GameEnums.NoAdsDone) != "true")
                {
                    ChartboostAndroid.showInterstitial("splash-screen");
                }
            }
            else if (this.actionn == LoadXML.ACTION_Rate)
            {
                RateMe.askToRate(gameConfigs.APP_ID, "Congratulationsss..", "Please Rate Zombie Assassin 3D", "Rate", null, "Cancle");
            }
            else if (this.actionn == LoadXML.ACTION_Promo)
            {
                print("can load Promo Img");
                // The PromoSet prefab must sit in a Resources folder, since Resources.Load returns
                // null when nothing matches the name.
                UnityEngine.Object.Instantiate(Resources.Load("PromoSet"));
            }
        }
    }
}
