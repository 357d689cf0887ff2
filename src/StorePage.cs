/*
 * Builds the store screen and handles taps on it. Start looks up each named scene object's
 * GUITexture, sizes it from Screen.width, and uses iTween to fade and scale the backgrounds and
 * then slide every control to its viewport position with staggered delays. Each frame, Update
 * passes a fresh left-button press to MovingControls, which hit-tests the press against the
 * controls' screen rects. Back or home loads MenuPage, and the more-games button calls
 * gameConfigs.moreGames. The GUITexture fields are only assigned in Start, so they must be found
 * before Update runs.
 */
using UnityEngine;

public class StorePage : MonoBehaviour {
	
	private GUITexture backBtn;
	
	private GUITexture homeBtn;
	
	private GUITexture lUnlockBtn;
	
	private GUITexture lUnlockBuyBtn;
	
	private GUITexture moregameBtn;
	
	private GUITexture NAdsBtn;
	
	private GUITexture NAdsBuyBtn;
	
	private GUITexture soundBtn;
	
	private GUITexture storeBg;
	
	private GUITexture title;
	
	private GUITexture boardBg;
	
	/// <summary>
	/// Tween targets as fractions of the screen; only the x and y of each vector are passed to
	/// iTween.MoveTo.
	/// </summary>
	private Vector3 _menuPos = new Vector3(0.0F,0.0F,1.0F);
	private Vector3 _titlePos = new Vector3(0.37F,0.8F,1.0F);
	private Vector3 _noAdsPos = new Vector3(0.27F,0.22F,6.0F);
	private Vector3 _uLockPos = new Vector3(0.495F,0.22F,6.0F);
	private Vector3 _noAdsBuyPos = new Vector3(0.3F,0.16F,7.0F);
	private Vector3 _uLockBuyPos = new Vector3(0.522F,0.16F,7.0F);
	
	private Vector3 _homePos = new Vector3(0.75F,0.78F,4.0F);
	private Vector3 _soundPos = new Vector3(0.65F,0.78F,4.0F);
	private Vector3 _morePos = new Vector3(0.86F, 0.78F,4.0F);
	private Vector3 _backPos = new Vector3(0, 0.82F,4.0F);
	
	// Use this for initialization
	void Start () {
		
		// Each lookup needs a scene object with exactly this name and a GUITexture. Sizes come
		// from Screen.width alone, so the proportions hold at any screen height.
		storeBg = GameObject.Find("StoreBg").guiTexture;
		
		storeBg.pixelInset = new Rect(0,0, Screen.width,Screen.height);
		
		title = GameObject.Find("Title").guiTexture;
		
		// Screen.width/9 is integer division while /3.5f is float, so at 960 pixels wide the title
		// is 274.3 by 106.
		title.pixelInset = new Rect(0,0, Screen.width/3.5f, Screen.width/9);
		
		backBtn = GameObject.Find("BackBtn").guiTexture;
		
		backBtn.pixelInset = new Rect(0,0, Screen.width/6, Screen.width/11);
		
		homeBtn = GameObject.Find("HomeBtn").guiTexture;
		
		homeBtn.pixelInset = new Rect(0,0, Screen.width/9.5f, Screen.width/10);
		
		lUnlockBtn = GameObject.Find("LUnlockBtn").guiTexture;
		
		lUnlockBtn.pixelInset = new Rect(0,0, Screen.width/4.5f, Screen.width/3.2f);
		
		lUnlockBuyBtn = GameObject.Find("LUnlockBuyBtn").guiTexture;
		
		lUnlockBuyBtn.pixelInset = new Rect(0,0, Screen.width/6, Screen.width/14);
		
		moregameBtn = GameObject.Find("MoreGameBtn").guiTexture;
		
		moregameBtn.pixelInset = new Rect(0,0, Screen.width/10, Screen.width/10);
		
		NAdsBtn = GameObject.Find("NoAdsBtn").guiTexture;
		
		NAdsBtn.pixelInset = new Rect(0,0, Screen.width/4.5f, Screen.width/3.2f);
		
		NAdsBuyBtn = GameObject.Find("NoAdsBuyBtn").guiTexture;
		
		NAdsBuyBtn.pixelInset = new Rect(0,0, Screen.width/6, Screen.width/14);
		
		soundBtn = GameObject.Find("SoundBtn").guiTexture;
		
		soundBtn.pixelInset = new Rect(0,0, Screen.width/10, Screen.width/10);
		
		boardBg = GameObject.Find("BoardBg").guiTexture;
		
		boardBg.pixelInset = new Rect(0,0, Screen.width/2, Screen.width/3);
		
		// Scaling the transform to zero leaves pixelInset as the drawn size, so the background
		// settles at full screen while fading in over 0.8 s after a 0.1 s delay.
		iTween.FadeTo(storeBg.gameObject, iTween.Hash("alpha", 1,"time", 0.8f,"delay", 0.1,"easetype", "easeOutQuint"));
		iTween.ScaleTo(storeBg.gameObject, iTween.Hash("x", 0,"y", 0,"time", 0.8f,"delay", 0.1,"easetype", "easeOutQuint"));
		
		
		iTween.FadeTo(boardBg.gameObject, iTween.Hash("alpha", 1,"time", 0.8f,"delay", 0.1,"easetype", "easeOutQuint"));
		iTween.ScaleTo(boardBg.gameObject, iTween.Hash("x", 0,"y", 0,"time", 0.8f,"delay", 0.1,"easetype", "easeOutQuint"));
		
		
		// The offer panels move at 0.8 s, near the end of the 0.9 s background fade. The title
		// comes in at 0.5 s, and the top-row buttons follow at 0.9, 1, 1.1 and 1.2 s.
		iTween.MoveTo(NAdsBtn.gameObject, iTween.Hash("x",_noAdsPos.x, "y", _noAdsPos.y, "time", 0.4, "delay", 0.8, "easetype", "easeOutQuint"));
		iTween.MoveTo(lUnlockBtn.gameObject, iTween.Hash("x", _uLockPos.x, "y", _uLockPos.y, "time", 0.4, "delay", 0.8, "easetype", "easeOutQuint"));
		
		iTween.MoveTo(NAdsBuyBtn.gameObject, iTween.Hash("x", _noAdsBuyPos.x, "y", _noAdsBuyPos.y, "time", 0.4, "delay", 0.8, "easetype", "easeOutQuint"));
		iTween.MoveTo(lUnlockBuyBtn.gameObject, iTween.Hash("x", _uLockBuyPos.x, "y", _uLockBuyPos.y, "time", 0.4, "delay", 0.8, "easetype", "easeOutQuint"));
		
		iTween.MoveTo(title.gameObject, iTween.Hash("x", _titlePos.x, "y", _titlePos.y, "time", 0.4, "delay", 0.5, "easetype", "easeOutQuint"));
		
		iTween.MoveTo(homeBtn.gameObject, iTween.Hash("x", _homePos.x, "y", _homePos.y, "time", 0.4, "delay", 1, "easetype", "easeOutQuint"));
		iTween.MoveTo(moregameBtn.gameObject, iTween.Hash("x", _morePos.x, "y", _morePos.y, "time", 0.4, "delay", 1.1, "easetype", "easeOutQuint"));
		iTween.MoveTo(soundBtn.gameObject, iTween.Hash("x", _soundPos.x, "y", _soundPos.y, "time", 0.4, "delay", 0.9, "easetype", "easeOutQuint"));
		
		iTween.MoveTo(backBtn.gameObject, iTween.Hash("x", _backPos.x, "y", _backPos.y, "time", 0.4, "delay", 1.2, "easetype", "easeOutQuint"));
		
	}
	
	// Update is called once per frame
	void Update () {
		// Only the frame in which the left button goes down is handled, so holding it does not
		// repeat the action.
		if(Input.GetMouseButtonDown(0))
		{
			MovingControls(Input.mousePosition);
		}
	}
	
	/// <summary>
	/// Input.mousePosition and GetScreenRect both use screen pixels from the bottom-left corner, so
	/// Contains is enough for the hit test. The checks are independent ifs, not else-ifs.
	/// </summary>
	void MovingControls(Vector2 position)
	{
		// Back and home both return to MenuPage.
		if ((backBtn.GetScreenRect().Contains(position)) || (homeBtn.GetScreenRect().Contains(position)))
		{
			Application.LoadLevel("MenuPage");
		}
		if(NAdsBuyBtn.GetScreenRect().Contains(position))
		{
		}
		if(moregameBtn.GetScreenRect().Contains(position))
		{
			gameConfigs.moreGames();
		}
	}
}
