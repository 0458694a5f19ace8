/*
 * Gates entry to a race and sets it up. The trigger checks the shared isBusy flag in PlayerPrefs
 * and the selected car. It then shows RaceUI and marks the player busy until RaceFinish clears the
 * flag. RaceAccept places a racer at the spawn point, shows the race objects and countdown, and
 * enables raceupdate.
 */
using UnityEngine;
using UnityEngine.UI;
public class RaceStart : MonoBehaviour
{
    public GameObject RaceCar;
    public GameObject[] raceplayer;
    public GameObject RaceUI;
    private bool race;
    private float sayar = 3f;
    private int sayar1 ;
    public GameObject racespawn;
    private bool saybasla;
    public GameObject AcceptionMarker;
    public GameObject Sayac;
    public GameObject raceupdate;
    public ArabaButonlar _arababutonlar;
    private int aracsecici;
    public int racenumber = 0;
    public GameObject FirstMarker;

    public Animator warningTextAnimator;
    public GameObject WarningText;
    
    public GameObject RaceDestroys;



    public void RaceAccept()
    {
        RaceDestroys.SetActive(true);
        RaceCar.SetActive(true);
       race = true;
       Sayac.SetActive(true);

       // The object's name picks the racer index. RaceStart1 uses 1 and RaceStart2 uses 0, while
       // any other name keeps the last value, which starts at 0.
       if(gameObject.name == "RaceStart1") {aracsecici = 1 ;}
       else if(gameObject.name == "RaceStart2") {aracsecici = 0 ;}

       raceplayer[aracsecici].transform.rotation = racespawn.transform.rotation;
       raceplayer[aracsecici].transform.position= racespawn.transform.position;
       // Both velocities are zeroed so the racer carries no momentum from before the teleport.
       raceplayer[aracsecici].GetComponent<Rigidbody>().velocity = Vector3.zero;
       raceplayer[aracsecici].GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
       AcceptionMarker.SetActive(false);
       raceupdate.SetActive(true);
       _arababutonlar.SetGear(1);
       FirstMarker.SetActive(true);

    }

    private void OnTriggerEnter(Collider other) {
        
        

        // A missing isBusy key reads as 0, so a first run is never blocked.
        if(PlayerPrefs.GetInt("isBusy") == 0 || PlayerPrefs.HasKey("isBusy") == false)
        {

            // Races 1 and 2 require the matching CurrentCar string; otherwise a warning is shown
            // and isBusy stays unchanged. Race 3 accepts any car, and other racenumbers do
            // nothing.
            if(racenumber == 2 && PlayerPrefs.GetString("CurrentCar")== "2Car"){
                RaceUI.SetActive(true);
                PlayerPrefs.SetInt("isBusy", 1);
            }
            else if(racenumber == 1 && PlayerPrefs.GetString("CurrentCar")== "1Car"){
                RaceUI.SetActive(true);
                PlayerPrefs.SetInt("isBusy", 1);
            }
            else if(racenumber == 1 && PlayerPrefs.GetString("CurrentCar")!= "1Car"){
                WarningText.GetComponent<Text>().text = "You need Car 1 to enter this race!" ;
                WarningText.SetActive(true);
                warningTextAnimator.SetTrigger("OnTrigger");

            }
            else if(racenumber == 2 && PlayerPrefs.GetString("CurrentCar")!= "2Car"){
                WarningText.GetComponent<Text>().text = "You need Car 2 to enter this race!" ;
                WarningText.SetActive(true);
                warningTextAnimator.SetTrigger("OnTrigger");

            }
            else if(racenumber ==3){
                RaceUI.SetActive(true);
                PlayerPrefs.SetInt("isBusy", 1);

            }
            
        }
        
        
    }

}
