using UnityEngine;

public class Player : MonoBehaviour
{
	public float moveSpeed = 20;
	public float rotationSpeed = 30;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// At full Vertical input this moves 20 units per second, independent of frame rate.
		transform.Translate(Vector3.forward * moveSpeed * Input.GetAxis("Vertical") * Time.deltaTime);
		transform.Rotate(Vector3.up * rotationSpeed * Input.GetAxis("Horizontal") * Time.deltaTime);

	}
}
