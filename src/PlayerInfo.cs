/*
 * Keeps the player's level, XP, money and four car-ownership flags. They are loaded from
 * SaveSystem in Start and saved every 10 seconds and whenever the current car changes. Each frame,
 * Update refreshes the money, level and XP bar texts and checks for a level-up. At most one level
 * is gained per frame, leftover XP carries into the new level, and progress is reported through
 * Unity's Social API. Other scripts change state through ADD_XP, CHANGE_MONEY and the car methods,
 * and the new values reach disk on the next save.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

public class PlayerInfo : MonoBehaviour
{
    public int level;
    public int xp;
    public int money;
    private float time;
    /// <summary>
    /// XP needed to leave each zero-based level. At level 0, 100 XP moves the player to displayed
    /// level 2. Level 14, past the last entry, is the top: the bar measures it against the last.
    /// </summary>
    int[] levelmax = new int[] {  100,300,500,750,1000,1250,1500,1750,2000,2500,3000,3500,4000,5000 };
	public bool firstcar  = true;
    public bool secondcar = false;
    public bool thirdcar= false;
    public bool fourthcar = false;
	public int currentcar;
	

    // When the level of xp equals the max amount of xp that the next level needs, make level up.

    void Start()
    {
        LoadPlayer();
    }

    

    /// <summary>
    /// Unknown names count as not owned.
    /// </summary>
    public bool isOwned(string carname){
		
		if(carname=="firstcar"){ return firstcar;}
        else if(carname=="secondcar"){return secondcar;}
        else if(carname=="thirdcar"){return thirdcar;}
        else if(carname=="fourthcar"){return fourthcar;}
        else{return false;}
	}

    /// <summary>
    /// Names other than the four known ones are ignored.
    /// </summary>
    public void changeCarStatus(string carname, bool status){
        if(carname=="firstcar"){firstcar= status;}
        else if(carname=="secondcar"){secondcar= status;}
        else if(carname=="thirdcar"){thirdcar= status;}
        else if(carname=="fourthcar"){fourthcar = status;}
    }  

    public void setCurrentCar(int car){
        currentcar = car;
        SavePlayer();
    } 
    public int returnCurretCar(){return currentcar;}
    void Update()
    {
        
         
        time += Time.deltaTime;

        // Saves after every 10 seconds of play, and time restarts at 0 after each save.
        if( time >= 10f){
            SavePlayer(); 
            time=0; 
        }
        



        MoneyText.GetComponent<TMPro.TextMeshProUGUI>().text ="$" + money.ToString("F0");

        
        // Clamps the index so that levels at or past the end of levelmax use the last threshold
        // for the bar.
        levelLenght = levelmax[Mathf.Min(level, levelmax.Length - 1)];
        
        
        levelText.GetComponent<TMPro.TextMeshProUGUI>().text = (level+1).ToString("F0");

        // The length check stops any level-up past the last entry. Only one level is gained per
        // frame, so a large XP gain climbs over several frames.
        if ( level < levelmax.Length && xp >= levelmax[level] )
        { 
            LEVEL_UP();
                    // This is checked after LEVEL_UP, so level 1 here means the player has just
                    // reached displayed level 2.
                    if(level==1){
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_2",100.0f, (bool success) => {
                                                  
                                               });}



                    if(level==9){
                        Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_10",100.0f, (bool success) => {
                                                  
                                               });}
            

        }

        // The division is done in float because levelLenght is a float. For example, 150 XP
        // against 300 gives 50.
        float increaseSpeed = xp / levelLenght * 100;
        levelbar.GetComponent<Slider>().value = increaseSpeed;
        levelbartext.GetComponent<TMPro.TextMeshProUGUI>().text = xp.ToString("F0") +"/"+ levelLenght.ToString("F0");


        }


    public void CHANGE_MONEY(int ammount)
    {
        MoneyChangeText.SetActive(true);

        // With an amount of 0, only the change text object is shown, and money and its text stay
        // as they were.
        if(ammount < 0){
        
        money = money + ammount; 
        MoneyChangeText.GetComponent<Text>().text = "$" + ammount.ToString("F0"); 
        MoneyChangeTextx.color = new Color32(139, 0, 0, 255);

        
    }
        else if(ammount > 0){
        
        money = money + ammount;
        MoneyAnimation.SetTrigger("OnMoneyChange");
        MoneyChangeText.GetComponent<Text>().text = "$" + ammount.ToString("F0"); 
        MoneyChangeTextx.color = new Color32(133, 187, 101, 255); 

        

             }
    }

    /// <summary>
    /// Adds to level rather than setting it.
    /// </summary>
    public void setLevel(int lewel){
        level += lewel;
    }
    public int returnlevel(){return level; }
    public int returnxp(){return xp; }
    public int returnMoney(){ return money; }

    public void SavePlayer(){
        Debug.Log("Saved");
        SaveSystem.SavePlayer(this);
    }

    public void LoadPlayer(){
 
        PlayerData data = SaveSystem.LoadPlayer();
        // Without a save file, every field keeps its inspector or default value.
        if(data == null){ return; }

        level = data.level;
        money = data.money;
        xp = data.xp;
        currentcar = data.currentcar;
        firstcar = data.firstcar;
        secondcar = data.secondcar;
        thirdcar = data.thirdcar;
        fourthcar = data.fourthcar;
        
    }
	
    public void LEVEL_UP()
    {
        
        level = level + 1;
        // Subtracts the threshold of the level just left and carries the rest. For example, level
        // 0 with 130 XP becomes level 1 with 30.
        xp = xp -  levelmax[level-1] ;

        if(PlayGamesPlatform.Instance.IsAuthenticated()){
                    Social.ReportScore(level,"YOUR_LEADERBOARD_ID_LEVEL",(bool succes) => {});
        }


        
    }
   
    public void ADD_XP(int addXp)
    {
        xp = xp + addXp;
        // Also copies xp to PlayerPrefs as a float. The file written by SavePlayer holds xp as
        // well.
        PlayerPrefs.SetFloat("XP", xp);
        

    }



        public GameObject MoneyChangeText;
        public Animator MoneyAnimation;
        public Text MoneyChangeTextx;
        public GameObject MoneyText;
        private float levelLenght;
   
     

        public GameObject levelbar;
        public GameObject levelText;
        public GameObject levelbartext;

    
       

        public GameObject leveluptext;
        public Animator LevelAnimationText;

}
