using UnityEngine;

public class TouchInputSource : IInputSource
{
	private readonly bool _invertX;

	private readonly bool _invertY;

	/// <summary>
	/// Deltas are screen fractions, so swipes feel the same across resolutions. Example: 108 px on
	/// a 1080-wide screen at 0.016 s gives 0.1 × 4000 × 0.016 = 6.4.
	/// </summary>
	private readonly float _sensitivity = 4000f;

	public TouchInputSource()
	{
	}

	public Vector2 GetInputDelta()
	{
		var array = Input.touches;
		if (array.Length > 0 && array[0].phase == TouchPhase.Moved)
		{
			var deltaPosition = array[0].deltaPosition;
			deltaPosition = new Vector2(deltaPosition.x / Screen.width, deltaPosition.y / Screen.height);
			var num = deltaPosition.x * _sensitivity * Time.deltaTime;
			// The two negations cancel: the result follows the finger, and an invert flag flips
			// that axis.
			num = (_invertX ? num : (num * -1f));
			var num2 = deltaPosition.y * _sensitivity * Time.deltaTime;
			num2 = (_invertY ? num2 : (num2 * -1f));
			return new Vector2(-num, -num2);
		}
		return Vector2.zero;
	}

	public bool GetTriggerDown()
	{
		// A shot fires when the first finger lifts, not when it lands.
		if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended)
		{
			return true;
		}
		return false;
	}
}
