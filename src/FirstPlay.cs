/*
 * Shows the first-play setup screen until a transmission type has been chosen, and the main menu
 * otherwise. Only the transmission handler sets isFirstPlay, so choosing just a button preference
 * does not end setup.
 */
using UnityEngine;

public class FirstPlay : MonoBehaviour {

    public GameObject FirstPlayUI;
    public GameObject MainUI; 

    void Start()
    {
        if (!PlayerPrefs.HasKey("isFirstPlay"))
        {
            FirstPlayUI.SetActive(true);
        }
        else
        {
            MainUI.SetActive(true);
        }
    }

    public void FirstPlayScreenButtonPrefer(string type)
    {
        PlayerPrefs.SetString("ButtonPrefer", type);
    }
   
    public void FirstPlayScreenTransmissionType(string type)
    {
        PlayerPrefs.SetString("TransmissionType", type);
        PlayerPrefs.SetInt("isFirstPlay",1);
    }
}
