/*
 * Resizes a named GUITexture so its pixel inset keeps the size it would have on a 1280-pixel-wide
 * screen, scaled to the current Screen.width. FindAndFit runs four helpers that pass results
 * through shared static fields, so they must be called in the order shown.
 */
using UnityEngine;

public class GUIUtils : MonoBehaviour{
	
	static float zval,  xval, xdashval, ydashval; 
	public static float buttonwidth;
	public static float buttonheight;
	public static float pageres;
	public static float minscreen;
	
	static void xfun(float buttonwidth, float buttonheight){
		xval =	buttonwidth /  buttonheight;
	}
	
	static void xdashfun(float buttonwidth, float pageres, float minscreen){
		
		xdashval = buttonwidth *minscreen / pageres;
		
	}
	
	static void ydashfun(float minscreen, float xdashval){
		
		ydashval = minscreen / xdashval;
		
	}
	
	static void zfun(){
		zval = xval * ydashval;
	}
	
	public static GUITexture FindAndFit(string buttonName){
		
		float pageres = 1280.0f;
		float minscreen = 480.0f;
		
		GUITexture button = GameObject.Find(buttonName).guiTexture;
			
	
	float wid = button.gameObject.guiTexture.pixelInset.width;
	float hei = button.gameObject.guiTexture.pixelInset.height;
	
	
	
	xfun(wid,hei);
	xdashfun(wid,pageres, minscreen);
	ydashfun( minscreen, xdashval );
	zfun();
	// Example: a 200x100 inset gives ydashval 6.4 and zval 12.8, so on a 1280-wide screen it stays
	// 200x100; minscreen cancels out. The offset is reset to 0,0.
	button.pixelInset = new Rect(0,0, Screen.width / ydashval, Screen.width/zval);
			
		
		return button;
	}
	
}
