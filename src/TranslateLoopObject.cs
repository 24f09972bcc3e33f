/*
 * Moves the object back and forth between its starting position and toX or toY, with no end. A
 * vertical mover loses its Rigidbody in Awake and is moved by Translate. A horizontal mover keeps
 * its Rigidbody and is driven by setting its velocity.
 */
using UnityEngine;
using PigeonCoopToolkit.Utillities;

public class TranslateLoopObject : MonoBehaviour
{
    //是否垂直运动
    public bool isVertical;
    public float moveOff;
    public float speed;
    private float fromX;
    public float toX;
    private float fromY;
    public float toY;
    private float curTarget;
    private Rigidbody rigidBody;

    void Awake()
    {
        rigidBody = GetComponent<Rigidbody>();
        if (isVertical)
        {
            curTarget = toY;
            fromY = transform.position.y;
            Destroy(rigidBody);
        }
        else
        {
            curTarget = toX;
            fromX = transform.position.x;
        }
    }

    void FixedUpdate()
    {
        if (isVertical)
        {
            var nowY = transform.position.y;
            var yOff = Mathf.Abs(nowY - curTarget);
            if (yOff <= moveOff)
            {
                // Example: from x 0 with toX 5, moveOff 0.1 and speed 2, it moves right at 2 until
                // x reaches 4.9, then heads back to 0.
                curTarget = curTarget == toY ? fromY : toY;
            }
            var dValue = nowY - curTarget;
            // Only the sign is kept, so the speed stays constant and never eases near the ends.
            dValue = dValue > 0 ? -1 : 1;
            transform.Translate(Vector3.up * dValue * speed * Time.deltaTime, Space.World);
        }
        else
        {
            var nowX = transform.position.x;
            var xOff = Mathf.Abs(nowX - curTarget);
            if (xOff <= moveOff)
            {
                curTarget = curTarget == toX ? fromX : toX;
            }
            var dValue = nowX - curTarget;
            dValue = dValue > 0 ? -1 : 1;
            rigidBody.velocity = Vector3.right * dValue * speed;
        }
    }
}
