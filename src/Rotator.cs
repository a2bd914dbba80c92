using UnityEngine;

public class Rotator : MonoBehaviour
{
    [SerializeField] private Vector3 rotationDir = Vector3.zero;

    void Update()
    {
        // Spins by rotationDir degrees per second, independent of frame rate.
        transform.Rotate(rotationDir * Time.deltaTime);
    }
}
