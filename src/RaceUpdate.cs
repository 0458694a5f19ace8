using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Pre-race countdown. The cars are held still every frame while a three-second counter runs down.
/// </summary>
public class RaceUpdate : MonoBehaviour
{
    public GameObject RaceCar;
    public GameObject[] raceplayer;
    private float sayar = 3f;
    private int sayar1 ;
    public GameObject laptimer;
    public GameObject Sayac;
    
    
    
    void Update()
    {
        
        RaceCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
        raceplayer[0].GetComponent<Rigidbody>().velocity = Vector3.zero;
        raceplayer[1].GetComponent<Rigidbody>().velocity = Vector3.zero;

           sayar -= Time.deltaTime;
           // Convert.ToInt32 rounds to nearest, so 3 shows until 2.5 and "Start" shows from 0.5 to
           // -0.5. At -1 the counter hides, starts again from 3 for the next race, and this object
           // disables itself, releasing the cars.
           sayar1 = System.Convert.ToInt32(sayar);
       
        Sayac.GetComponent<Text>().text = sayar1.ToString();
        if(sayar1 == 0)
        {
            Sayac.GetComponent<Text>().text = "Start";
            laptimer.SetActive(true);
        }
        else if(sayar1 == -1 )
        {
            Sayac.SetActive(false);
            sayar = 3f;
            laptimer.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
