/*
 * Sets up two web views on this object at start, each loaded hidden with its own callback: one for
 * the more-games page and one for the exit page. The show methods make a view visible and
 * re-attach its callback. The static flag records whether either view is on screen.
 */
using UnityEngine;
using Kogarasi.WebView;



public class WebViewTest : MonoBehaviour {
	/// <summary>
	/// Assigned in Start; the exit callback reaches webview2 and quitGame through it, so it depends
	/// on Start having run.
	/// </summary>
	public static WebViewTest mee=null;
	private WebViewCallbackTest m_callback;
	private WebViewCallbackTest2 m_callback2;
	public WebViewBehavior webview;
	public WebViewBehavior2 webview2;
	public static bool ismoreGamesShowing;

	public void  Start(){
		mee=this;
		if (LoadXML.ForMobile) {
			m_callback = new WebViewCallbackTest ();
			m_callback2 = new WebViewCallbackTest2 ();
			webview = GetComponent<WebViewBehavior> ();
			if (webview != null) {
				webview.LoadURL (	LoadXML.moregameLinkNormal);
				webview.SetVisibility (false);
				webview.setCallback (m_callback);
			}

			webview2 = GetComponent<WebViewBehavior2> ();
			if (webview2 != null) {
				webview2.LoadURL (LoadXML.moregamelinkExit);
				
				webview2.SetVisibility(false);
				
				webview2.setCallback(m_callback2);
			}
		}
	}

	public void showMoreGames(){

		if (webview != null) {
			webview.SetVisibility(true);
			webview.setCallback(m_callback);
			ismoreGamesShowing=true;
		}

	}

	public void hideWebView(){
		ismoreGamesShowing = false;
		webview.SetVisibility (false);
		webview2.SetVisibility(false); 
		ismoreGamesShowing = false;

	}
	public void showExitPage(){
		if (webview2 != null) {
				webview2.SetVisibility(true); 

			webview2.setCallback(m_callback2);
			ismoreGamesShowing=true;
		}
	}

	public void quitGame(){
		Application.Quit ();

	}
}
