/*
 * Applies the inspector's full-screen resolution, 800 by 450 by default. It saves the size to
 * PlayerPrefs and forces a 16:9 camera aspect.
 */
using UnityEngine;

public class Resoulution : MonoBehaviour
{
    public int xx = 800;
    public int yy = 450;
    public Camera cam;

    public void Resolution()
    {
        Screen.SetResolution(xx,yy,true);
        PlayerPrefs.SetInt("Resolution_X",xx);
        PlayerPrefs.SetInt("Resolution_Y", yy);
        cam.aspect = 1.7777778f;
    }

}
