/*
 * Builds the main menu when its scene starts and turns taps on its buttons into scene loads, Play
 * Games sign-in, achievement and leaderboard screens, or a Facebook post. Start looks up each
 * GUITexture by its scene object name, sizes it through guiControl.buttoncalculations, then queues
 * iTween fades, scales and moves with staggered delays so the elements appear in sequence. Update
 * hands each new tap position to MovingControls, which tests it against each button's screen
 * rectangle. The fields are filled only in Start, so MovingControls relies on Start having found
 * every named object first.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour 
{

	GUITexture menuBg;
	GUITexture menuBg1;
	GUITexture title1;
	GUITexture title2;
	GUITexture playBtn;	
	GUITexture settingsBtn;
	GUITexture mGamesBtn;
    GUITexture storebtn;
	GUITexture lBoard;
    GUITexture google;
	GUITexture achivements;
    GUITexture rateUs;
    GUITexture menupath;
    GUITexture dummymenu;
    GUITexture bgBlood;
    GUITexture fbBtn;
    GUITexture dummybg;
    GUITexture PlayBtnRing;
    GUITexture TxtThree;
    GUITexture bloodTitlePage;


	Vector3 _titlePos =new Vector3(0.2f,0.58f,2.0f);
	Vector3 _titlePos1=new Vector3(0.215f,0.53f,3.0f);
	Vector3 _playPos =new Vector3(0.4f,0.14f,5.0f);	
	Vector3 _googlepos =new Vector3(0.07f,0.06f,6.0f);
	Vector3 bgBloodPos = new Vector3(0, 0,1);

	/// <summary>
	/// Slide-in targets in viewport units, where 0 is the left or bottom edge and 1 the right or
	/// top. Start passes only x and y to iTween.MoveTo and never reads the z components.
	/// </summary>
	Vector3 _lBoardpos =new Vector3(0.31f,0.04f,6.0f);
	Vector3 _achivementspos =new Vector3(0.033f,0.04f,5.0f);
	Vector3 _fbPos =new Vector3(0.094f,0.05f,4.0f);
	Vector3 _settingsPos =new Vector3(0.82f,0.36f,4.0f);
	Vector3 _Storepos =new Vector3(0.81f,0.23f,5.0f);
	Vector3 _mGamesPos=new Vector3(0.82f,0.1f,5.0f);

	/// <summary>
	/// Static, so it keeps counting across scene loads for the whole run and rises on every Start
	/// of any MenuPage; nothing here resets it.
	/// </summary>
	public static int showedtimes = 0;

	void Start()
	{
		// Runs the configured actions for the menu page at the current level before any element is
		// set up.
		gameConfigs.mee.runActions (LoadXML.MENU_page, Status.currentlevel);
		showedtimes++;

		menuBg = GameObject.Find ("MenuBg").guiTexture;
		// Backgrounds get an inset covering the full screen in pixels, so they fill any resolution
		// without further scaling.
		menuBg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		dummybg = GameObject.Find ("Dummy").guiTexture;
		dummybg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
        bgBlood = GameObject.Find("Bgblood").guiTexture;
        bgBlood.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

		title1 = GameObject.Find ("Title_1").guiTexture;
        // buttoncalculations takes this texture's current inset size and the 1280×480 reference
        // and sets the static guiControl.ydashval and guiControl.zval that the next line reads.
        // Each element calls it again just before sizing, because the next call overwrites those
        // values. Both width and height divide Screen.width, so size follows screen width only: if
        // ydashval were 4 and zval 8 on a 1280-wide screen, the inset would be 320×160.
        guiControl.buttoncalculations(title1.gameObject.guiTexture.pixelInset.width, title1.gameObject.guiTexture.pixelInset.height, 1280, 480);
	    title1.pixelInset = new Rect (0,0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

		title2 = GameObject.Find ("Title_2").guiTexture;
        guiControl.buttoncalculations(title2.gameObject.guiTexture.pixelInset.width, title2.gameObject.guiTexture.pixelInset.height, 1280, 480);
	    title2.pixelInset = new Rect(0,0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

		playBtn = GameObject.Find ("PlayBtn").guiTexture;
        guiControl.buttoncalculations(playBtn.gameObject.guiTexture.pixelInset.width, playBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
	    playBtn.pixelInset = new Rect (0,0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

		settingsBtn = GameObject.Find ("SettingsBtn").guiTexture;
        guiControl.buttoncalculations(settingsBtn.gameObject.guiTexture.pixelInset.width, settingsBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
	    settingsBtn.pixelInset = new Rect (0,0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

		mGamesBtn = GameObject.Find ("MGames").guiTexture;
        guiControl.buttoncalculations(mGamesBtn.gameObject.guiTexture.pixelInset.width, mGamesBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
	    mGamesBtn.pixelInset = new Rect(0,0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);

        storebtn = GameObject.Find("store").guiTexture;
        guiControl.buttoncalculations(storebtn.gameObject.guiTexture.pixelInset.width, storebtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
        storebtn.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

		lBoard = GameObject.Find ("LBoard").guiTexture;
        guiControl.buttoncalculations(lBoard.gameObject.guiTexture.pixelInset.width, lBoard.gameObject.guiTexture.pixelInset.height, 1280, 480);
	    lBoard.pixelInset = new Rect (0,0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);


		google = GameObject.Find ("Google").guiTexture;
        guiControl.buttoncalculations(google.gameObject.guiTexture.pixelInset.width, google.gameObject.guiTexture.pixelInset.height, 1280, 480);
	    google.pixelInset = new Rect (0,0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);


		fbBtn = GameObject.Find("FbBtn").guiTexture;
        guiControl.buttoncalculations(fbBtn.gameObject.guiTexture.pixelInset.width, fbBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
	    fbBtn.pixelInset = new Rect (0,0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

		achivements = GameObject.Find("Achivements").guiTexture;
        guiControl.buttoncalculations(achivements.gameObject.guiTexture.pixelInset.width, achivements.gameObject.guiTexture.pixelInset.height, 1280, 480);
	    achivements.pixelInset = new Rect (0,0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        TxtThree = GameObject.Find("TxtThree").guiTexture;
        guiControl.buttoncalculations(TxtThree.gameObject.guiTexture.pixelInset.width, TxtThree.gameObject.guiTexture.pixelInset.height, 1280, 480);
        TxtThree.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        PlayBtnRing = GameObject.Find("PlayBtnRing").guiTexture;
        guiControl.buttoncalculations(PlayBtnRing.gameObject.guiTexture.pixelInset.width, PlayBtnRing.gameObject.guiTexture.pixelInset.height, 1280, 480);
        PlayBtnRing.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        bloodTitlePage = GameObject.Find("bloodTitlePage").guiTexture;
        guiControl.buttoncalculations(bloodTitlePage.gameObject.guiTexture.pixelInset.width, bloodTitlePage.gameObject.guiTexture.pixelInset.height, 1280, 480);
        bloodTitlePage.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        // Reveal order by delay: backgrounds at 0.1 s, titles at 0.5, TxtThree at 0.7, blood title
        // and achievements at 0.8, Facebook at 0.9, leaderboard at 1.0, settings at 1.1, store at
        // 1.3, more games at 1.5, and Play with its ring at 1.6.
        iTween.FadeTo(menuBg.gameObject , iTween.Hash("alpha", 1, "time", 0.8f, "delay", 0.1, "easetype", "easeOutQuint"));
        iTween.ScaleTo(menuBg.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.8f, "delay", 0.1, "easetype", "easeOutQuint"));

        iTween.FadeTo(bgBlood.gameObject, iTween.Hash("alpha", 1, "time", 0.8, "delay", 0.1, "easetype", "easeOutQuint"));
        iTween.ScaleTo(bgBlood.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.8, "delay", 0.1, "easetype", "easeOutQuint"));

        iTween.FadeTo(title1.gameObject, iTween.Hash("alpha", 1, "time", 0.4, "delay", 0.5, "easetype", "easeOutQuint"));
        iTween.ScaleTo(title1.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.5, "easetype", "easeOutQuint"));

        iTween.FadeTo(title2.gameObject, iTween.Hash("alpha", 1, "time", 0.4, "delay", 0.5, "easetype", "easeOutQuint"));
        iTween.ScaleTo(title2.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.5, "easetype", "easeOutQuint"));

        // Fades only to half opacity, unlike the titles, which reach full alpha.
        iTween.FadeTo(bloodTitlePage.gameObject, iTween.Hash("alpha", 0.5, "time", 0.4, "delay", 0.8, "easetype", "easeOutQuint"));
        iTween.ScaleTo(bloodTitlePage.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.8, "easetype", "easeOutQuint"));

        iTween.FadeTo(TxtThree.gameObject, iTween.Hash("alpha", 1, "time", 0.4, "delay", 0.7, "easetype", "easeOutQuint"));
        iTween.ScaleTo(TxtThree.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.4, "delay", 0.7, "easetype", "easeOutQuint"));


        // Moves both x and y, so these buttons can enter from any direction set in the scene.
        iTween.MoveTo(achivements.gameObject, iTween.Hash("x", _achivementspos.x, "y", _achivementspos.y, "time", 0.4, "delay", 0.8, "easetype", "easeOutQuint"));

        iTween.MoveTo(fbBtn.gameObject, iTween.Hash("x", _fbPos.x, "y", _fbPos.y, "time", 0.4, "delay", 0.9, "easetype", "easeOutQuint"));

        iTween.MoveTo(lBoard.gameObject, iTween.Hash("x", _lBoardpos.x, "y", _lBoardpos.y, "time", 0.4, "delay", 1, "easetype", "easeOutQuint"));

        // Only x is animated, so the settings, store and more-games buttons slide horizontally and
        // keep the height set in the scene.
        iTween.MoveTo(settingsBtn.gameObject, iTween.Hash("x", _settingsPos.x, "time", 0.3f, "delay", 1.1, "easetype", "easeOutQuint"));

        iTween.MoveTo(storebtn.gameObject, iTween.Hash("x", _Storepos.x, "time", 0.3f, "delay", 1.3, "easetype", "easeOutQuint"));

        iTween.MoveTo(mGamesBtn.gameObject, iTween.Hash("x", _mGamesPos.x, "time", 0.3f, "delay", 1.5, "easetype", "easeOutQuint"));


        // Play fades to 0.5 alpha while its ring fades to 1, both starting at 1.6 s.
        iTween.FadeTo(playBtn.gameObject, iTween.Hash("alpha", 0.5, "time", 0.3, "delay", 1.6, "easetype", "easeOutQuint"));
        iTween.ScaleTo(playBtn.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.3, "delay", 1.6, "easetype", "easeOutQuint"));

        iTween.FadeTo(PlayBtnRing.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 1.6, "easetype", "easeOutQuint"));
        iTween.ScaleTo(PlayBtnRing.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.3, "delay", 1.6, "easetype", "easeOutQuint"));
		// Creates the stored unlocked-level count with value 1 on first launch; an existing value
		// is left unchanged.
		if (!PlayerPrefs.HasKey (GameEnums.TotalUnlockedLevs)) 
		{
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs,1);
		}
	}	
	
	
	void Update()
	{


		// GetMouseButtonDown is true only on the frame the press begins, so a held tap runs its
		// action once. Taps are ignored while the more-games web view is showing.
		if (Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing) 
		{
			// Input.mousePosition converts to Vector2 by dropping z; it is in screen pixels from
			// the bottom-left, the same space GetScreenRect uses.
			MovingControls(Input.mousePosition);
		}


	}
	void MovingControls(Vector2 position)
	{

		// Each check is a separate if rather than else-if, so a tap inside overlapping rectangles
		// triggers every matching action, and LoadLevel does not end this method early.
		if(settingsBtn.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("SettingPage");
		}
		// Only Play also requires its object to be active in the hierarchy; the other buttons
		// respond even when their objects are inactive.
		if(playBtn.GetScreenRect().Contains(position) && playBtn.gameObject.activeInHierarchy)
		{
			Application.LoadLevel("SelectLevelPage");
		}

        if (storebtn.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("StorePage");
        }
		
		if(achivements.GetScreenRect().Contains(position))
		{
			// When signed out, a tap only starts authentication, and the user must tap again after
			// signing in to open achievements.
			if (!PlayGameServices.isSignedIn())
			{
				PlayGameServices.authenticate();
			}
			else
			{	
				PlayGameServices.showAchievements();
			}
		}
		
		
		if(lBoard.GetScreenRect().Contains(position))
		{
			// Same sign-in rule as achievements: the first tap when signed out only authenticates.
			if (!PlayGameServices.isSignedIn())
			{
				PlayGameServices.authenticate();
			}
			else
			{
				// Shows the GSConfig.LB_1 leaderboard with all-time scores.
				PlayGameServices.showLeaderboard( GSConfig.LB_1, GPGLeaderboardTimeScope.AllTime ); 
			}
		}
		if(fbBtn.GetScreenRect().Contains(position))
		{			
			// Posting is left entirely to gameConfigs, and this method does no sign-in check
			// before it.
			gameConfigs.postOnFacebook ();
		}
	}
}
