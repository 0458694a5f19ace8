/*
 * Runs the car gallery, where a selects one of four cars. Each car has a required level, a price,
 * and a name that PlayerInfo uses as its ownership key. Start loads level and money once. Update
 * then shows Play for owned cars, Buy for cars that are unlocked and affordable, and neither
 * otherwise, and it hides the arrow at each end. The arrow handlers step a and hide both action
 * buttons so Update can set them again. BuyCar charges the price, marks the car owned and saves.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;



public class Galeri : MonoBehaviour



{

    /// <summary>
    /// These three arrays are indexed together by a, from 0 to 3, and must stay the same length and
    /// order.
    /// </summary>
    int[] CarLevels = { 0, 3, 4, 9 };

    int[] CarCosts = { 0, 500, 750, 5000 };

    string[] CarNames = { "firstcar", "secondcar", "thirdcar", "fourthcar" };



    public GameObject BuyButton;

    public GameObject PlayButton;

    public GameObject RightButton;

    public GameObject LeftButton;

    public PlayerInfo _PlayerInfo;



    int a;

    int level;

    int money;



    void Start()

    {
        _PlayerInfo.LoadPlayer();
        money = _PlayerInfo.returnMoney();
        level = _PlayerInfo.returnlevel();
    }



    void Update()

    {

        // Example: at level 3 with 600 money, car 2 needs level 4, so both buttons hide. Car 1
        // (level 3, cost 500) shows Buy unless it is owned. Ownership is checked next, so an owned
        // car shows Play even if its level or price is now out of reach.
        if (CarLevels[a] > level || CarCosts[a] > money)
        {
            BuyButton.SetActive(false);
            PlayButton.SetActive(false);
        }
        if (_PlayerInfo.isOwned(CarNames[a]))
        {
            PlayButton.SetActive(true);
            BuyButton.SetActive(false);
        }
        else if (!_PlayerInfo.isOwned(CarNames[a]) && CarLevels[a] <= level && CarCosts[a] <= money)
        {

            BuyButton.SetActive(true);
        }


        if (a == 3)
        {
            RightButton.SetActive(false);
        }
        if(a == 0)
        {
            LeftButton.SetActive(false);
        }

    }

    public void Right_Click()
    {
        // Re-shows the left arrow, which Update hides while a is 0.
        LeftButton.SetActive(true);
        if (a != 3)
        {
            a++;           
        }
        PlayButton.SetActive(false);
        BuyButton.SetActive(false);
        
    }

    public void Left_Click()
    {
        RightButton.SetActive(true);
        if (a != 0)
        {              
            a--; 
        }
        
        PlayButton.SetActive(false);
        BuyButton.SetActive(false);
    }

    public void TakeCar()
    {

        _PlayerInfo.setCurrentCar(a);

    }

    public void BuyCar()
    {
        _PlayerInfo.CHANGE_MONEY(-CarCosts[a]);
        // Money is read again so that Update judges affordability against the new balance. Level
        // is not re-read.
        money = _PlayerInfo.returnMoney();
        _PlayerInfo.changeCarStatus(CarNames[a], true);
        BuyButton.SetActive(false);
        _PlayerInfo.SavePlayer();
        if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
        {
            Social.ReportProgress("<achievement-id-car-purchase>", 100.0f, (bool success) => { });
        }



    }

}
