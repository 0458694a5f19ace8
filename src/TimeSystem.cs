/*
 * Derives a game clock from the sun's orbit. Each frame the sun and moon turn 1 degree per second
 * about zeropoint. The sun's angle is rebuilt from its distance to its start point, and 15 degrees
 * count as one hour, so a game hour lasts 15 seconds. Set hours swap the skybox and call
 * TurnLights once per day; the once-flags reset at hour 23.
 */
using System;
using UnityEngine;
using TMPro;

public class TimeSystem : MonoBehaviour
{
    double mesafe;
    Vector3 sunStart;
    public int r = 2285;
    double alfa;
    double alfa2;
    bool buyuktur,sıfırdır;
    double dakika;
    public int acılıssaat = 18;
    public int kapanıssaat = 9;
    double saat;
    public GameObject Saat;
    public GameObject Dakika;
    public CreateLights _CreateLights;
    bool isDone1, isDone2;
    int saat2,dakika2;
    public GameObject moon;
    public GameObject sun;
    public Vector3 zeropoint;
    public Material moonMaterial;
    public Material sunMaterial;
    void Start()
    {
        sunStart = sun.transform.position;
        saat = 0;
    }
    void Update()
    {
        // These locals shadow the fields, so the display and hour checks below use the previous
        // frame's values.
        int saat = (int)this.saat;
        int dakika = (int)this.dakika;
        mesafe = Vector3.Distance(sunStart,sun.transform.position);
        // Law of cosines on the chord, with r taken as the orbit radius; the constant converts
        // radians to degrees. For alfa 97.5, the clock reads 6 hours and 30 minutes.
        alfa = Math.Acos(1.0 - mesafe * mesafe / (2 * r * r))*57.29577951308232;

        if(buyuktur)
        {
            alfa2 = (360.0-alfa);
            this.saat = alfa2/15;
            this.dakika = alfa2%15/15*60;
        }
        else
        {
            this.saat = alfa/15;
            double dakikaDegeri = alfa % 15 / 15 * 60;
            this.dakika = (int)dakikaDegeri;
        }
        if (saat <= 9)
        {
            Saat.GetComponent<TextMeshProUGUI>().text = "0" + saat.ToString();
        }
        else
        {
            Saat.GetComponent<TextMeshProUGUI>().text = Convert.ToString(saat);
        }
        if (saat == 24)
        {
            Saat.GetComponent<TextMeshProUGUI>().text = "00";
        }
        if(saat == 23)
        {
            isDone1 = false;
            isDone2 = false;
        }
        if (dakika <= 9)
        {
            Dakika.GetComponent<TextMeshProUGUI>().text = "0" + dakika.ToString();
        }
        else if (dakika>59)
        {
            Dakika.GetComponent<TextMeshProUGUI>().text = "00";
        }
        else
        {
            Dakika.GetComponent<TextMeshProUGUI>().text = Convert.ToString(dakika);
        }
        // Acos only reaches 180, so this flag marks the second half of the orbit, where 360 minus
        // alfa is used. The 179 and 1 limits keep it from flipping back and forth.
        if (alfa > 179)
        {
            buyuktur=true;
        }
        if (alfa < 1)
        {
            buyuktur=false;
        }
        if (saat == 19)
        {
                        RenderSettings.skybox = moonMaterial;
                            RenderSettings.sun = moon.GetComponent<Light>();

        }
        if(saat == 5)
        {
            if (dakika <= 35 && dakika >= 25)
            {
                RenderSettings.skybox = sunMaterial;
                            RenderSettings.sun = sun.GetComponent<Light>();

            }
        }
        // Hour 9 turns the lights off and the fog on, and hour 18 does the reverse. Each runs once
        // until hour 23 clears the flags.
        if (saat == kapanıssaat && !isDone1)
        {
            _CreateLights.TurnLights(false);
            RenderSettings.fog = true;
            isDone1 = true;
        }
        if(saat == acılıssaat && !isDone2)
        {
            _CreateLights.TurnLights(true);
            RenderSettings.fog = false;
            isDone2 = true;
        }


// Makes the object spin around
        moon.transform.RotateAround(zeropoint, Vector3.right, 1f * Time.deltaTime);
        moon.transform.LookAt(zeropoint);
        
        sun.transform.RotateAround(zeropoint, Vector3.right, 1f * Time.deltaTime);
        sun.transform.LookAt(zeropoint);
    }
}
