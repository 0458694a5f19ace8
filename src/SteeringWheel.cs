using UnityEngine;

/// <summary>
/// The on-screen steering wheel, on "Arabalar" beside ArabaButonlar. While it is held, the
/// pointer's turn around the wheel's centre turns it, up to maximumSteeringAngle either way;
/// released, it goes back to the centre. arabakontrol reads GetClampedValue().
/// </summary>
public class SteeringWheel : MonoBehaviour
{
    public GameObject wheel;
    public float maximumSteeringAngle = 200f;
    public float wheelReleasedSpeed = 200f;

    float wheelAngle;
    float pointerAngle;
    bool wheelHeld;

    public void WheelDown()
    {
        wheelHeld = true;
        pointerAngle = PointerAngle();
        // Like the buttons' keys, "wheel" exists only while the wheel is held.
        PlayerPrefs.SetString("wheel", "dolu");
    }

    public void WheelUp()
    {
        wheelHeld = false;
        PlayerPrefs.DeleteKey("wheel");
    }

    void Update()
    {
        if (wheelHeld)
        {
            // A clockwise turn of the pointer steers right, which is a positive angle.
            float angle = PointerAngle();
            wheelAngle = Mathf.Clamp(wheelAngle - Mathf.DeltaAngle(pointerAngle, angle), -maximumSteeringAngle, maximumSteeringAngle);
            pointerAngle = angle;
        }
        else
        {
            wheelAngle = Mathf.MoveTowards(wheelAngle, 0, wheelReleasedSpeed * Time.deltaTime);
        }
        wheel.transform.rotation = Quaternion.Euler(0, 0, -wheelAngle);
    }

    float PointerAngle()
    {
        Vector3 fromCentre = Input.mousePosition - wheel.transform.position;
        return Mathf.Atan2(fromCentre.y, fromCentre.x) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// From -1 at full lock left to 1 at full lock right.
    /// </summary>
    public float GetClampedValue()
    {
        return wheelAngle / maximumSteeringAngle;
    }
}
