/*
 * Turns the object once about a single local axis until it reaches rotateAngle, then snaps to the
 * exact target. The turn starts on the first Player contact, through StartRotate, or with
 * isStartRotate already set. Each physics step adds angleSpeed*deltaTime and reads back that
 * axis's angle; z takes priority over x, and y is used when neither is set. Start fixes the target
 * rotation using the other two starting angles.
 */
using UnityEngine;
using PigeonCoopToolkit.Utillities;

public class RotateObject : MonoBehaviour
{
    public float angleSpeed;
    //到达目标的偏移量
    public float angleOff = 0.3f;
    //到达指定角度
    public float rotateAngle;
    public bool rotateX;
    public bool rotateY;
    public bool rotateZ;
    public bool isStartRotate;
    private bool haveFinish = false;
    private Quaternion targetQuaternion;

    void Start()
    {
        targetQuaternion = GetTargetRotate();
    }

    void FixedUpdate()
    {
        if (isStartRotate)
        {
            var curAxisValue = this.rotateAxis();
            // Negative targets are mapped into 0..360 to match the angles read back: -90 becomes
            // 270.
            var targetAngle = rotateAngle >= 0 ? rotateAngle : (360 + rotateAngle);
            var dValue = Mathf.Abs(curAxisValue - targetAngle);
            // Example: with a target of 90 and angleOff 0.3, the turn stops once the read angle is
            // between 89.7 and 90.3.
            if (dValue <= angleOff)
            {
                // Snapping removes the small error left over from stepping.
                transform.localRotation = targetQuaternion;
                this.isStartRotate = false;
                haveFinish = true;
            }
        }
    }

    float rotateAxis()
    {
        if (rotateZ)
        {
            transform.Rotate(0, 0, angleSpeed * Time.deltaTime, Space.Self);
            return transform.localEulerAngles.z;
        }

        if (rotateX)
        {
            transform.Rotate(angleSpeed * Time.deltaTime, 0, 0, Space.Self);
            // Euler x reads only -90 to 90, so the whole turn is read from the heights of up and
            // forward, which are cos x and -sin x.
            var up = transform.localRotation * Vector3.up;
            var forward = transform.localRotation * Vector3.forward;
            return (Mathf.Atan2(-forward.y, up.y) * Mathf.Rad2Deg + 360) % 360;
        }
        transform.Rotate(0, angleSpeed * Time.deltaTime, 0, Space.Self);
        return transform.localEulerAngles.y;
    }


    public void StartRotate()
    {
        this.isStartRotate = true;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag(Tags.Player))
        {
            if (!haveFinish)
            {
                StartRotate();
            }
        }
    }

    /// <summary>
    /// Uses the same axis priority as rotateAxis, and keeps the other two Euler angles as they were
    /// at Start.
    /// </summary>
    public Quaternion GetTargetRotate()
    {
        if (rotateZ)
        {
            var localX = transform.localEulerAngles.x;
            var localY = transform.localEulerAngles.y;
            return Quaternion.Euler(localX, localY, rotateAngle);

        } else if (rotateX)
        {
            var localZ = transform.localEulerAngles.z;
            var localY = transform.localEulerAngles.y;
            return Quaternion.Euler(rotateAngle, localY, localZ);
        }
        else
        {
            var localZ = transform.localEulerAngles.z;
            var localX = transform.localEulerAngles.x;
            return Quaternion.Euler(localX, rotateAngle, localZ);
        }
    }
}
