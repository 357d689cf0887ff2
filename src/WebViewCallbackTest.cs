/*
 * Reacts to the more-games web view starting a page load by opening a store listing when the URL's
 * text after '=' is longer than 8 characters.
 */
using UnityEngine;
using Kogarasi.WebView;

internal class WebViewCallbackTest : Kogarasi.WebView.IWebViewCallback
{
	public void onLoadStart(string url)
	{
		string[] urlSplit = url.Split ('=');
		// Only the text between the first and second '=' counts.
		if (urlSplit.Length > 1 && urlSplit[1].Length > 8) {
			Application.OpenURL("market://details?id="+urlSplit[1]);
		}
		
	}


	public void onLoadFinish(string url)
	{
		
	}

	public void onLoadFail(string url)
	{
	}

}
