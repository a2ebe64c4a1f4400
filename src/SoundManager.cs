using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoSingleton<SoundManager>
{
    public List<AudioClip> clips;

    /// <summary>
    /// Plays the clip of that name once; names with no clip play nothing.
    /// </summary>
    public static void PlaySound(string name)
    {
        var clip = Instance.clips.FirstOrDefault(p => p.name == name);
        if (clip)
        {
            Instance.GetComponent<AudioSource>().PlayOneShot(clip);
        }
    }
}
