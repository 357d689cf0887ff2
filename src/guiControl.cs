/*
 * Computes a button scale factor in a fixed chain of static steps, each storing its result in a
 * static field that a later step reads.
 */
using UnityEngine;

public class guiControl : MonoBehaviour {
	public static float zval,xval,xdashval,ydashval;
	public static float buttonwidth,buttonheight,pageres,minscreen;
	public static void xfun (float buttonwidth,float buttonheight){
		xval=buttonwidth/buttonheight;
	}
	public static void xdashfun (float buttonwidth,float pageres,float minscreen){	
		xdashval=buttonwidth*minscreen/pageres;

	}	
	public static void ydashfun (float minscreen,float xdashval ){
		ydashval=minscreen/xdashval;
	}
	public static void zfun(){
		zval=xval*ydashval;
	}

	/// <summary>
	/// For example, width 200, height 100, pageres 800 and minscreen 400 give xval 2, xdashval 100,
	/// ydashval 4 and zval 8.
	/// </summary>
	public static void buttoncalculations (float buttonwidth,float buttonheight,float pageres,float minscreen){
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth,  pageres,  minscreen);
		ydashfun (minscreen, xdashval);
		zfun ();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			
	}
}
