using UnityEngine;

/// <summary>
/// Ties audio pitch to game speed so slow motion lowers the sound.
/// </summary>
[RequireComponent(typeof(AudioSource))]
class PitchTimeScaler : MonoBehaviour
{
    [SerializeField] public float BasePitch = 1f;
    [SerializeField] public float ScalingFactor = 1f;
    private AudioSource _audio;
    

    // Start is called before the first frame update
    private void Start()
    {
        _audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // At timeScale 0.5, a factor of 1 gives pitch 0.5 and a factor of 0.5 gives 0.75.
        var newPitch = 1f - (1f - Time.timeScale) * ScalingFactor;
        _audio.pitch = BasePitch * newPitch;
    }
}
