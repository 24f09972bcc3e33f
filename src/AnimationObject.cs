/*
 * Plays the object's Animation once, on the first collision with a Player-tagged object;
 * havePlayAnim makes later hits do nothing.
 */
using UnityEngine;
using PigeonCoopToolkit.Utillities;

public class AnimationObject : MonoBehaviour
{
    private bool havePlayAnim = false;

    private void OnCollisionEnter(Collision collision)
    {
        if (!havePlayAnim && collision.gameObject.CompareTag(Tags.Player))
        {
            havePlayAnim = true;
            GetComponent<Animation>().Play();
        }
    }
}
