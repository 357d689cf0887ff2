/*
 * Each frame compares ZombiesTarget with Status.zombieCount. Once the target is reached, it sets a
 * flag and starts a coroutine that waits three seconds and then loads LevelCompletePage, or
 * GameWin on level 8.
 */
using UnityEngine;
using System.Collections;

public class ZombieTarget : MonoBehaviour {

	public int ZombiesTarget;
	
	private bool lvlCompleteBool;
	
	private bool gameWinBool;
	
	// Use this for initialization
	void Start () {
	lvlCompleteBool = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		// While a flag is set, the check stays off, so only one coroutine starts.
		if((ZombiesTarget <= Status.zombieCount) && (!lvlCompleteBool) && (!gameWinBool))
		{
			if(Status.currentlevel != 8)
			{
				print("levelcomplete......");
				lvlCompleteBool = true;
				StartCoroutine(wait());
			}
			else
			{
				print("Game win.....");
				gameWinBool = true;
				StartCoroutine(wait());
			}
		}
	
	}
	IEnumerator wait()
	{
			
		yield return new WaitForSeconds(3.0f);
		
		if(lvlCompleteBool)
		{
		Application.LoadLevel("LevelCompletePage");
		lvlCompleteBool = false;
		}
		if(gameWinBool)
		{
		Application.LoadLevel("GameWin");
		gameWinBool = false;
		}
	}
}
