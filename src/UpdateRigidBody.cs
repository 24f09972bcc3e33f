/*
 * Every frame, writes the attached Rigidbody's velocity back to itself; with no Rigidbody it does
 * nothing.
 */
using UnityEngine;

public class UpdateRigidBody : MonoBehaviour
{
    private Rigidbody rigidBody;

    void Start()
    {
        rigidBody = GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (rigidBody != null)
        {
            rigidBody.velocity = rigidBody.velocity;
        }
    }
}
