/*
 * Holds static string keys and an unlock array shared across scripts, with no behaviour of its
 * own.
 */
using UnityEngine;

public class GameEnums : MonoBehaviour {
	
	public static string TotalUnlockedLevs="LevelsUnlocked3";
	public static string NoAdsDone = "noadsdata";
	public static string LevelsUnlocked = "checklevlnumber";
	public static int[] unlocksLevels;

}
