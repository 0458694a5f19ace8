/*
 * Runs one stop on a bus route. A slow enough arrival plays the stop animation. The bus is then
 * held still while it stays inside. After more than three seconds inside without leaving, the
 * marker reports the stop to BusDriverJob, hides itself and the animation canvas, and activates
 * nextOne. The markers thus form a chain that is visited one at a time.
 */
using UnityEngine;

public class BusDriverMarkers : MonoBehaviour {
    public GameObject nextOne;
    public BusDriverJob _BusDriverJob;
    public Rigidbody otobus;
    public GameObject AnimationCanvas;
    public Animator animator;
    private float sure;

    private void OnTriggerEnter(Collider collider)
    {
        // Only an arrival at a speed magnitude of 20 or less starts the animation.
        if(otobus.velocity.magnitude <= 20)
        {
           otobus.velocity = Vector3.zero;
            Time.timeScale = 0;
            AnimationCanvas.SetActive(true);
            animator.SetTrigger("OnMarkerEnter");
            Time.timeScale = 1;
        }

    }
    private void OnTriggerStay(Collider other)
    {
        // sure is reset when a stop completes or the bus leaves. Time spent inside at any speed adds up.
        sure += Time.deltaTime;
        if (sure <= 3)
        {
            otobus.velocity = Vector3.zero;
        }
        else if (sure > 3)
        {
            sure = 0;
            // The job level saved by StartingMarker.StartBusJob picks the reward when the route
            // ends.
            _BusDriverJob.arttır(PlayerPrefs.GetInt("BusDriverJobLevel"));
            gameObject.SetActive(false);
            AnimationCanvas.SetActive(false);
            // Hiding this marker and enabling nextOne moves the route on to the next stop.
            nextOne.SetActive(true);

        }
    }
    private void OnTriggerExit(Collider other)
    {
        sure = 0;
    }
    
}
