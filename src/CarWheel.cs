/*
 * Each frame, copies the world position and rotation reported by targetWheel onto this object's
 * transform, so it follows the wheel collider's simulated pose.
 */
using UnityEngine;

public class CarWheel : MonoBehaviour
{
    public WheelCollider targetWheel;
    Vector3 wheelPosition = new Vector3();
    Quaternion wheelRotation = new Quaternion();
    void Update()
    {
        targetWheel.GetWorldPose(out wheelPosition, out wheelRotation);
        transform.position = wheelPosition;
        transform.rotation = wheelRotation;
    }
}
