/*
 * Mouse look source: the constructor locks and hides the cursor, each read returns a smoothed
 * mouse delta, and holding Escape frees the cursor.
 */
using UnityEngine;

public class MouseInputSource : IInputSource
{
	private readonly float _sensitivity = 2f;

	private readonly float _smoothing = 2f;

	private Vector2 _smoothMouse = Vector2.zero;

	public MouseInputSource()
	{
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
	}

	public Vector2 GetInputDelta()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
		}
		var mouseDelta = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));
		// The raw delta is scaled by 2 × 2 = 4, then the smoothed value moves halfway toward it on
		// each read: a steady raw 1 gives 2, 3, 3.5, approaching 4.
		mouseDelta *= _sensitivity * _smoothing;
		_smoothMouse.x = Mathf.Lerp(_smoothMouse.x, mouseDelta.x, 1f / _smoothing);
		_smoothMouse.y = Mathf.Lerp(_smoothMouse.y, mouseDelta.y, 1f / _smoothing);
		return _smoothMouse;
	}

	public bool GetTriggerDown()
	{
		// True only on the frame the left button goes down.
		return Input.GetMouseButtonDown(0);
	}
}
