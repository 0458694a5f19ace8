/*
 * Collects the respawn cubes at start and follows whichever vehicle is active each frame.
 * Relocation goes through a nearest-cube search. Respawn starts a countdown that Update ticks
 * down, and the button comes back when it ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Moves the active vehicle to the nearest respawn cube. The manual respawn also sets it upright,
/// keeping its heading, and then has a 29-second cooldown.
/// </summary>
public class RespawnSystem : MonoBehaviour
{
    public List<Transform> CubesList = new List<Transform>();
    private Transform target;
    public int number;
    public GameObject Car1;
    public GameObject Car2;
    public GameObject Car3;
    public GameObject Car4;
    public GameObject Bus;
    public GameObject Rub;
    Transform[] Cubes;

    float savesure;
    float sayar = 29;
    bool isRespawn;
    public GameObject RespawnCounter;
    Vector3 spawn;
    Quaternion rot;
    public GameObject RespawnButton;
    void Start()
    {
        for (int i = 1; i < number; i++)
        {
            // With number 5 this finds RESPAWNCUBE (1) to (4). Deactivating each cube hides it but
            // leaves its position readable for the distance search.
            GameObject TheChildGameObject = GameObject.Find("RESPAWNCUBE (" + i + ")");
            CubesList.Add(TheChildGameObject.GetComponent<Transform>());
            TheChildGameObject.SetActive(false);
        }
    }
    void Update()
    {
        // Car1 is checked on its own, so the chain below overrides it: with Car1 and Car3 both
        // active, the target is Car3. With no vehicle active, the previous target is kept.
        if(Car1.activeSelf)
        {
            target = Car1.transform;
        }
        if (Rub.activeSelf)
        {
            target = Rub.transform;
        }
        else if (Car2.activeSelf)
        {
            target = Car2.transform;
        }
        else if (Car3.activeSelf)
        {
            target = Car3.transform;
        }
        else if (Car4.activeSelf)
        {
            target = Car4.transform;
        }
        else if (Bus.activeSelf)
        {
            target = Bus.transform;
        }

        if (isRespawn)
        {
            sayar -= Time.deltaTime;
            // Convert.ToInt32 rounds to the nearest whole number, so 28.6 seconds left shows 29.
            if(sayar <= 0)
            {
                RespawnButton.SetActive(true);
                RespawnCounter.SetActive(false);
                isRespawn = false;
            }  
            else  
                RespawnCounter.GetComponent<TextMeshProUGUI>().text = Convert.ToInt32(sayar).ToString();
        }
    }
    public void Respawn()
    {
        RespawnButton.SetActive(false);
        RespawnCounter.SetActive(true);
        sayar = 29;
        savesure = 0;
        RespawnCounter.GetComponent<TextMeshProUGUI>().text = 29.ToString();
        // Yaw is read before the move, so the car can be set upright facing the same way with
        // pitch and roll cleared.
        float rotY = target.transform.eulerAngles.y;
        // Needs at least one cube. Otherwise GetClosestCube returns null and this line throws.
        target.position = GetClosestCube(CubesList).position;
        // Clearing both velocities stops the body from carrying its old momentum into the new
        // spot.
        target.GetComponent<Rigidbody>().velocity = Vector3.zero;
        target.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        target.transform.rotation = Quaternion.Euler(0, rotY, 0);

        isRespawn = true;
        
    }
    /// <summary>
    /// Same relocation, but without the upright reset, the cooldown or any UI change.
    /// </summary>
    public void WaterRespawn()
    {
            target.position = GetClosestCube(CubesList).position;
            target.GetComponent<Rigidbody>().velocity = Vector3.zero;
            target.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }
        /// <summary>
        /// Linear scan from the target's current position. The strict comparison keeps the earlier
        /// cube on a tie, and an empty list returns null.
        /// </summary>
        Transform GetClosestCube(List<Transform> cubes)
        {
            Transform tMin = null;
            float minDist = Mathf.Infinity;
            Vector3 currentPos = target.position;
            foreach (Transform t in cubes)
            {
                float dist = Vector3.Distance(t.position, currentPos);
                if (dist < minDist)
                {
                    tMin = t;
                    minDist = dist;
                }
            }
            return tMin;
    }
}
