/*
 * Each Rub stop marker works like a bus stop. A slow enough arrival plays the stop animation, and
 * Rub is held still while inside. After more than three seconds inside without leaving, the marker
 * hides itself and adds one to RubCount in PlayerPrefs and on screen. RubFinish later pays out
 * that count. Unlike the bus markers, these markers activate no next marker.
 */
using UnityEngine;

using UnityEngine.UI;



public class RubMarkers : MonoBehaviour
{
    public Rigidbody rub;
    public GameObject AnimationCanvas;
    public Animator animator;
    public GameObject RubAmmountText;
    int RubCount;

    private float sure;

    void OnTriggerEnter(Collider collider)
    {
        
        if (rub.velocity.magnitude <= 20)
        {
            rub.velocity = Vector3.zero;
            Time.timeScale = 0;
            AnimationCanvas.SetActive(true);
            animator.SetTrigger("OnMarkerEnter");
            Time.timeScale = 1;
        }

        
    }

    void OnTriggerStay(Collider other)
    {
        // Time inside accumulates at any speed. OnTriggerExit resets it, and so does a completed
        // stop.
        sure += Time.deltaTime;  
        if (sure <= 3)
        {
            rub.velocity = Vector3.zero;

        }
        else if (sure > 3)
        {
            sure = 0;
            gameObject.SetActive(false);
            AnimationCanvas.SetActive(false);
            // The shared tally lives in PlayerPrefs, so every marker adds to the same count, which
            // StartRubJob sets to 0. Without the key, this field's own value is used instead.
            if (PlayerPrefs.HasKey("RubCount"))
            {
                RubCount = PlayerPrefs.GetInt("RubCount");
            }

            RubCount = RubCount + 1;
            PlayerPrefs.SetInt("RubCount", RubCount);
            RubAmmountText.GetComponent<Text>().text = PlayerPrefs.GetInt("RubCount").ToString();
        }
    }

    void OnTriggerExit(Collider other)
    {
        sure = 0;
    }

 }
