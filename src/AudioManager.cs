/*
 * Keeps a list of registered AudioSources and keeps their mute flag in step with the saved
 * voice-off setting. A new source is muted on registration, and RefreshAudioSources, which the
 * IsCloseVoice setter calls, reapplies the setting to every source.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager
{
    private static AudioManager instance;

    public List<AudioSource> sources = new List<AudioSource>();

    private AudioManager()
    {
    }

    public static AudioManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AudioManager();
            }
            return instance;
        }
    }

    public void AddSource(AudioSource source)
    {
        sources.Add(source);
        source.mute = UserDataManager.Instance.IsCloseVoice;
    }

    public void RemoveAudioSource(AudioSource source)
    {
        if (sources.Contains(source))
        {
            sources.Remove(source);
        }
    }

    public void RefreshAudioSources()
    {
        foreach (var source in sources)
        {
            source.mute = UserDataManager.Instance.IsCloseVoice;
        }
    }
}
