using UnityEngine;

/// <summary>
/// Returns the absolute attitude relative to the initial rotation, never a per-frame change. Angles
/// run 0..360, so a small tilt the other way reads near 360.
/// </summary>
public class GyroInputSource : IInputSource
{
	private readonly bool _invert;

	private Quaternion _gyroInitialRotation = Quaternion.identity;

	public Vector2 GetInputDelta()
	{
		var rotation = Quaternion.Inverse(_gyroInitialRotation) * Input.gyro.attitude;
		if (_invert)
		{
			var euler = new Vector3(rotation.eulerAngles.x * -1f, rotation.eulerAngles.y * -1f, rotation.eulerAngles.z);
			rotation = Quaternion.Euler(euler);
		}
		return new Vector2(rotation.eulerAngles.x, rotation.eulerAngles.y);
	}

	/// <summary>
	/// Gyro input never fires a shot.
	/// </summary>
	public bool GetTriggerDown()
	{
		return false;
	}
}
