/*
 * Slides the gallery camera along x toward the slot of the selected car. Each frame, SmoothDamp
 * eases the camera from its current x toward setposx[CurrentCar] over about 0.3 seconds, carrying
 * one velocity value between frames. The click handlers change only CurrentCar, keeping it within
 * 0 to MaxCar.
 */
using UnityEngine;
using UnityEngine.UI;
public class GaleriKamera : MonoBehaviour
{
    #region Kamera Degiskenler
    bool sagclick;
    public float[] setposx = { 5, 16, 27, 38, 49, 60, 71 };
    float temppos;
    /// <summary>
    /// Kept across frames because SmoothDamp updates it through ref.
    /// </summary>
    float velocity = 0;
    public int MaxCar = 4;
    public string[] CarName;
    public Text cartext;
    int CurrentCar;
    #endregion
    void Update()
    {
        if (sagclick)
        {

            temppos = transform.position.x;
            temppos = Mathf.SmoothDamp(temppos, setposx[CurrentCar], ref velocity, 0.3f);
            transform.position = new Vector3(temppos, transform.position.y, transform.position.z);
        }
        else if (!sagclick)
        {

            temppos = transform.position.x;
            temppos = Mathf.SmoothDamp(temppos, setposx[CurrentCar], ref velocity, 0.3f);
            transform.position = new Vector3(temppos, transform.position.y, transform.position.z);

        }

    }
    public void SagClick()
    {
        // With MaxCar at 4, CurrentCar runs from 0 to 4, which gives x values 5, 16, 27, 38 and
        // 49. setposx must therefore have more entries than MaxCar.
        if (CurrentCar < MaxCar)
        {
            CurrentCar++;
            sagclick = true;
        }
    }
    public void SolClick()
    {
        if (CurrentCar >= 1)
        {
            CurrentCar--;
            sagclick = false;
        }
    }
}
