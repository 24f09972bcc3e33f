/*
 * Registers the object's AudioSource with AudioManager in Awake so it follows the voice setting,
 * and unregisters it on destroy so the list keeps no destroyed sources.
 */
using UnityEngine;
using PigeonCoopToolkit.Utillities;

public class AudioObject : MonoBehaviour
{
    private AudioSource audioSource;
    private bool havePlayAudio = false;
    public bool isPlayAwake;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        if (audioSource != null)
        {
            AudioManager.Instance.AddSource(audioSource);
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        // With isPlayAwake set, collisions never play the sound; otherwise the first Player hit
        // plays it, once only.
        if (!isPlayAwake && collision.gameObject.CompareTag(Tags.Player))
        {
            if (audioSource != null)
            {
                if (!havePlayAudio)
                {
                    audioSource.Play();
                    havePlayAudio = true;
                }
            }
        }
    }

    private void OnDestroy()
    {
        if (audioSource != null)
        {
            AudioManager.Instance.RemoveAudioSource(audioSource);
        }
    }
}
