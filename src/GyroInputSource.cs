using UnityEngine;

/// <summary>
/// Returns the change in attitude since the last read, as signed degrees, so a small tilt the other
/// way reads as a small negative change.
/// </summary>
public class GyroInputSource : IInputSource
{
	private readonly bool _invert;

	private Quaternion _lastAttitude = Quaternion.identity;

	public GyroInputSource()
	{
		Input.gyro.enabled = true;
		_lastAttitude = Input.gyro.attitude;
	}

	public Vector2 GetInputDelta()
	{
		var rotation = Quaternion.Inverse(_lastAttitude) * Input.gyro.attitude;
		_lastAttitude = Input.gyro.attitude;
		if (_invert)
		{
			var euler = new Vector3(rotation.eulerAngles.x * -1f, rotation.eulerAngles.y * -1f, rotation.eulerAngles.z);
			rotation = Quaternion.Euler(euler);
		}
		return new Vector2(Mathf.DeltaAngle(0f, rotation.eulerAngles.x), Mathf.DeltaAngle(0f, rotation.eulerAngles.y));
	}

	/// <summary>
	/// Gyro input never fires a shot.
	/// </summary>
	public bool GetTriggerDown()
	{
		return false;
	}
}
