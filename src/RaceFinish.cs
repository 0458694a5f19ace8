/*
 * A finish-line trigger that ends one race. If the player's car crosses after at least one lap on
 * the linked CheckpointMain, the race is won. The LapTimer's milliseconds become the reported
 * score, and racenumber picks the XP, money and achievement rewards. If the racer object's
 * collider arrives first instead, the lose screen shows. Either way, the shared tail resets the
 * timer, hides the race and frees race entry.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

public class RaceFinish : MonoBehaviour
{
    public GameObject RaceStartScript;
    private RaceStart raceStart;
    public PlayerInfo _PlayerInfo;
    private CheckpointMain checkpoint;
    public GameObject checkpointscript;
    public GameObject RaceCar;
    public GameObject WinUI;
    public GameObject LoseUI;
    public GameObject racer;
    private float milisalise;
    private long Milisalise;
    public GameObject AcceptionMarker;
    public GameObject LapTimer;
    public GameObject WinText;
    public int racenumber =0;
    public GameObject RaceDestroys;
    public LapTimer _LapTimer;

    void Start()
    {
        raceStart = RaceStartScript.GetComponent<RaceStart>();
        checkpoint = checkpointscript.GetComponent<CheckpointMain>();
    }

    private void OnTriggerEnter(Collider other) {
        // Before the first lap is counted, a crossing by the player matches neither branch and is
        // ignored.
        if(other == RaceCar.GetComponent<MeshCollider>() && checkpoint.lap >= 1)
        {
            Milisalise = _LapTimer.ReturnMilisecond(); 



            WinUI.SetActive(true);
            raceStart.RaceCar.SetActive(false);
            raceStart.raceplayer[0].GetComponent<Rigidbody>().velocity = Vector3.zero;
            // Race 1 gives 101 XP and 250 money, race 2 gives 130 and 350, and race 3 gives 150
            // and 350. Any other racenumber gives nothing but still shows the win.
            if(racenumber == 1){
                _PlayerInfo.ADD_XP(101);
                _PlayerInfo.CHANGE_MONEY(250);
                if(PlayGamesPlatform.Instance.IsAuthenticated()){
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_RACE_1",100.0f, (bool success) => {});
                    Social.ReportScore(Milisalise, "YOUR_LEADERBOARD_ID_RACE_1",(bool success) => {});

                }

            }else if(racenumber == 2){
                _PlayerInfo.ADD_XP(130);
                _PlayerInfo.CHANGE_MONEY(350);
                if(PlayGamesPlatform.Instance.IsAuthenticated()){
                    Social.ReportProgress("YOUR_ACHIEVEMENT_ID_RACE_2",100.0f, (bool success) => {});
                    Social.ReportScore(Milisalise, "YOUR_LEADERBOARD_ID_RACE_2",(bool success) => {});

                }
            }else if(racenumber == 3){
                _PlayerInfo.ADD_XP(150);
                _PlayerInfo.CHANGE_MONEY(350);
                if(PlayGamesPlatform.Instance.IsAuthenticated()){
                    Social.ReportScore(Milisalise, "YOUR_LEADERBOARD_ID_RACE_3",(bool success) => {});

                }
            }



            WinText.GetComponent<Text>().text = _LapTimer.ReturnTimeString();
        }
        else if(other == racer.GetComponent<MeshCollider>())
        {
            LoseUI.SetActive(true);
            raceStart.RaceCar.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            // Any other collider leaves the race running and skips the reset below.
            return;
        }
        
        // Runs after a win or a loss. It resets the timer and checkpoints, hides the race
        // objects, shows the entry marker again, and clears isBusy so a new race can be joined.
        _LapTimer.ResetSettings();
        RaceDestroys.SetActive(false);
        AcceptionMarker.SetActive(true);
        LapTimer.SetActive(false);
        gameObject.SetActive(false);
        PlayerPrefs.SetInt("isBusy", 0);
    
    }
}
