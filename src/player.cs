/*
 * Moves the player sideways with force from the horizontal axis and jumps on positive vertical
 * input, at most one jump per second.
 */
using UnityEngine;

public class player : MonoBehaviour {

    private float jumpDelay = 1.0f;

    private float currentJumpDelay;
    float h;
    float v;

	// Use this for initialization
	void Start () {
        currentJumpDelay = jumpDelay;
	}
	
	// Update is called once per frame
	void Update () {

        if (currentJumpDelay > 0) currentJumpDelay -= Time.deltaTime;

        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");

        // Horizontal velocity is cleared each frame, so sideways speed comes only from this
        // frame's force.
        rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, 0);
        if (h != 0)
        {
            rigidbody.AddForce(new Vector3(1, 0, 0) * rigidbody.mass * 200 * h);
        }
        if (v > 0)
        {
            Jump();
        }
	}

        private void Jump()
        {
            // Allows a jump only once the countdown has dropped below zero, and Update stops
            // decrementing once it reaches zero or less.
            if (currentJumpDelay >= 0) 
                return;

            currentJumpDelay = jumpDelay;

            rigidbody.AddForce(new Vector3(0, 1, 0) * rigidbody.mass * 400);
        }

}
