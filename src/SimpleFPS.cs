/*
 * Shows frames per second, recomputed four times a second from the frames counted over the elapsed
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleFPS : MonoBehaviour {

    private float updateRate = 4.0f;
    public GameObject fpstext;

    private int frameCount = 0;
    private float dt = 0.0f;
    private float fps = 0.0f;


    void Update()
    {
        frameCount++;
        dt += Time.deltaTime;

        if (dt > 1.0 / updateRate)
        {
            // Example: 15 frames in 0.26 s gives about 57.7. Subtracting 0.25 instead of zeroing
            // carries the 0.01 s overshoot into the next window.
            fps = frameCount / dt;
            frameCount = 0;
            dt -= 1.0f / updateRate;
        }
        
        // The text is written every frame but shows the last computed value.
        fpstext.GetComponent<Text>().text= fps.ToString();
    }

}
