using UnityEngine;
using UnityEngine.UI;

public class Materialchange : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update ()
	{
        
        // Emission is on only while Down Arrow is held; every other frame turns it off.
        if (Input.GetKey(KeyCode.DownArrow))
        {
            this.GetComponent<Renderer>().material.EnableKeyword("_EMISSION");
        }
        else
        {
            this.GetComponent<Renderer>().material.DisableKeyword("_EMISSION");
        }
		
	}
}
