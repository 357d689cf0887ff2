/*
 * Stretches the mission background over the screen and sizes a button relative to screen width. A
 * left click inside the button stores the level name in Loading.levelName and then loads the
 * Loading scene.
 */
using UnityEngine;

public class SavingMission : MonoBehaviour {
		
	private GUITexture aMission;
	private GUITexture sMissionBtn;
	public int levelNum = 0;
	
	void Start() 
	{
		aMission = GameObject.Find("AMissionBg").guiTexture;
		aMission.pixelInset = new Rect(0,0, Screen.width, Screen.height);
				
		sMissionBtn = GameObject.Find("SMissionBtn").guiTexture;
		sMissionBtn.pixelInset = new Rect(0,0, Screen.width/5.5f, Screen.width/13.5f);
				
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
			MovingControls(Input.mousePosition);
	}
	
	private void MovingControls(Vector2 position)
	{
		if (sMissionBtn.GetScreenRect().Contains(position))
			{
				print("level"+ levelNum);
				// With the default levelNum of 0 this stores "level0".
				Loading.levelName = "level"+ levelNum;
				Application.LoadLevel("Loading");
			}
	}
}
