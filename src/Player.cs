using UnityEngine;

/// <summary>
/// Runs along x at speedX. A bounce takes the velocity over until ResetStatus gives the run back.
/// </summary>
public class Player : MonoBehaviour
{
    public float speedX;
    private Rigidbody rigidBody;
    private LevelControl levelControl;
    private bool isForced = false;

    void Awake()
    {
        rigidBody = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        if (!isForced)
        {
            rigidBody.velocity = new Vector3(speedX, rigidBody.velocity.y, 0);
        }
    }

    public void SetLevelControl(LevelControl levelControl)
    {
        this.levelControl = levelControl;
    }

    public void BeForced()
    {
        isForced = true;
    }

    public void ResetStatus()
    {
        isForced = false;
        rigidBody.velocity = Vector3.zero;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag(Tags.Terrain))
        {
            levelControl.PlayerDied();
        }
    }
}
