/*
 * Parses the gameconfig text resource in Awake into static fields that other scripts read. These
 * hold the mobile flag, ad ids, the ad timer and request cap, several links, and one list of
 * action words for each page element (MENU, INGAME, LEVELCOMPLETE, LEVELFAIL). A coroutine loads
 * the promo texture one frame later, so promoImage is null until then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class LoadXML : MonoBehaviour
{
	public const string MENU_page = "MENU";
	public const string INGAME_page = "INGAME";
	public const string LEVELCOMPLETE_page = "LEVELCOMPLETE";
	public const string LEVELFAIL_page = "LEVELFAIL";
	public const string ACTION_Admob = "ADMOB";
	public const string ACTION_Chart = "CHARTBOOST";
	public const string ACTION_Rate = "RATE";
	public const string ACTION_Promo = "PROMO";

	public static bool ForMobile;
	public static string ADMOB_ID, CHARTBOOST_ID, CHARTBOOST_ID2;
	public static float AdmobTimer;
	public static int AdmobMaxReq;
	public static string moregameLinkNormal, moregamelinkExit, exitGame, imgLinkTo;
	public static List<string> MENUfs, INGAMEfs, LEVELCOMPLETEfs, LEVELFAILfs;
	public static Texture2D promoImage;

	// Reads the game's config (Resources/gameconfig.xml) before any Start runs.
	void Awake()
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(((TextAsset)Resources.Load("gameconfig")).text);
		XmlElement config = doc.DocumentElement;
		// bool.Parse takes True or False in any letter case and throws on anything else.
		ForMobile = bool.Parse(config["ForMobile"].InnerText);
		ADMOB_ID = config["ADMOB_ID"].InnerText;
		CHARTBOOST_ID = config["CHARTBOOST_ID"].InnerText;
		CHARTBOOST_ID2 = config["CHARTBOOST_ID2"].InnerText;
		AdmobTimer = float.Parse(config["AdmobTimer"].InnerText);
		AdmobMaxReq = int.Parse(config["AdmobMaxReq"].InnerText);
		moregameLinkNormal = config["moregameLinkNormal"].InnerText;
		moregamelinkExit = config["moregamelinkExit"].InnerText;
		exitGame = config["exitGame"].InnerText;
		imgLinkTo = config["imgLinkTo"].InnerText;
		MENUfs = actions(config[MENU_page]);
		INGAMEfs = actions(config[INGAME_page]);
		LEVELCOMPLETEfs = actions(config[LEVELCOMPLETE_page]);
		LEVELFAILfs = actions(config[LEVELFAIL_page]);
		// Cleared so that a texture from an earlier load is not seen before the coroutine runs.
		promoImage = null;
		StartCoroutine(loadPromo(config["promoImage"].InnerText));
	}

	List<string> actions(XmlElement page)
	{
		// Commas and spaces both separate, and empty entries are dropped, so "ADMOB, RATE" gives
		// ADMOB and RATE. A missing page element makes page null and throws.
		return new List<string>(page.InnerText.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries));
	}

	// The promo picture is there from the next frame on, as a download would be.
	IEnumerator loadPromo(string picture)
	{
		yield return null;
		promoImage = (Texture2D)Resources.Load(picture);
	}
}
