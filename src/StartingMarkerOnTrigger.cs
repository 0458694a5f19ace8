/*
 * Opens the job selection prompt when anything enters this trigger. It does so only while isBusy
 * is 0 or not set.
 */
using UnityEngine;



public class StartingMarkerOnTrigger : MonoBehaviour

{

    public GameObject JobSelectionUI;




    void OnTriggerEnter(Collider starting_marker_collider)
    {
        if (PlayerPrefs.GetInt("isBusy") == 0)
        {
            JobSelectionUI.SetActive(true);
        }
    }

}
