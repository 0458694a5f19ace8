/*
 * Offers and sets up the Rub job. Entering the trigger while isBusy is 0 opens the job prompt, and
 * DenyRubJob hides this marker and the prompt. StartRubJob zeroes the counter in PlayerPrefs and
 * on screen, then shows the end marker, the counter and the Rub stop markers. It hides the other
 * start markers by name, swaps the player's active car for Rub at the spawn point and sets isBusy.
 * ReturnOldCar shows the stored car again when RubFinish ends the job.
 */
using UnityEngine;

using UnityEngine.UI;



public class RubJobStartingMarker : MonoBehaviour

{

    public GameObject RubUI;

    public GameObject RubCounterUI;

    public GameObject RubEndingMarker;

    public GameObject RubAmmountText;

    public GameObject Rub;

    public GameObject RubSelectionMarker;


    public GameObject currentCar;

    public GameObject Car1;

    public GameObject Car2;

    public GameObject Car3;

    public GameObject Car4;

    public GameObject SpawnPoint;

    public GameObject RubMarkers;

    void OnTriggerEnter(Collider other)
    {
        if (PlayerPrefs.GetInt("isBusy") == 0)
        {
            RubUI.SetActive(true);
        }

    }

    public void DenyRubJob()
    {

        RubSelectionMarker.SetActive(false);
        RubUI.SetActive(false);

    }

    public void StartRubJob()
    {
        RubAmmountText.GetComponent<Text>().text = "0";
        PlayerPrefs.SetInt("RubCount", 0);
        RubEndingMarker.SetActive(true);
        RubCounterUI.SetActive(true);
        // GameObject.Find finds only active objects, so these markers must be active when the job
        // starts. RubFinish re-shows them for the next run.
        GameObject.Find("BusStarting1").SetActive(false);
        GameObject.Find("BusStarting2").SetActive(false);
        GameObject.Find("RaceStart2").SetActive(false);
        GameObject.Find("RaceStart1").SetActive(false);
        GameObject.Find("RubStarting").SetActive(false);
        RubMarkers.SetActive(true);
        RubSpawn();
        PlayerPrefs.SetInt("isBusy", 1);

    }



    public void RubSpawn()

    {
        // Takes the first active car of the four. If none is active, currentCar keeps its previous
        // value.
        if (Car1.activeSelf)
        {
            currentCar = Car1;
        }
        else if (Car2.activeSelf)
        {
            currentCar = Car2;
        }
        else if (Car3.activeSelf)
        {
            currentCar = Car3;
        }
        else if (Car4.activeSelf)
        {
            currentCar = Car4;
        }
        currentCar.SetActive(false);


        Rub.SetActive(true);
        Vector3 ctr = SpawnPoint.transform.position;
        Rub.transform.position = ctr;
        Rub.transform.rotation = Quaternion.identity;
        // Clearing both velocities stops Rub from carrying motion over from its last run.
        Rub.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Rub.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        RubUI.SetActive(false);

        // The hidden car is moved to the spawn point too, so ReturnOldCar shows it there rather
        // than where it was left.
        currentCar.transform.position = ctr;
        currentCar.transform.eulerAngles = new Vector3(0, 19.082f, 0);

    }

    public void ReturnOldCar()
    {
        currentCar.SetActive(true);
    }

}
