/*
 * Each frame, turns the wheel by 5 degrees per second about its own z axis. It also turns each of
 * the first twelve Chair-tagged objects the opposite way about the world x axis. Each chair turns
 * around the ChairPivot at the same array index.
 */
using UnityEngine;

public class Dönmedolap : MonoBehaviour
{
    


	// Update is called once per frame
	void Update ()
    {
        this.transform.Rotate(0, 0, 5f * Time.deltaTime);
        GameObject[] sandalye = GameObject.FindGameObjectsWithTag("Chair");
        GameObject[] sandalyeA = GameObject.FindGameObjectsWithTag("ChairPivot");
        for(int i = 0; i < 12; i++)
        {
            sandalye[i].transform.RotateAround(sandalyeA[i].transform.position, Vector3.right, -5f * Time.deltaTime);
        }


    }
}
