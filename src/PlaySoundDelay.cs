/*
 * Plays the chosen clip on the given audio source once, delay seconds after the component starts,
 * by waiting in a coroutine.
 */
using System.Collections;
using UnityEngine;

public class PlaySoundDelay : MonoBehaviour
{
    [SerializeField] private AudioSource source;
    [SerializeField] private AudioClip clip;
    [SerializeField] private float delay;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(IDelay());
    }

    private IEnumerator IDelay()
    {
        yield return new WaitForSeconds(delay);
        source.clip = clip;
        source.Play();
    }
}
