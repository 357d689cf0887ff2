using UnityEngine;

// A touch area of the screen; with mouse true, a held mouse counts as a touch too.
public class TouchScreenVal
{
	private Rect area;
	private Vector2 began, lastMouse;

	public TouchScreenVal(Rect area)
	{
		this.area = area;
	}

	// How far a touch inside the area moved this frame.
	public Vector2 OnDragDirection(bool mouse)
	{
		Vector2 position, moved;
		pointer(mouse, out position, out moved);
		return moved;
	}

	// A touch's offset inside the area from where it began, scaled to -1..1.
	public Vector2 OnTouchDirection(bool mouse)
	{
		Vector2 position, moved;
		if (!pointer(mouse, out position, out moved))
			return Vector2.zero;
		Vector2 offset = position - began;
		return new Vector2(Mathf.Clamp(offset.x * 2f / area.width, -1f, 1f), Mathf.Clamp(offset.y * 2f / area.height, -1f, 1f));
	}

	bool pointer(bool mouse, out Vector2 position, out Vector2 moved)
	{
		foreach (Touch t in Input.touches)
			if (area.Contains(t.position))
			{
				if (t.phase == TouchPhase.Began)
					began = t.position;
				position = t.position;
				moved = t.deltaPosition;
				return true;
			}
		if (mouse && Input.GetMouseButton(0) && area.Contains(Input.mousePosition))
		{
			if (Input.GetMouseButtonDown(0))
				began = lastMouse = Input.mousePosition;
			position = Input.mousePosition;
			moved = position - lastMouse;
			lastMouse = position;
			return true;
		}
		position = moved = Vector2.zero;
		return false;
	}
}
