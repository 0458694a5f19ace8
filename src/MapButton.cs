/*
 * radarClick pauses the game at time scale 0, opens the big map and hides the radar button. resume
 * closes the map, restores time scale 1 and shows the button again.
 */
using UnityEngine;

public class MapButton : MonoBehaviour
{

    public GameObject CarControlUI;
    public GameObject BigMap;
    public GameObject radarButton;

	public void radarClick()
    {
        Time.timeScale = 0;
        BigMap.SetActive(true);
        radarButton.SetActive(false);

    }

    public void resume()
    {
        BigMap.SetActive(false);
        Time.timeScale = 1;
        radarButton.SetActive(true);
    }
}
