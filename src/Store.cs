/*
 * Runs the in-app store screen. On start it hides the ad banner, connects to Google Play billing,
 * hooks the purchase and inventory events, asks which of the two products are owned, sizes every
 * GUITexture from the screen width and animates them into place. Taps are read in Update and
 * hit-tested against each texture's screen rectangle; they lead back to the menu scene, open the
 * more-games view or start a purchase. Ownership is kept in PlayerPrefs under the no-ads and
 * unlocked-levels keys. The billing callbacks write those keys, and checkLocks deactivates each
 * buy button whose product is already recorded, so only unbought items stay for sale.
 */
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public class Store : MonoBehaviour
{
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
    
    private Vector3 _menuPos = new Vector3(0f, 0f, 1f);
    
    /// <summary>
    /// Target positions are in viewport space, 0 to 1 across the screen. The z value sets
    /// GUITexture draw order, so the buy buttons at z 7 draw above the product panels at z 6, and
    /// the header buttons at z 4 sit below both.
    /// </summary>
    private Vector3 _titlePos = new Vector3(0.37f, 0.8f, 1f);
    
    private Vector3 _noAdsPos = new Vector3(0.27f, 0.22f, 6f);
    
    private Vector3 _uLockPos = new Vector3(0.495f, 0.22f, 6f);
    
    private Vector3 _noAdsBuyPos = new Vector3(0.3f, 0.16f, 7f);
    
    private Vector3 _uLockBuyPos = new Vector3(0.522f, 0.16f, 7f);
    
    private Vector3 _homePos = new Vector3(0.75f, 0.78f, 4f);
    
    private Vector3 _soundPos = new Vector3(0.65f, 0.78f, 4f);
    
    private Vector3 _morePos = new Vector3(0.86f, 0.78f, 4f);
    
    private Vector3 _backPos = new Vector3(0f, 0.82f, 4f);
    
    /// <summary>
    /// Set when a purchase flow starts and cleared by either billing callback. While it is true,
    /// both buy buttons ignore taps, so only one purchase can be in progress at a time.
    /// </summary>
    private bool onTimeclick;
    
    private bool mgamesclicked;
    
    private void Start()
    {
        AdMobAndroid.hideBanner(true);
        string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
        GoogleIAB.init(base64EncodedPublicKey);
        // The handlers are attached before queryInventory is called, so its result can reach
        // queryInventorySucceededEvent.
        GoogleIABManager.purchaseSucceededEvent += this.purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += this.purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += this.queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += this.queryInventoryFailedEvent;
        this.onTimeclick = false;
        string[] skus = new string[]
        {
            "com.calvivia.zombieassassin3d.noads",
            "com.calvivia.zombieassassin3d.unlockalllevels"
        };
        // The answer arrives in queryInventorySucceededEvent, which writes each owned product into
        // PlayerPrefs even if it was not bought on this screen.
        GoogleIAB.queryInventory(skus);
        this.storeBg = GameObject.Find("StoreBg").guiTexture;
        // Sizes come from Screen.width alone, so every element keeps its proportions relative to
        // width. On a 1280-wide screen the title is 1280/3.5 ≈ 366 by 1280/9 = 142 pixels; the
        // background alone uses the full height.
        this.storeBg.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
        this.title = GameObject.Find("Title").guiTexture;
        this.title.pixelInset = new Rect(0f, 0f, Screen.width / 3.5f, Screen.width / 9);
        this.backBtn = GameObject.Find("BackBtn").guiTexture;
        // Divisors written as integers use integer division. For example, 1280/6 gives 213 here,
        // while 1280/4.5f gives about 284.4.
        this.backBtn.pixelInset = new Rect(0f, 0f, Screen.width / 6, Screen.width / 11);
        this.homeBtn = GameObject.Find("HomeBtn").guiTexture;
        this.homeBtn.pixelInset = new Rect(0f, 0f, Screen.width / 9.5f, Screen.width / 10);
        this.lUnlockBtn = GameObject.Find("LUnlockBtn").guiTexture;
        this.lUnlockBtn.pixelInset = new Rect(0f, 0f, Screen.width / 4.5f, Screen.width / 3.2f);
        this.lUnlockBuyBtn = GameObject.Find("LUnlockBuyBtn").guiTexture;
        this.lUnlockBuyBtn.pixelInset = new Rect(0f, 0f, Screen.width / 6, Screen.width / 14);
        this.moregameBtn = GameObject.Find("MoreGameBtn").guiTexture;
        this.moregameBtn.pixelInset = new Rect(0f, 0f, Screen.width / 10, Screen.width / 10);
        this.NAdsBtn = GameObject.Find("NoAdsBtn").guiTexture;
        this.NAdsBtn.pixelInset = new Rect(0f, 0f, Screen.width / 4.5f, Screen.width / 3.2f);
        this.NAdsBuyBtn = GameObject.Find("NoAdsBuyBtn").guiTexture;
        this.NAdsBuyBtn.pixelInset = new Rect(0f, 0f, Screen.width / 6, Screen.width / 14);
        this.soundBtn = GameObject.Find("SoundBtn").guiTexture;
        this.soundBtn.pixelInset = new Rect(0f, 0f, Screen.width / 10, Screen.width / 10);
        this.boardBg = GameObject.Find("BoardBg").guiTexture;
        this.boardBg.pixelInset = new Rect(0f, 0f, Screen.width / 2, Screen.width / 3);
        // Ownership is checked before the fly-in starts, so buy buttons for owned products are
        // already deactivated.
        this.checkLocks();
        // Background and board fade and scale over 0.8 s after 0.1 s. The title follows at 0.5 s,
        // then the panels and buy buttons at 0.8 s, then sound, home, more games and back at 0.9
        // to 1.2 s. Each move takes 0.4 s.
        iTween.FadeTo(this.storeBg.gameObject, iTween.Hash(new object[]
        {
            "alpha",
            1,
            "time",
            0.8f,
            "delay",
            0.1,
            "easetype",
            "easeOutQuint"
        }));
        // A GUITexture's drawn size is its transform scale times the screen plus its pixelInset,
        // so tweening scale to zero leaves exactly the inset size set above.
        iTween.ScaleTo(this.storeBg.gameObject, iTween.Hash(new object[]
        {
            "x",
            0,
            "y",
            0,
            "time",
            0.8f,
            "delay",
            0.1,
            "easetype",
            "easeOutQuint"
        }));
        iTween.FadeTo(this.boardBg.gameObject, iTween.Hash(new object[]
        {
            "alpha",
            1,
            "time",
            0.8f,
            "delay",
            0.1,
            "easetype",
            "easeOutQuint"
        }));
        iTween.ScaleTo(this.boardBg.gameObject, iTween.Hash(new object[]
        {
            "x",
            0,
            "y",
            0,
            "time",
            0.8f,
            "delay",
            0.1,
            "easetype",
            "easeOutQuint"
        }));
        // Only x and y are tweened, so each texture keeps the z draw order it already has in the
        // scene.
        iTween.MoveTo(this.NAdsBtn.gameObject, iTween.Hash(new object[]
        {
            "x",
            this._noAdsPos.x,
            "y",
            this._noAdsPos.y,
            "time",
            0.4,
            "delay",
            0.8,
            "easetype",
            "easeOutQuint"
        }));
        iTween.MoveTo(this.lUnlockBtn.gameObject, iTween.Hash(new object[]
        {
            "x",
            this._uLockPos.x,
            "y",
            this._uLockPos.y,
            "time",
            0.4,
            "delay",
            0.8,
            "easetype",
            "easeOutQuint"
        }));
        iTween.MoveTo(this.NAdsBuyBtn.gameObject, iTween.Hash(new object[]
        {
            "x",
            this._noAdsBuyPos.x,
            "y",
            this._noAdsBuyPos.y,
            "time",
            0.4,
            "delay",
            0.8,
            "easetype",
            "easeOutQuint"
        }));
        iTween.MoveTo(this.lUnlockBuyBtn.gameObject, iTween.Hash(new object[]
        {
            "x",
            this._uLockBuyPos.x,
            "y",
            this._uLockBuyPos.y,
            "time",
            0.4,
            "delay",
            0.8,
            "easetype",
            "easeOutQuint"
        }));
        iTween.MoveTo(this.title.gameObject, iTween.Hash(new object[]
        {
            "x",
            this._titlePos.x,
            "y",
            this._titlePos.y,
            "time",
            0.4,
            "delay",
            0.5,
            "easetype",
            "easeOutQuint"
        }));
        iTween.MoveTo(this.homeBtn.gameObject, iTween.Hash(new object[]
        {
            "x",
            this._homePos.x,
            "y",
            this._homePos.y,
            "time",
            0.4,
            "delay",
            1,
            "easetype",
            "easeOutQuint"
        }));
        iTween.MoveTo(this.moregameBtn.gameObject, iTween.Hash(new object[]
        {
            "x",
            this._morePos.x,
            "y",
            this._morePos.y,
            "time",
            0.4,
            "delay",
            1.1,
            "easetype",
            "easeOutQuint"
        }));
        iTween.MoveTo(this.soundBtn.gameObject, iTween.Hash(new object[]
        {
            "x",
            this._soundPos.x,
            "y",
            this._soundPos.y,
            "time",
            0.4,
            "delay",
            0.9,
            "easetype",
            "easeOutQuint"
        }));
        iTween.MoveTo(this.backBtn.gameObject, iTween.Hash(new object[]
        {
            "x",
            this._backPos.x,
            "y",
            this._backPos.y,
            "time",
            0.4,
            "delay",
            1.2,
            "easetype",
            "easeOutQuint"
        }));
    }
    
    private void Update()
    {
        // Taps are ignored while the more-games web view is open, so presses on it do not also
        // reach store buttons behind it.
        if (Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing)
        {
            this.MovementControl(Input.mousePosition);
        }
    }
    
    /// <summary>
    /// Each button is tested with an independent if, so overlapping rectangles could fire more than
    /// one action. Loading MenuPage does not return early, and the remaining checks still run in
    /// this call.
    /// </summary>
    private void MovementControl(Vector2 position)
    {
        if (this.backBtn.GetScreenRect().Contains(position) || this.homeBtn.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("MenuPage");
        }
        if (this.moregameBtn.GetScreenRect().Contains(position))
        {
            gameConfigs.moreGames();
        }
        // The shared guard means that after the no-ads purchase starts, a tap on the unlock button
        // is also ignored until a billing callback clears the flag.
        if (this.NAdsBuyBtn.GetScreenRect().Contains(position) && !this.onTimeclick)
        {
            GoogleIAB.purchaseProduct("com.calvivia.zombieassassin3d.noads", "payload that gets stored and returned");
            this.onTimeclick = true;
        }
        if (this.lUnlockBuyBtn.GetScreenRect().Contains(position) && !this.onTimeclick)
        {
            GoogleIAB.purchaseProduct("com.calvivia.zombieassassin3d.unlockalllevels", "payload that gets stored and returned");
            this.onTimeclick = true;
        }
    }
    
    /// <summary>
    /// Only ever deactivates, never reactivates. Unlock counts as owned at 8 or more unlocked
    /// levels, so a player who reached 8 by playing also loses that buy button.
    /// </summary>
    private void checkLocks()
    {
        // The flag is stored as the text "true", not as a bool or int.
        if (PlayerPrefs.GetString(GameEnums.NoAdsDone) == "true")
        {
            this.NAdsBuyBtn.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 8)
        {
            this.lUnlockBuyBtn.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Clears the purchase guard, records the bought product and hides its buy button. The unlock
    /// purchase sets the level count to exactly 8, so a stored count of, say, 10 drops to 8.
    /// </summary>
    private void purchaseSucceededEvent(GooglePurchase purchase)
    {
        this.onTimeclick = false;
        if (purchase.productId == "com.calvivia.zombieassassin3d.noads")
        {
            PlayerPrefs.SetString(GameEnums.NoAdsDone, "true");
            this.NAdsBuyBtn.gameObject.SetActive(false);
            print("Unityy noads");
        }
        if (purchase.productId == "com.calvivia.zombieassassin3d.unlockalllevels")
        {
            PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 8);
            this.lUnlockBuyBtn.gameObject.SetActive(false);
            print("TotalUnlockedLevs=" + PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
        }
        this.checkLocks();
    }
    
    /// <summary>
    /// The guard is lifted so the player can try again. Inventory is queried again so that a
    /// product the account already owns is still recorded through queryInventorySucceededEvent.
    /// </summary>
    private void purchaseFailedEvent(string error)
    {
        this.onTimeclick = false;
        string[] skus = new string[]
        {
            "com.calvivia.zombieassassin3d.noads",
            "com.calvivia.zombieassassin3d.unlockalllevels"
        };
        GoogleIAB.queryInventory(skus);
    }
    
    private void queryInventoryFailedEvent(string error)
    {
    }
    
    /// <summary>
    /// Every owned product in the list is written to PlayerPrefs in the same way as a fresh
    /// purchase. Products missing from the list leave PlayerPrefs untouched, so this handler never
    /// takes an unlock away.
    /// </summary>
    private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Utils.logObject(purchases);
        Utils.logObject(skus);
        foreach (GooglePurchase current in purchases)
        {
            if (current.productId == "com.calvivia.zombieassassin3d.noads")
            {
                PlayerPrefs.SetString(GameEnums.NoAdsDone, "true");
                this.NAdsBuyBtn.gameObject.SetActive(false);
            }
            if (current.productId == "com.calvivia.zombieassassin3d.unlockalllevels")
            {
                PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 8);
                this.lUnlockBuyBtn.gameObject.SetActive(false);
            }
        }
        this.checkLocks();
    }
}
