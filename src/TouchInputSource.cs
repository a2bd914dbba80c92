/*
 * Touch look source that uses only the first touch: a drag returns its movement as a fraction of
 * screen size, scaled by sensitivity and frame time, and lifting the finger counts as a trigger.
 */
using UnityEngine;

public class TouchInputSource : IInputSource
{
	private readonly bool _invertX;

	private readonly bool _invertY;

	private readonly float _sensitivity = 4000f;

	public TouchInputSource()
	{
	}

	public Vector2 GetInputDelta()
	{
		var touches = Input.touches;
		if (touches.Length > 0 && touches[0].phase == TouchPhase.Moved)
		{
			var deltaPosition = touches[0].deltaPosition;
			deltaPosition = new Vector2(deltaPosition.x / Screen.width, deltaPosition.y / Screen.height);
			// Example: a 100 px drag on a 1000 px wide screen at 0.02 s per frame gives 0.1 × 4000
			// × 0.02 = 8.
			var deltaX = deltaPosition.x * _sensitivity * Time.deltaTime;
			deltaX = (_invertX ? deltaX : (deltaX * -1f));
			var deltaY = deltaPosition.y * _sensitivity * Time.deltaTime;
			deltaY = (_invertY ? deltaY : (deltaY * -1f));
			// With both invert flags false, each axis is negated twice, so the result keeps the
			// drag's sign. Setting a flag flips that axis.
			return new Vector2(-deltaX, -deltaY);
		}
		return Vector2.zero;
	}

	public bool GetTriggerDown()
	{
		// Fires on the frame the first touch ends, so any tap or drag release counts.
		if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended)
		{
			return true;
		}
		return false;
	}
}
