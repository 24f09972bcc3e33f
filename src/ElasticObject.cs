/*
 * Gives the player a one-time push on first contact: it adds fixed amounts to the player's x and y
 * velocity, flags the player as forced and plays a sound.
 */
using UnityEngine;
using PigeonCoopToolkit.Utillities;
using Object = UnityEngine.Object;

public class ElasticObject : MonoBehaviour
{
    public float xForceSpeed;
    public float yForceSpeed;
    private bool haveForce = false;
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag(Tags.Player) && !haveForce)
        {
            
            var player = collision.gameObject.GetComponent<Rigidbody>();
            // Without a Rigidbody, haveForce stays false and a later contact can still push. The z
            // velocity is set to 0.
            if (player)
            {
                var olderVec = player.velocity;
                player.velocity = new Vector3(olderVec.x + xForceSpeed, olderVec.y + yForceSpeed, 0);
                collision.gameObject.GetComponent<Player>().BeForced();
                haveForce = true;
                Util.PlayVoice("eclap",1f, true);
            }
        }
    }
}
