/*
 * Drives a first-person player from touch input and runs its pause page. Each unpaused frame,
 * touches that begin on the on-screen button textures go to the gun component, and drag and touch
 * direction from the left half of the screen go to the motor's aim and move. The health bar is
 * also stretched to a health value each unpaused frame. Mouse-button presses are checked
 * separately against the pause page buttons, which pause, resume, return to the menu, restart the
 * level through a loading scene, or open more games. Awake fetches the motor and gun before Start
 * sizes every button from screen width and hides the pause page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent (typeof (FPSController))]
public class FPSInputController : MonoBehaviour {
    private GunHanddle gunHanddle;
	private FPSController FPSmotor;
	private TouchScreenVal touchMove;
	private TouchScreenVal touchAim;
	private TouchScreenVal touchShoot;
	private TouchScreenVal touchZoom;

    Texture2D tt1;


    public int score;

    GUITexture shootingBtn;
    GUITexture zoomingBtn;
    GUITexture pausePageBtn;
    GUITexture bulletReloadBtn;
    GUITexture gunChangeBtn;

    public GUITexture healthBar;
    GUITexture healthSymbol;

    GUITexture pausePageBg;
    GUITexture PHomeBtn;
    GUITexture pMoregameBtn;
    GUITexture pSoundBtn;
    GUITexture pRestBtn;
    GUITexture pCloseBtn;

    Vector3 _pPagePos = new Vector3(0f, 0f, 10f);
    /// <summary>
    /// Set true only when the pause page opens; close, more games and restart require it, while
    /// home does not.
    /// </summary>
    bool pausePageBool = false;
    public static GameObject pPage = null;
    /// <summary>
    /// While true, Update skips button touches, aiming, moving and the health bar update.
    /// </summary>
    public static bool Gamepause = false;

    /// <summary>
    /// Assigned in Start, so it refers to the most recently started instance.
    /// </summary>
    public static FPSInputController mee;

    public GUIStyle guiStyle;
    public static Texture2D HealthBar;

    public Texture2D health;
    public Vector2 valueSize;
    public Vector2 valuePos;
    bool hidegui = false;

    void Start() {

        mee = this;


        // GameObject.Find returns only active objects, so the pause page and its buttons must be
        // looked up here before the page is deactivated below.
        pPage = GameObject.Find("PausePage");


        pausePageBg = GameObject.Find("PausePageBg").guiTexture;
        // Height is also taken from screen width, keeping the shape fixed; at width 1400 the
        // background is 1000 by about 777.8 pixels.
        pausePageBg.pixelInset = new Rect(0.0f, 0.0f, Screen.width / 1.4f, Screen.width / 1.8f);
        PHomeBtn = GameObject.Find("PHomeBtn").guiTexture;
        PHomeBtn.pixelInset = new Rect(0.0f, 0.0f, Screen.width / 8f, Screen.width / 9.5f);
        pMoregameBtn = GameObject.Find("PMoreGameBtn").guiTexture;
        pMoregameBtn.pixelInset = new Rect(0, 0, Screen.width / 8f, Screen.width / 9.5f);
        pSoundBtn = GameObject.Find("PSoundBtn").guiTexture;
        pSoundBtn.pixelInset = new Rect(0f, 0f, Screen.width / 8.5f, Screen.width / 9.2f);
        pRestBtn = GameObject.Find("PRestBtn").guiTexture;
        // Screen.width / 8 is integer division and truncates, so 1004 / 8 gives 125.
        pRestBtn.pixelInset = new Rect(0f, 0f, Screen.width / 8, Screen.width / 10);
        pCloseBtn = GameObject.Find("PCloseBtn").guiTexture;
        pCloseBtn.pixelInset = new Rect(0.0f, 0.0f, Screen.width / 8, Screen.width / 8);

		// Hide or de-activate the pause page...
		pPage.gameObject.SetActive(false);

        //---------------------Click buttons ---------------------------------

        shootingBtn = GameObject.Find("ShootingBtn").guiTexture;
        // Integer division makes these buttons square with whole-pixel sides, for example 1280 /
        // 12 gives 106.
        shootingBtn.pixelInset = new Rect(0.0f, 0.0f, Screen.width / 12, Screen.width / 12);

        zoomingBtn = GameObject.Find("ZommingBtn").guiTexture;
        zoomingBtn.pixelInset = new Rect(0.0f, 0.0f, Screen.width / 12, Screen.width / 12);

        pausePageBtn = GameObject.Find("PausePageBtn").guiTexture;
        pausePageBtn.pixelInset = new Rect(0.0f, 0.0f, Screen.width / 15, Screen.width / 15);

        bulletReloadBtn = GameObject.Find("BulletReloadBtn").guiTexture;
        bulletReloadBtn.pixelInset = new Rect(0.0f, 0.0f, Screen.width / 17, Screen.width / 17);

        gunChangeBtn = GameObject.Find("GunChangeBtn").guiTexture;
        gunChangeBtn.pixelInset = new Rect(0.0f, 0.0f, Screen.width / 15, Screen.width / 15);
        //---------------------Click buttons end---------------------------------

        healthBar = GameObject.Find("HealthBar").guiTexture;
        healthBar.pixelInset = new Rect(0.0f, 0.0f, Screen.width / 3.5f, Screen.width / 17);

        healthSymbol = GameObject.Find("HealthSymbol").guiTexture;
        // The vertical offset is an integer fraction of screen height, 720 / 50 giving 14.
        healthSymbol.pixelInset = new Rect(0.0f, Screen.height / 50, Screen.width / 8, Screen.width / 8);


        Application.targetFrameRate = 60;

		// Covers the left half of the screen; this one region supplies both aim and movement in
		// Update.
		touchMove = new TouchScreenVal (new Rect ( 0,0,Screen.width/2,Screen.height));

    }
    /// <summary>
    /// Awake runs before Start and Update, so the motor and gun references exist before any input
    /// is handled.
    /// </summary>
    void Awake () {
		FPSmotor = GetComponent<FPSController>();
		gunHanddle = GetComponent<GunHanddle>();
	}

    void Update() {


        Input.multiTouchEnabled = true;

        // Unity by default reports the first touch as mouse button 0, so pause page taps arrive
        // here even while Gamepause is true.
        if (Input.GetMouseButtonDown(0))
        {
            if(!WebViewTest.ismoreGamesShowing)
            MovingControls(Input.mousePosition);
        }

        if(!Gamepause)
        {
                for (int w = 0; w < Input.touchCount; w++)
                {

                    // Only the Began phase counts, so holding a button fires its action once per
                    // touch.
                    if (Input.GetTouch(w).phase == TouchPhase.Began && !WebViewTest.ismoreGamesShowing)
                    {
                        if (shootingBtn.GetScreenRect().Contains(Input.GetTouch(w).position))
                        {

                            gunHanddle.Shoot();

                        }

                        if (zoomingBtn.GetScreenRect().Contains(Input.GetTouch(w).position))
                        {

                            gunHanddle.Zoom();


                        }

                        if (bulletReloadBtn.GetScreenRect().Contains(Input.GetTouch(w).position))
                        {

                            gunHanddle.Reload();


                        }

                        if (gunChangeBtn.GetScreenRect().Contains(Input.GetTouch(w).position))
                        {

                            gunHanddle.SwitchGun();


                        }


                    }



                }//for loop

            //--------------Touch Check-------------
            Vector2 aimAxes = touchMove.OnDragDirection(true);
            FPSmotor.Aim(aimAxes);

            Vector2 moveAxes = touchMove.OnTouchDirection(false);

            // The 2D touch direction maps y onto forward z, with no vertical component.
            FPSmotor.Move(new Vector3(moveAxes.x, 0.0f, moveAxes.y));
            FPSmotor.Jump(Input.GetButton("Jump"));

            // Width in pixels equals DummyTarget.health, so health 80 draws an 80-pixel bar at a
            // fixed 25-pixel height.
            healthBar.pixelInset = new Rect(healthBar.transform.position.x, healthBar.transform.position.y, DummyTarget.health, 25f);

        }


    }
    void MovingControls(Vector2 position)
    {
        print("pause button clicked..111");

        // Requiring the page to be hidden keeps repeated taps from re-running the pause.
        if (pausePageBtn.GetScreenRect().Contains(position) && !pPage.activeInHierarchy) {

            pausePageBool = true;

            // A time scale of zero freezes scaled time and physics, but Update and this handler
            // still run.
            Time.timeScale = 0;

            Gamepause = true;

            pPage.gameObject.SetActive(true);

            print("pause button clicked..");
        }

        if (pCloseBtn.GetScreenRect().Contains(position) && pausePageBool && pPage.activeInHierarchy)
        {
            print("close button");
            Time.timeScale = 1f;
            Gamepause = false;
            pausePageBool = false;
            pPage.gameObject.SetActive(false);

        }

        // Time scale persists across scene loads, so it is restored before leaving for the menu.
        if (PHomeBtn.GetScreenRect().Contains(position) && pPage.activeInHierarchy)
        {
            print("home button");
            Time.timeScale = 1f;
            Gamepause = false;
            pausePageBool = false;
            Application.LoadLevel("MenuPage");
        }

        if (pMoregameBtn.GetScreenRect().Contains(position) && pausePageBool && pPage.activeInHierarchy)
        {
            print("mg button");
            gameConfigs.moreGames();
        }


        if (pRestBtn.GetScreenRect().Contains(position) && pausePageBool && pPage.activeInHierarchy)
        {
            print("Reset button");
            Time.timeScale = 1f;
            pausePageBool = false;
            Gamepause = false;
            // The loading scene reads this name; current level 3 gives "level3".
            Loading.levelName = "level" + Status.currentlevel;
            Application.LoadLevel("Loading");
        }


    }
    /// <summary>
    /// Draws the score value to the right of its label near the top of the screen.
    /// </summary>
    void OnGUI()
    {
        GUI.Label(new Rect(Screen.width / 1.2f, Screen.height / 50f, 1000, 1000), Status.levelScore.ToString(), guiStyle);
        GUI.Label(new Rect(Screen.width / 1.4f, Screen.height / 50f, 1000, 1000), "Score :", guiStyle);

    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so while paused the five seconds do not elapse.
    /// </summary>
    IEnumerator wait()
    {
		GUI.contentColor = Color.white;
        yield return new WaitForSeconds(5);
        hidegui = true;

    }
}
