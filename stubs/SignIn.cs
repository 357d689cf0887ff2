// Stand-ins for the sign-in and rate plug-ins (Facebook, Play Games, the rate dialog) and their shared helpers.
// They stay signed out and print each call; only a test's own call may sign in or grant permissions.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class P31Error { }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            if (obj is IEnumerable && !(obj is string))
                foreach (object o in (IEnumerable)obj) Debug.Log(o);
            else Debug.Log(obj);
        }
    }
}

public enum FacebookSessionDefaultAudience { Everyone }

public static class FacebookManager
{
    public static Action sessionOpenedEvent;
    public static Action reauthorizationSucceededEvent;
    public static Action<Dictionary<string, object>> shareDialogSucceededEvent;
    public static Action<Prime31.P31Error> shareDialogFailedEvent;
}

public static class FacebookAndroid
{
    internal static bool session;
    internal static List<string> permissions = new List<string>();

    public static void init(bool printDebug) { Debug.Log("Facebook init"); }
    public static bool isSessionValid() { return session; }
    public static List<string> getSessionPermissions() { return new List<string>(permissions); }
    /// <summary>
    /// No login happens: sessionOpenedEvent is never raised and isSessionValid stays false, where
    /// the real plug-in opens a login dialog.
    /// </summary>
    public static void loginWithReadPermissions(string[] perms) { Debug.Log("Facebook loginWithReadPermissions " + string.Join(", ", perms)); }
    public static void reauthorizeWithPublishPermissions(string[] perms, FacebookSessionDefaultAudience audience) { Debug.Log("Facebook reauthorizeWithPublishPermissions " + string.Join(", ", perms)); }
}

public class Facebook
{
    public static Facebook instance = new Facebook();

    public void postMessageWithLinkAndLinkToImage(string message, string link, string linkName, string linkToImage, string caption, Action<string, object> completionHandler)
    {
        // Nothing is posted, and completionHandler is never called.
        Debug.Log("Facebook post " + message + " " + link);
    }
}

public enum GPGLeaderboardTimeScope { AllTime }

public static class PlayGameServices
{
    internal static bool signedIn;

    public static bool isSignedIn() { return signedIn; }
    public static void authenticate() { Debug.Log("PlayGameServices authenticate"); }
    public static void showAchievements() { Debug.Log("PlayGameServices showAchievements"); }
    public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope scope) { Debug.Log("PlayGameServices showLeaderboard " + leaderboardId + " " + scope); }
}

public static class RateMeListener
{
    public static Action OnRateClickedEvent;
    public static Action OnRemindMeClickedEvent;
}

public static class RateMe
{
    public static void setRemindMeDelay(TimeSpan delay) { Debug.Log("RateMe setRemindMeDelay " + delay); }
    /// <summary>
    /// No dialog appears, so neither RateMeListener event is ever raised.
    /// </summary>
    public static void askToRate(string appId, string title, string message, string rateText, string remindText, string cancelText) { Debug.Log("RateMe askToRate " + appId + " " + message); }
}
