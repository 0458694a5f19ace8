/*
 * Ends a Rub job when any collider enters this trigger. It pays 20 money and 5 XP for each stop
 * counted in RubCount, so 4 stops give 80 money and 20 XP. It then undoes what
 * RubJobStartingMarker.StartRubJob set up. It re-shows the job and race start markers, hides Rub
 * and its markers, shows the player's car again and clears isBusy.
 */
using UnityEngine;

using UnityEngine.UI;



public class RubFinish : MonoBehaviour

{

    public GameObject RubCounter;

    int RubCount;

    public RubJobStartingMarker _rubJobStartingMarker;

    GameObject currentCar;

    public PlayerInfo _PlayerInfo;

    public GameObject Rub;

    public GameObject RubMarkersFile;

    public GameObject RaceStart1;

    public GameObject RaceStart2;

    public GameObject RubStart;

    public GameObject BusStarting1;

    public GameObject BusStarting2;

    void OnTriggerEnter(Collider other)
    {
        RubCount = PlayerPrefs.GetInt("RubCount");
        RubCounter.SetActive(false);
        _PlayerInfo.CHANGE_MONEY(RubCount * 20);
        _PlayerInfo.ADD_XP(5 * RubCount);
        gameObject.SetActive(false);
        BusStarting1.SetActive(true);
        BusStarting2.SetActive(true);
        RaceStart2.SetActive(true);
        RaceStart1.SetActive(true);
        RubStart.SetActive(true);
        Rub.SetActive(false);
        // The car comes back at Rub's spawn point, because RubSpawn moved it there before hiding
        // it.
        _rubJobStartingMarker.ReturnOldCar();
        RubMarkersFile.SetActive(false);
        PlayerPrefs.SetInt("isBusy", 0);

    }

}
