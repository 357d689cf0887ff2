using UnityEngine;

public class DummyTarget : MonoBehaviour
{
	// The player's health; the HUD draws it as the health bar's width.
	public static int health = 100;
}
