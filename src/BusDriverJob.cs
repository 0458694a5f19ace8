/*
 * Counts completed bus stops and pays out when a full route is done. Each stop marker calls arttır
 * with the job level from PlayerPrefs. When current reaches max, the count resets and OnFinish
 * runs. OnFinish gives the level's XP and money and takes the car that the matching StartingMarker
 * hid. It puts that car back at a fixed position, re-shows the job and race start markers, hides
 * the bus and clears isBusy.
 */
using UnityEngine;

public class BusDriverJob : MonoBehaviour
{
    public PlayerInfo _PlayerInfo;
    public GameObject FirstMarker;
    public int current;
    public int max;
    GameObject currentCar;
    public GameObject bus;
    public StartingMarker _startingMarker1;
    public StartingMarker _startingMarker2;
    public GameObject BusStarting1;
    public GameObject BusStarting2;
    public GameObject RaceStart1;
    public GameObject RaceStart2;

    public void arttır(int level)
    {

        current++;
        // Uses ==, so current has to start below max. It starts again from 0 for the next job.
        if (current == max)
        {
            current = 0;
            OnFinish(level);
        }
        
    }

    private void OnFinish(int level)
    {
        // Level 1 pays 105 XP and 200 money. Level 2 pays 130 XP and 300 money. Only these two
        // levels pay and pick a car; for any other level, currentCar keeps its earlier value.
        if (level == 1)
        {
            _PlayerInfo.ADD_XP(105);
            _PlayerInfo.CHANGE_MONEY(200);
            currentCar = _startingMarker1.ReturnCurrentCar();
        }

        else if (level == 2)
        {
            _PlayerInfo.ADD_XP(130);
            _PlayerInfo.CHANGE_MONEY(300);
            currentCar = _startingMarker2.ReturnCurrentCar();
        }

        FirstMarker.SetActive(false);
        // The car returns to this fixed point rather than to the place it was hidden.
        currentCar.transform.position = new Vector3(211.0942f, 22.50496f, -302.1783f);
        BusStarting1.SetActive(true);
        BusStarting2.SetActive(true);
        RaceStart2.SetActive(true);
        RaceStart1.SetActive(true);
        bus.SetActive(false);
        currentCar.SetActive(true);
        // Setting isBusy to 0 lets the job starting triggers offer jobs again.
        PlayerPrefs.SetInt("isBusy", 0);
    }

}
