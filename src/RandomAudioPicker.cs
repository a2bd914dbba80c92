using UnityEngine;

public class RandomAudioPicker : MonoBehaviour
{
    [SerializeField] private AudioSource source;
    [SerializeField] private AudioClip[] clips;

    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range excludes its upper bound, so every clip can be picked. An empty
        // array fails here.
        var index = Random.Range(0, clips.Length);
        source.clip = clips[index];
        source.Play();
    }
}
