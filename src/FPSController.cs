using UnityEngine;

public class FPSController : MonoBehaviour
{
	public float speed = 4f;
	public float degreesPerPixel = 0.2f;
	public float pitchLimit = 60f;
	public float jumpSpeed = 5f;
	public float gravity = 9.8f;

	private float yaw, pitch, fall, ground;

	void Awake()
	{
		ground = transform.position.y;
		yaw = transform.eulerAngles.y;
	}

	// Turns by a drag in pixels: across turns, up and down looks, within the pitch limit.
	public void Aim(Vector2 drag)
	{
		yaw += drag.x * degreesPerPixel;
		pitch = Mathf.Clamp(pitch - drag.y * degreesPerPixel, -pitchLimit, pitchLimit);
		transform.eulerAngles = new Vector3(pitch, yaw, 0f);
	}

	// Walks on the ground: x to the right of the facing, z ahead, each -1..1.
	public void Move(Vector3 direction)
	{
		float y = yaw * Mathf.Deg2Rad;
		Vector3 right = new Vector3(Mathf.Cos(y), 0f, -Mathf.Sin(y));
		Vector3 ahead = new Vector3(Mathf.Sin(y), 0f, Mathf.Cos(y));
		transform.position = transform.position + (right * direction.x + ahead * direction.z) * (speed * Time.deltaTime);
	}

	public void Jump(bool jump)
	{
		if (jump && transform.position.y <= ground)
			fall = jumpSpeed;
	}

	void Update()
	{
		fall -= gravity * Time.deltaTime;
		Vector3 p = transform.position + new Vector3(0f, fall * Time.deltaTime, 0f);
		if (p.y <= ground)
		{
			p.y = ground;
			fall = 0f;
		}
		transform.position = p;
	}
}
