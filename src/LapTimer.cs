/*
 * Runs the race clock and lap display while this object is active. Update advances two clocks from
 * the same frame time. One is a precise seconds total in saliseA, which ReturnMilisecond exposes
 * as milliseconds. The other is a tenths, seconds and minutes counter written to the three Text
 * objects. The selected race is whichever of RaceCar1 to RaceCar3 is active, checked in that
 * order, and it decides which CheckpointMain feeds the display. ResetSettings zeroes both clocks
 * and all three checkpoint counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class LapTimer : MonoBehaviour
{
    private float milisalise;
    /// <summary>
    /// salise, saniye and dakika are static, so every LapTimer instance shares the same counter.
    /// </summary>
    public static float salise;
    public static int saniye;
    public static int dakika;
    private long Milisalise;
    public GameObject Salise;
    public GameObject Saniye;
    public GameObject Dakika;
    public GameObject Checkpoint1;
    public GameObject Checkpoint2;
    public GameObject Checkpoint3;
    public GameObject Lap;
    public GameObject TotalLap;

    public CheckpointMain _checkpoint1;
    public CheckpointMain _checkpoint2;
    public CheckpointMain _checkpoint3;

    public GameObject RaceCar1;
    public GameObject RaceCar2;
    public GameObject RaceCar3;

    private int totalPoint;
    public float saliseA;


    void Start(){
        


        if(RaceCar1.activeSelf==true)
        {
            totalPoint = _checkpoint1.ReturnCheckpointAmmount();
        }
        else if(RaceCar2.activeSelf ==true)
        {
            totalPoint = _checkpoint2.ReturnCheckpointAmmount();
        }
        else if(RaceCar3.activeSelf ==true)
        {
            totalPoint = _checkpoint3.ReturnCheckpointAmmount();
        }
        
        // Shows the checkpoint amount plus one. If no RaceCar is active, totalPoint stays 0 and
        // this shows 1.
        TotalLap.GetComponent<Text>().text = (totalPoint +1).ToString();
    }
     void Update()
    {

        saliseA += Time.deltaTime;
        milisalise = saliseA * 1000 ;
        // Convert.ToInt64 rounds to nearest, so 2.0004 s gives 2000.4 and then 2000 ms.
        Milisalise = System.Convert.ToInt64 (milisalise);
        // salise counts tenths of a second. At 60 frames per second, each frame adds about 0.17.
        salise += Time.deltaTime*10;
    
        

        if(salise < 10)
        {
             Salise.GetComponent<Text>().text = "0" + ((int)salise).ToString();
        }
        else
        {
             Salise.GetComponent<Text>().text = salise.ToString("F0");
        }
       

        if(saniye >= 10){
            Saniye.GetComponent<Text>().text = saniye.ToString("F0");
        }
        else{
            Saniye.GetComponent<Text>().text = "0"+saniye.ToString("F0");
        }
        

        // Ten tenths make one second, and below, 60 seconds make one minute.
        if (salise >= 10)
        {
            salise = 0;
            saniye ++;
        }

        if(saniye >=60)
        {
            saniye =0 ;
            dakika ++ ;

        }

        if(dakika >= 10)
        {
            Dakika.GetComponent<Text>().text = dakika.ToString("F0");          
        }
        else
        {
            Dakika.GetComponent<Text>().text = "0"+dakika.ToString("F0");   
        }

        // The Lap text shows the raw checkpoint count of the selected race.
        if(RaceCar1.activeSelf ==true )
        {
            Lap.GetComponent<Text>().text =  _checkpoint1.checkpoint().ToString();
        }
        else if(RaceCar2.activeSelf ==true )
        {
            Lap.GetComponent<Text>().text =  _checkpoint2.checkpoint().ToString();
        }
        else if(RaceCar3.activeSelf ==true )
        {
            Lap.GetComponent<Text>().text =  _checkpoint3.checkpoint().ToString();
        }


        
    }

    public long ReturnMilisecond(){

        return Milisalise;
    }
     
     public void ResetSettings(){
         salise = 0 ;
         saniye = 0;
         dakika = 0;
         milisalise =0;
         Milisalise = 0;
         saliseA = 0;
         _checkpoint1.ResetCheckPointCount();
         _checkpoint2.ResetCheckPointCount();
         _checkpoint3.ResetCheckPointCount();
        
     }

     public string ReturnTimeString(){
         // A fixed "0" leads the minutes and the seconds are not padded, so 1 minute 5 seconds
         // gives "01:5".
         return "0" + dakika.ToString() + ":" + saniye.ToString();
     }
    
}
