/*
 * Holds the state of the on-screen driving controls: throttle, brake, the left and right flags,
 * and the selected gear. The car controller copies these each frame. Press and release handlers
 * set each flag and mirror it as a PlayerPrefs key, which is set on press and deleted on release.
 * Start reads the transmission choice saved at first play and shows either the automatic D/R
 * toggle or the manual up/down buttons. In automatic mode, Update shifts gears from the engine rpm
 * that the car controller stores in PlayerPrefs. CarChange cycles which of three car objects is
 * shown.
 */
using UnityEngine;

public class ArabaButonlar : MonoBehaviour
{
    public bool gazbuton;
    public bool frenbuton;
    public bool sagbuton;
    public bool solbuton;
    /// <summary>
    /// A value of -1 means reverse and 1 to 5 mean the forward gears. The car controller's
    /// GearRatio turns any other value, including 0, into a zero ratio.
    /// </summary>
    public int gear;


    public GameObject[] Araba;
    /// <summary>
    /// Index of the shown entry in Araba, stepped by CarChange.
    /// </summary>
    int a;
    
    bool Auto;
    float EngineRpm;
    public GameObject autoD;
    public GameObject autoR;
    public GameObject gearup;
    public GameObject geardown;
    public GameObject gearind;
    public GameObject auto;
    public GameObject manuel;

    void Start()
    {
        // Any other stored value, or no stored value, selects the manual layout.
        if(PlayerPrefs.GetString("TransmissionType") == "Auto")
        {
            auto.SetActive(true);

            geardown.SetActive(false);
            gearup.SetActive(false);
            gearind.SetActive(false);
            Auto = true;
            autoD.SetActive(true);
            // Automatic starts in first gear. Manual keeps whatever gear already holds.
            gear = 1;
        }
        else
        {
            auto.SetActive(false);
            geardown.SetActive(true);
            gearup.SetActive(true);
            gearind.SetActive(true);
            manuel.SetActive(true);
            Auto = false;
        }
    }


    void Update()
    {

        // This is whatever the car controller stored last, so it can lag by a frame.
        EngineRpm = PlayerPrefs.GetFloat("EngineRpm");
        if (Auto == true)
        {
            // Shifts up above 6200 rpm and down below 3000, in the forward gears only, so reverse
            // stays. At most one shift happens per frame.
            if(EngineRpm > 6200 && gear > 0 && gear < 5)
            {
            
                    gear++;
                
            }
            else if(EngineRpm < 3000 && gear > 1 )
            {
                    gear--;
                   
            }

               
          
            
        }
    }

    public void ThrottleDown()
    {
        gazbuton = true;
        // ThrottleUp deletes this key, so while the key exists the button is held. The brake and
        // side buttons below follow the same pattern.
        PlayerPrefs.SetString("gaz", "dolu");
    }

    public void ThrottleUp()
    {
        gazbuton = false;
        PlayerPrefs.DeleteKey("gaz");
    }

    public void BrakeDown()
    {   
        frenbuton = true;
        PlayerPrefs.SetString("fren", "dolu");
    }
    public void BrakeUp()
    {
        frenbuton = false;
        PlayerPrefs.DeleteKey("fren");

    }
    public void SagDown()
    {
        sagbuton = true;
        PlayerPrefs.SetString("manuelsag", "dolu");
    }
    public void SagUp()
    {
        sagbuton = false;
        PlayerPrefs.DeleteKey("manuelsag");

    }
    public void SolDown()
    {
        solbuton = true;
        PlayerPrefs.SetString("manuelsol", "dolu");

    }
    public void SolUp()
    {
        solbuton = false;
        PlayerPrefs.DeleteKey("manuelsol");
    }

    public void GearUp()
    {
        // Capped at 5, the highest gear GearRatio gives a ratio for.
        if(gear < 5)
        {
             gear++;
        }
       
    }
    public void GearDown()
    {
        // Example: from 1 a press gives 0, which has a zero ratio and so works as neutral, and the
        // next press gives -1 (reverse). No press goes below -1.
        if (gear > -1)
        {
            gear--;
        }
    }

    public void SetGear(int Value)
    {

        // Unlike GearUp and GearDown, this takes the value as given.
        gear = Value;
    }

    public void CarChange()
    {
        // Steps a through 0, 1, 2 and back to 0. Example: a = 2 fails the test and resets to 0.
        // Only the first three Araba entries are used, so the array needs at least three.
        if (a < 2 && a >= 0)
        {
            a++;
        }

        else
        {
            a = 0;
        }

        // Hides all three and then shows the chosen one, so exactly one of them is active
        // afterwards.
        Araba[0].SetActive(false);
        Araba[1].SetActive(false);
        Araba[2].SetActive(false);
        Araba[a].SetActive(true);

    }

    public void AutoDpress()
    {
        // Pressing D switches to reverse and shows the R button in its place. AutoRpress is the
        // mirror image and returns to first gear.
        gear = -1;
        autoD.SetActive(false);
        autoR.SetActive(true);
    }

    public void AutoRpress()
    {
        gear = 1;
        autoR.SetActive(false);
        autoD.SetActive(true);
    }
}
