/*
 * Keeps a bullet count for each gun and leaves only the selected gun active. Shoot spends one
 * bullet and casts a ray from this object along its facing; it destroys an Enemy-tagged hit and
 * adds to Status's kill count and score. Zoom flips the camera between two fields of view.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
	public GameObject[] guns;
	public Camera gunCamera;
	public int magazine = 5;
	public int killPoints = 10;
	public float normalView = 60f;
	public float scopeView = 20f;

	private int current;
	private int[] bullets;

	void Awake()
	{
		// guns must be set before Awake runs, because the counts are sized from it.
		bullets = new int[guns.Length];
		for (int i = 0; i < guns.Length; i++)
			bullets[i] = magazine;
		show();
	}

	// A ray along the player's facing; an Enemy it hits is killed.
	public void Shoot()
	{
		if (bullets[current] == 0)
		{
			print("no bullets, reload");
			return;
		}
		bullets[current]--;
		print("shot, bullets left " + bullets[current]);
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit) && hit.collider.gameObject.tag == "Enemy")
		{
			Destroy(hit.collider.gameObject);
			Status.zombieCount++;
			Status.levelScore += killPoints;
		}
	}

	public void Reload()
	{
		bullets[current] = magazine;
		print("reloaded " + guns[current].name);
	}

	public void Zoom()
	{
		gunCamera.fieldOfView = gunCamera.fieldOfView == normalView ? scopeView : normalView;
		print("field of view " + gunCamera.fieldOfView);
	}

	public void SwitchGun()
	{
		current = (current + 1) % guns.Length;
		show();
	}

	void show()
	{
		for (int i = 0; i < guns.Length; i++)
			guns[i].SetActive(i == current);
	}
}
