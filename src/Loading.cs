using System.Collections;
using UnityEngine;

public class Loading : MonoBehaviour
{
	// The level to open, e.g. "level3"; set before the Loading scene is loaded.
	public static string levelName;

	public float showSeconds = 4f;

	void Start()
	{
		Status.currentlevel = int.Parse(levelName.Substring("level".Length));
		Status.zombieCount = 0;
		Status.levelScore = 0;
		DummyTarget.health = 100;
		StartCoroutine(load());
	}

	IEnumerator load()
	{
		yield return new WaitForSeconds(showSeconds);
		Application.LoadLevel(levelName);
	}
}
