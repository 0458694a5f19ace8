using UnityEngine;
using System;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothTakip : MonoBehaviour
{
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
    public float turnSpeedx = 3.0f;
    public float turnSpeedy = 1.0f;
    public float panSpeed = 4.0f;
    public float zoomSpeed = 4.0f;
	public Transform target;
	public GameObject[] Araba;

    Vector3 mouseOrigin;
    private bool isPanning;
    private bool isRotating;
    private bool isZooming;
	Vector3 lastMouseCoordinate = Vector3.zero;
	bool  validInput  =  true;
	bool sabitMi;

	void Update()
    {
		// True when the mouse has not moved since the previous frame.
		if(Input.mousePosition == lastMouseCoordinate){
			sabitMi = true;
		}
		else{
			sabitMi = false;
		}
		lastMouseCoordinate = Input.mousePosition;
	}

		 
	 
	void LateUpdate ()
	{
		// The last active entry in Araba wins; with none active, the old target stays.
		for (int a = 0; a < Araba.Length; a++) {
			if(Araba[a].activeSelf){
				target = Araba [a].transform;
			}
		}
		
		// Early out if we don't have a target
		if (!target)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		// While dragging, yaw is not damped toward the target, so the dragged angle holds.
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		if(!isRotating)
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Only yaw is used: at yaw 90 and distance 10, the camera sits 10 units toward -x of the
		// target.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
        // A drag starts only on the press frame, and only if none of these PlayerPrefs keys exist.
        if (Input.GetMouseButtonDown(0) && !PlayerPrefs.HasKey("wheel") && !PlayerPrefs.HasKey("gaz") && !PlayerPrefs.HasKey("fren") && !PlayerPrefs.HasKey("manuelsag") && !PlayerPrefs.HasKey("manuelsol"))
        {
            mouseOrigin = Input.mousePosition;
            isRotating = true;
        }

        if (!Input.GetMouseButton(0)) isRotating = false;
        if (isRotating)
        {
			// Offset is measured from the drag start in viewport units: half a screen right gives
			// 0.5, or -1.5 degrees per frame at turnSpeedx 3. A still mouse resets the origin,
			// which stops the turn.
			if (!sabitMi){
				Vector3 offset  = GetComponent<Camera>().ScreenToViewportPoint(Input.mousePosition - mouseOrigin);
				transform.RotateAround(transform.position, Vector3.up, -offset.x * turnSpeedx);
			}else{
				mouseOrigin = Input.mousePosition;
			}
        }

       
    }
}
