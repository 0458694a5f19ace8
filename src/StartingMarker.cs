/*
 * Starts a bus job once the player accepts it at the job selection prompt. StartBusJob stores the
 * level and isBusy in PlayerPrefs, shows the first stop marker and calls BusSpawn. BusSpawn hides
 * the player's active car and puts the bus, at rest, at the spawn point. When the route ends,
 * BusDriverJob asks ReturnCurrentCar for the hidden car so it can show it again.
 */
using UnityEngine;

public class StartingMarker : MonoBehaviour
{
    public GameObject startingMarker;
    public GameObject BusDriver_FirstMarker;
    public GameObject JobSelectionUI;
    public GameObject otobus;
    public GameObject SpawnPoint;
    public GameObject currentCar;
    public GameObject Car1;
    public GameObject Car2;
    public GameObject Car3;
    public GameObject Car4;

    public void StartBusJob(int level)
    {
        // BusDriverMarkers reads this level back at each stop and passes it to
        // BusDriverJob.arttır.
        PlayerPrefs.SetInt("BusDriverJobLevel",level);
        PlayerPrefs.SetInt("isBusy", 1);
        BusDriver_FirstMarker.SetActive(true);
        BusSpawn();

        // The achievement is reported only for level 1 and only while signed in.
        if(GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated() && level == 1){
            Social.ReportProgress("<achievement-id-bus-job>", 100.0f, (bool success) => { });
        }
        
    }

    public void DenyBusJob()
    {
        startingMarker.SetActive(false);
        JobSelectionUI.SetActive(false);
    }

    public void BusSpawn()

    {
        // Takes the first active car of the four. If none is active, currentCar keeps whatever it
        // held before.
        if (Car1.activeSelf == true)
        {
            currentCar = Car1;
        }
        else if (Car2.activeSelf == true)
        {
            currentCar = Car2;
        }
        else if (Car3.activeSelf == true)
        {
            currentCar = Car3;
        }
        else if (Car4.activeSelf == true)
        {
            currentCar = Car4;
        }
        // Only hidden, not moved. BusDriverJob puts the car at a fixed spot when the job ends.
        currentCar.SetActive(false);


        otobus.SetActive(true);
        otobus.transform.position = SpawnPoint.transform.position;
        otobus.transform.rotation = Quaternion.Euler(-0.758f, -96.536f, 4.985f);
        // Only linear velocity is cleared, not angular velocity.
        otobus.GetComponent<Rigidbody>().velocity = Vector3.zero;
        JobSelectionUI.SetActive(false);

    }

    public GameObject ReturnCurrentCar()
    {
        return currentCar;
    }
    
}
