using UnityEngine;

/// <summary>
/// Plays the scene's clips by name on this object's AudioSource; set up on Awake.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundPlayer : MonoBehaviour
{
    public AudioClip[] Clips;

    static SoundPlayer instance;
    AudioSource source;

    void Awake()
    {
        instance = this;
        source = GetComponent<AudioSource>();
    }

    public static void PlaySound(string name, float volume)
    {
        foreach (AudioClip clip in instance.Clips)
        {
            if (clip.name == name)
            {
                instance.source.clip = clip;
                instance.source.volume = volume;
                instance.source.Play();
            }
        }
    }
}
