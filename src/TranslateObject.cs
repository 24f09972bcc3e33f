/*
 * Slides the object along x after the first Player contact, at the player's speedX, until its
 * local x is within xOff of targetX. It then stops, freezes every position and rotation axis, and
 * can stop its AudioSource.
 */
using UnityEngine;
using PigeonCoopToolkit.Utillities;
public class TranslateObject : MonoBehaviour
{
    public float targetX;
    public float xOff = 0.5f;
    private Rigidbody rigidBody;
    private bool isStartMove;
    private bool haveFinish = false;
    public bool needStopAudio;
    private Player player;
    private float xSpeed;

    // Use this for initialization
    void Start()
    {
        rigidBody = GetComponent<Rigidbody>();
        // Needs an object tagged Player, with a Player component, to exist when Start runs.
        player = GameObject.FindWithTag(Tags.Player).GetComponent<Player>();
        this.xSpeed = player.speedX;
    }

    void FixedUpdate()
    {
        if (isStartMove)
        {
            // Velocity is set again on each physics step, so collisions or gravity cannot slow the
            // slide, and y and z motion stay at zero.
            rigidBody.velocity = new Vector3(xSpeed, 0, 0);
            if (Mathf.Abs(transform.localPosition.x - targetX) <= xOff)
            {
                rigidBody.velocity = Vector3.zero;
                isStartMove = false;
                haveFinish = true;
                rigidBody.constraints = RigidbodyConstraints.FreezePositionX |
                                        RigidbodyConstraints.FreezePositionY |
                                        RigidbodyConstraints.FreezePositionZ |
                                        RigidbodyConstraints.FreezeRotationX |
                                        RigidbodyConstraints.FreezeRotationY |
                                        RigidbodyConstraints.FreezeRotationZ;
                StopAudio();
            }
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag(Tags.Player))
        {
            // haveFinish keeps a later contact from starting the slide again.
            if (!haveFinish)
            {
                isStartMove = true;
            }
        }
    }

    void StopAudio()
    {
        if (needStopAudio)
        {
            AudioSource audio = this.GetComponent<AudioSource>();
            if (audio != null)
            {
                audio.Stop();
            }
        }
    }

}
