/*
 * While the player stays in the trigger, each physics step adds windForce*deltaTime to the
 * player's x velocity; windForce 5 with a 0.02 step adds 0.1 per step.
 */
using UnityEngine;

public class WindObject : MonoBehaviour
{
    public float windForce;

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag(Tags.Player))
        {
            var rigidBody = other.GetComponent<Rigidbody>();
            var velocity = rigidBody.velocity;
            rigidBody.velocity = new Vector3(velocity.x + windForce * Time.deltaTime, velocity.y, velocity.z);
        }
    }
}
