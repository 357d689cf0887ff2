/*
 * Sizes the scene object named promo to half the screen width by a quarter of it, for example 640
 * by 320 pixels on a 1280-wide screen.
 */
using Prime31;
using UnityEngine;

public class promoAllignment : MonoBehaviour
{
    private GUITexture promoAd;
    
    private void Start()
    {
        this.promoAd = GameObject.Find("promo").guiTexture;
        this.promoAd.pixelInset = new Rect(0f, 0f, Screen.width / 2, Screen.width / 4);
    }
    
    private void Update()
    {
    }
}
