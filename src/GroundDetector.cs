/*
 * Counts current trigger and collision contacts, adding one on each enter and subtracting one on
 * each exit.
 */
using UnityEngine;

public class GroundDetector : MonoBehaviour 
{
	int groundCount;
	
	void Start() 
	{
	}

	void Update()
	{
		transform.position = transform.position;
	}

	void OnTriggerEnter(Collider other)
	{
		groundCount++;
	}

	void OnTriggerExit(Collider other)
	{
		groundCount--;
	}

	void OnCollisionEnter(Collision collision)
	{
		groundCount++;
	}

	void OnCollisionExit(Collision collision)
	{
		groundCount--;
	}

	public bool isOnGround()
	{
		// Grounded while at least one contact remains.
		return (groundCount > 0);
	}
}
