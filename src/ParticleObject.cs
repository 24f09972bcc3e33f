/*
 * Hides its child particle systems at Start and shows all of them on the first Player contact;
 * haveActive prevents a second run.
 */
using UnityEngine;
using PigeonCoopToolkit.Utillities;


public class ParticleObject : MonoBehaviour
{
    public bool haveActive = false;
    private ParticleSystem[] particles;

    private void Awake()
    {
        // Without includeInactive, this finds only the systems on objects that are active at
        // Awake.
        particles = GetComponentsInChildren<ParticleSystem>();
    }

    private void Start()
    {
        foreach (var particle in particles)
        {
            particle.gameObject.SetActive(false);
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
            
        if (collision.gameObject.CompareTag(Tags.Player))
        {
            if (!haveActive)
            {
                haveActive = true;
                foreach (var particle in particles)
                {
                    particle.gameObject.SetActive(true);
                }
            }
        }
    }
}
