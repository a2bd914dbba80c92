/*
 * Destroys its game object a serialized number of seconds after Start, one by default.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
	[SerializeField]
	private float timer = 1f;

	private void Start()
	{
		Destroy(gameObject, timer);
	}
}
