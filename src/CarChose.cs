/*
 * Sets up the scene on start. It clears isBusy and applies the inspector's full-screen resolution
 * with a fixed 16:9 camera aspect. It then stores the current car for the races and shows the
 * matching car object.
 */
using UnityEngine;

public class CarChose : MonoBehaviour
{
    public GameObject araba0;
    public GameObject araba1;
    public GameObject araba2;
    public GameObject araba3;

    public int xx;
    public int yy;
    public Camera cam;

    public PlayerInfo _PlayerInfo; 

    void Start()
    {
        PlayerPrefs.SetInt("isBusy",0);
        Screen.SetResolution(xx,yy,true);
        // 1.7777778 is 16 divided by 9.
        cam.aspect = 1.7777778f;
        int cur = _PlayerInfo.returnCurretCar();
        // The races know the cars by their old names, "1Car" for car 0.
        PlayerPrefs.SetString("CurrentCar", (cur + 1) + "Car");
        // Car indices 0 to 3 each show one object, and any other index shows none. Choosing car 0
        // while signed in to Play Games also reports an achievement as complete.
        if (cur == 0)
        {
            araba0.SetActive(true);
            if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
            {
                Social.ReportProgress("<achievement-id-gallery>", 100.0f, (bool success) => { });
            }
        }
        if (cur == 1)
        {
            araba1.SetActive(true);
        }
        if (cur == 2)
        {
            araba2.SetActive(true);

        }
        if (cur == 3)
        {
            araba3.SetActive(true);
        }
    }

}
