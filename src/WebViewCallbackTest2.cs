/*
 * Handles page loads in the exit web view. The text after the first '=' in the URL acts as a
 * button code: "yes" opens any configured exit link and quits, "no" hides the view, and "rateit"
 * hides it and opens this game's store page. Any other value longer than 8 characters is opened as
 * a store id.
 */
using UnityEngine;
using Kogarasi.WebView;

internal class WebViewCallbackTest2 : Kogarasi.WebView.IWebViewCallback
{
	public void onLoadStart(string url)
	{
		string buttonClick=string.Empty;
		string[] urlSplit = url.Split ('=');
		if (urlSplit.Length>1) {
			buttonClick=urlSplit[1];
		}

		if (buttonClick=="yes") {

			if (LoadXML.exitGame.Length>1)
			{
				Application.OpenURL(LoadXML.exitGame);
			}

			WebViewTest.mee.quitGame();
				
		} else if(buttonClick=="no"){

			
			WebViewTest.mee.webview2.SetVisibility(false);
			WebViewTest.ismoreGamesShowing=false;
			
		} else if(buttonClick=="rateit"){
			WebViewTest.mee.webview2.SetVisibility(false);
			WebViewTest.ismoreGamesShowing=false;
			Application.OpenURL("market://details?id="+gameConfigs.APP_ID);
		}
		 else if (buttonClick.Length>8) {
			Application.OpenURL("market://details?id="+buttonClick);
			
		}
	}
	
	
	public void onLoadFinish(string url)
	{
		
	}
	
	public void onLoadFail(string url)
	{
	}
	
}
