/*
 * Loads prefabs, plays voice clips on the main camera's AudioSource and vibrates the device unless
 * shake is turned off.
 */
using UnityEngine;

public static class Util
{
    public static GameObject GetObjectByPath(string path)
    {
        return Resources.Load<GameObject>(path);
    }

    /// <summary>
    /// Plays Resources/Voice/voiceName on the main camera's source, which follows the voice
    /// setting.
    /// </summary>
    public static void PlayVoice(string voiceName, float volume, bool oneShot)
    {
        var source = Camera.main.GetComponent<AudioSource>();
        var clip = Resources.Load<AudioClip>("Voice/" + voiceName);
        // A one-shot plays over whatever the source is doing and leaves its clip and volume as
        // they were; otherwise both are replaced and the clip restarts.
        if (oneShot)
        {
            source.PlayOneShot(clip, volume);
        }
        else
        {
            source.clip = clip;
            source.volume = volume;
            source.Play();
        }
    }

    public static void ShakeMobile()
    {
        if (!UserDataManager.Instance.IsCloseShake)
        {
            Handheld.Vibrate();
        }
    }
}
