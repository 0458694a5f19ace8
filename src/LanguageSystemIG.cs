/*
 * Sets the in-game menu and HUD labels to Turkish or English once, when the scene starts, using
 * the language code stored in PlayerPrefs under CurrentLanguage. Any other stored code leaves
 * every label with its scene-authored text. This includes the empty string that GetString returns
 * for a missing key.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LanguageSystemIG : MonoBehaviour
{

    /// <summary>
    /// All eleven references must be assigned in the Inspector, because both language branches
    /// write to every one of them.
    /// </summary>
    public GameObject mainMenu, gamePaused, resumeGame, BusDriverDescription, BusDriverDescription2, Race1Description, Race2Description,Race3Description, RaceLapTime, RubOffer, RubAmmount;

    // Start is called before the first frame update
    void Start()
    {
        // The language is read only here in Start, so changing CurrentLanguage mid-scene relabels
        // nothing until the scene is loaded again.
        if (PlayerPrefs.GetString("CurrentLanguage") == "tr")
        {
            mainMenu.GetComponent<TextMeshProUGUI>().text = "Ana Menu";
            // gamePaused, RaceLapTime and RubAmmount use legacy UI Text while the rest use
            // TextMeshProUGUI, and GetComponent returns null if the type doesn't match.
            gamePaused.GetComponent<Text>().text = "Oyun  Duraklatıldı";
            resumeGame.GetComponent<TextMeshProUGUI>().text = "Devam";
            RaceLapTime.GetComponent<Text>().text = "Sure";
            BusDriverDescription.GetComponent<TextMeshProUGUI>().text = "Otobus soforu ariyoruz! Oduller: 105XP, 200$";
            BusDriverDescription2.GetComponent<TextMeshProUGUI>().text = "Otobus soforu ariyoruz! Oduller: 130XP 300$";
            Race1Description.GetComponent<TextMeshProUGUI>().text = "Beni yenebilir misin?";
            Race2Description.GetComponent<TextMeshProUGUI>().text = "Beni yenebilir misin? Oduller: 130XP 350$";
            Race3Description.GetComponent<TextMeshProUGUI>().text = "Beni yenebilir misin? Oduller: 150XP 350$";
            RubAmmount.GetComponent<Text>().text = "Toplanan cop:";
            RubOffer.GetComponent<TextMeshProUGUI>().text = "Copcu ariyoruz! Cop basina 20$ ve 5XP(Odulleri almak için copleri geri getir)";
          
        }
            
        else if (PlayerPrefs.GetString("CurrentLanguage") == "en")
        {
            mainMenu.GetComponent<TextMeshProUGUI>().text = "Main Menu";
            gamePaused.GetComponent<Text>().text = "Game Paused";
            resumeGame.GetComponent<TextMeshProUGUI>().text = "Resume";
            RaceLapTime.GetComponent<Text>().text = "Time";
            BusDriverDescription.GetComponent<TextMeshProUGUI>().text = "We are looking for bus driver! Rewards: 105XP, 200$";
            BusDriverDescription2.GetComponent<TextMeshProUGUI>().text = "We are looking for bus driver! Rewards: 130XP 300$";
            Race1Description.GetComponent<TextMeshProUGUI>().text = "Do you want to race with me?";
            Race2Description.GetComponent<TextMeshProUGUI>().text = "Do you want to race with me? Rewards: 130XP 350$";
            RubAmmount.GetComponent<Text>().text = "Ammount of rub:"; 
            RubOffer.GetComponent<TextMeshProUGUI>().text = "Looking for a garbage collector! Rewards: 20$ and 5XP per garbage. (Take them back to get your rewards)";
            Race3Description.GetComponent<TextMeshProUGUI>().text = "Do you want to race with me? Rewards: 150XP 350$";
        }
    }
  
}
