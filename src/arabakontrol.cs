/*
 * Drives a car through four wheel colliders from the on-screen controls. While the control UI is
 * active, Update copies the button flags and gear from ArabaButonlar and syncs the wheel meshes.
 * It computes speed and steers with either buttons or the steering wheel. It then sets a
 * speed-dependent steer range, drives wheels 2 and 3, and brakes all four. Engine rpm, torque and
 * horsepower come from wheel rpm, gear ratio and final drive. Engine rpm is also stored in
 * PlayerPrefs for ArabaButonlar's automatic shifting and sets the engine sound's pitch.
 */
using UnityEngine;
using UnityEngine.UI;

public class arabakontrol : MonoBehaviour
{
    public GameObject speedo;
    public GameObject speedoWheel;
    
    public GameObject CarControlUI;
    public GameObject gearObject;
    /// <summary>
    /// Flips between 1 and -1 on each GearClickUI call.
    /// </summary>
    int a = 1;
    [Header("Collider")]
    public WheelCollider[] Collider;
    [Header("Teker Mesh")]
    public Transform[] Mesh;
    [Header("Light")]
    public Material FrenMaterial;
    public Material GeriMaterial;
    public Material FarMaterial;

    [Space(15f)]
    public Rigidbody araba;
    public float SteerAngle;
    public int speedXZ;
    public int speedY;
    public int speedXYZ;
    public int speedwheel;
    public int Brake;
    
    float velocity;
    float steerang1;
    public float TotalTorque;
    public bool Auto;
    public bool gazbuton;
    public bool frenbuton;
    public bool sagbuton;
    public bool solbuton;
    int gear;
    float savesure;
    int WheelRpm;
    public AnimationCurve TorqueCurve;
    public float HorsePower;
    public float EngineRpm;
    /// <summary>
    /// This is the base of the rpm formula in Update, so a car at rest reads exactly this value.
    /// </summary>
    public int IdleRpm = 1000;
    public float FinalDrive = 3.5f;
    #region Buton - Direksiyon
    public bool steertype;
    public GameObject butonlar;
    public GameObject direksiyon;
    
    ArabaButonlar arabaButonlar;
    SteeringWheel steering;
    #endregion
    #region Araba Genel
    Vector3 spawn;
    Quaternion rot;
    #endregion
    public AudioSource arabases;
    void Start()
    {
        arabaButonlar = GameObject.Find("Arabalar").GetComponent<ArabaButonlar>();
        steering = GameObject.Find("Arabalar").GetComponent<SteeringWheel>();

        // Any other stored preference leaves steertype at its inspector value.
        if(PlayerPrefs.GetString("ButtonPrefer") == "Button")
        {
               steertype = true;
        }
        else if(PlayerPrefs.GetString("ButtonPrefer") == "Direksiyon")
        {
            steertype = false;
        }
    }
    public void ApplyLocalPos()
    //Teker Mesh
    {
        Vector3 pos;
        Quaternion quat;
        for (int i = 0; i <= 3; i++)
        {

            // Each mesh takes its collider's world pose, so the visible wheels follow suspension
            // and steering.
            Collider[i].GetWorldPose(out pos, out quat);
            Mesh[i].transform.position = pos;
            Mesh[i].transform.rotation = quat;
            if (i == 0 || i == 2)
                Mesh[i].Rotate(0, 0, 0);
        }
    }

    void Speedo()
    {
        Vector3 speed = araba.velocity;

        // Horizontal speed only, scaled by 5. Example: a velocity of (3, 1, 4) gives 5 × 5 = 25
        // whatever the y value.
        speedXZ = Mathf.Abs(System.Convert.ToInt32(5f * Mathf.Sqrt(speed.x * speed.x + speed.z * speed.z)));
        // Multiplies the mean rpm of wheels 2 and 3 by 60 and by the circumference of a 0.5-radius
        // wheel, then divides by 1000. Example: 100 rpm gives about 18.8.
        float speed1 = (Collider[3].rpm + Collider[2].rpm) / 2f * 60 * 2 * 3.14f * 0.5f / 1000f;
        speedwheel = System.Convert.ToInt32(speed1);
    }

    public void GearClickUI()
    {
        // Only the gear display and GeriMaterial change here, not the gear used for driving. Both
        // the Gear object and its text turn 180 degrees on every call, so two calls restore the
        // original orientation.
        a = a * (-1);
        if (a == 1)
        {
            GameObject.Find("Gear").GetComponentInChildren<Text>().text = "D";
            GameObject.Find("Gear").GetComponentInChildren<Text>().transform.Rotate(0, 0, 180);
            GameObject.Find("Gear").transform.Rotate(0, 0, 180);
            GeriMaterial.DisableKeyword("_EMISSION");
        }

        else if (a == -1)
        {
            GameObject.Find("Gear").GetComponentInChildren<Text>().transform.Rotate(0, 0, 180);
            GameObject.Find("Gear").transform.Rotate(0, 0, 180);
            GameObject.Find("Gear").GetComponentInChildren<Text>().text = "R";
            GeriMaterial.EnableKeyword("_EMISSION");

        }

    }

    void SteeringWheel()
    {


        for (int i = 0; i <= 1; i++)
        {
            // Both steered wheels get the same angle, scaled by the current speed-dependent
            // SteerAngle.
            Collider[i].steerAngle = steering.GetClampedValue() * SteerAngle;
        }

    }

    /// <summary>
    /// Right is evaluated first and left second. Both share velocity and write the same colliders,
    /// so with both held the left branch's result wins the frame. The wheels return toward 0 only
    /// while neither is held.
    /// </summary>
    void SteeringButton()
    {
        if (sagbuton == true)
        {
            float Steersmooth = Collider[0].steerAngle;
            // The target is 1.75 × SteerAngle, for example 70 degrees at low speed where
            // SteerAngle is 40. SmoothDamp starts from wheel 0's current angle and eases over
            // about 0.4 s.
            steerang1 = Mathf.SmoothDamp(Steersmooth, SteerAngle*1.75f , ref velocity, 0.4f);
            for (int i = 0; i <= 1; i++)
            {
                Collider[i].steerAngle = steerang1;
            }

        }
        else if (solbuton == false)
        {
            float Steersmooth = Collider[0].steerAngle;
            steerang1 = Mathf.SmoothDamp(Steersmooth, 0, ref velocity, 0.4f);
            for (int i = 0; i <= 1; i++)
            {
                Collider[i].steerAngle = steerang1;
            }

        }

        if (solbuton == true)
        {
            float Steersmooth = Collider[0].steerAngle;
            steerang1 = Mathf.SmoothDamp(Steersmooth, -SteerAngle * 1.75f, ref velocity, 0.4f);
            for (int i = 0; i <= 1; i++)
            {
                Collider[i].steerAngle = steerang1;
            }
        }
        else if (sagbuton == false)
        {
            float Steersmooth = Collider[0].steerAngle;
            steerang1 = Mathf.SmoothDamp(Steersmooth, 0, ref velocity, 0.4f);
            for (int i = 0; i <= 1; i++)
            {
                Collider[i].steerAngle = steerang1;
            }

        }
    }
    #region Gear
    float GearRatio()
    {
        float temp;
        // Reverse is negative, which flips the sign of drive torque. Gear 0, or any unlisted gear,
        // gives 0, so drive torque is zero and EngineRpm stays at IdleRpm.
        switch (gear)
        {
            case -1:
                temp = -3.5f;
                break;
            case 1:
                temp = 5.0f;// birinci vites
                break;
            case 2:
                temp = 3.5f; // ikinc vites
                break;
            case 3:
                temp = 2.5f;  //vb...
                break;
            case 4:
                temp = 1.7f;
                break;
            case 5:
                temp = 1.0f;
                break;
            default:
                temp = 0.0f;
                break;
        }
        return temp;
    }
    #endregion
    void Update()
    {
       
        // Stored before anything below runs, so this is the rpm from the last frame the UI was
        // active.
        PlayerPrefs.SetFloat("EngineRpm", EngineRpm);
        // Nothing below runs while the control UI is hidden, so the colliders keep their last
        // motor and brake torques.
        if (CarControlUI.activeSelf)
        {
            gazbuton = arabaButonlar.gazbuton;
            frenbuton = arabaButonlar.frenbuton;
            sagbuton = arabaButonlar.sagbuton;
            solbuton = arabaButonlar.solbuton;
            gear = arabaButonlar.gear;
            ApplyLocalPos();
            Speedo();



            if (steertype == true)
            {
                // Steering runs before SteerAngle is updated below, so it uses last frame's range.
                SteeringButton();
                direksiyon.SetActive(false);
                butonlar.SetActive(true);

            }
            else if (steertype == false)
            {
                SteeringWheel();
                direksiyon.SetActive(true);
                butonlar.SetActive(false);
            }



            speedo.GetComponent<Text>().text = speedXZ.ToString();
            speedoWheel.GetComponent<Text>().text = speedwheel.ToString();


            // At 40 or less the range is 40. From 41 to 70 it falls linearly, so 55 gives 25 and
            // 70 gives 10. Above 80 it is 10. From 71 to 80 no branch matches and the last value
            // stays.
            if (speedXZ > 40 && speedXZ <= 70)
            {
                SteerAngle = 80 - speedXZ;
            }
            else if (speedXZ > 80)
            {
                SteerAngle = 10;
            }
            else if (speedXZ <= 40)
            {
                SteerAngle = 40;
            }

            if (gazbuton == true)
            {
                for (int i = 2; i <= 3; i++)
                {
                    // Splits last frame's TotalTorque evenly between the two driven wheels.
                    Collider[i].motorTorque = TotalTorque / 2;
                
                }

            }
            else if (gazbuton == false)
            {
                for (int i = 2; i <= 3; i++)
                {
                    Collider[i].motorTorque = 0;
                }
            }

            if (frenbuton == true)
            {
                for (int i = 0; i <= 3; i++)
                {
                    // All four wheels get the same Brake torque, and FrenMaterial's emission turns
                    // on.
                    Collider[i].brakeTorque = Brake;
                }
                FrenMaterial.EnableKeyword("_EMISSION");

            }
            else if (frenbuton == false)
            {
                for (int i = 0; i <= 3; i++)
                {
                    Collider[i].brakeTorque = 0;
                }
                FrenMaterial.DisableKeyword("_EMISSION");
            }

            WheelRpm = System.Convert.ToInt32((Collider[3].rpm + Collider[2].rpm) / 2f);
            gearObject.GetComponent<Text>().text = gear.ToString();     
            // Example: wheels at 200 and 210 rpm average 205. In second gear (3.5) with a final
            // drive of 3.5, that gives 1000 + 205 × 12.25 = 3511.25.
            EngineRpm = IdleRpm + (WheelRpm * GearRatio() * FinalDrive);
            // Torque scales with the overall ratio, so lower gears deliver more of the curve's
            // value. HorsePower multiplies the curve value by rpm / 7121.
            TotalTorque = TorqueCurve.Evaluate(EngineRpm) * GearRatio() * FinalDrive;
            HorsePower = TorqueCurve.Evaluate(EngineRpm) * EngineRpm / 7121.0f;

        }

        // This runs even when the UI is hidden. Pitch is engine rpm in thousands, so idle gives
        // 1.0.
        arabases.pitch = EngineRpm / 1000;
    }
}
