/*
 * Steers an AvatarController as a walking enemy. Each physics step it rewrites inputVelocity from
 * the current direction, tries to jump after a random delay of up to one second, and reverses when
 * it barely moves. Touching a player deals doom-type damage, and side contacts turn it away.
 */
using UnityEngine;
using System;

public class EnemyBehavior : MonoBehaviour
{
	private enum direction
	{
		LEFT,
		RIGHT
	};

	AvatarController avatarController;
	direction currentDirection;

	float jumpDelay;
	private float jumpTimer = 1;

	// To detect enemy is stuck
	float timeStuck = 0;
	float lastPositionX;
	float maxTimeStuck = 0.5f;
	float stuckTolerance = 0.5f;


	// Use this for initialization
	void Start ()
	{
		jumpDelay = jumpTimer * UnityEngine.Random.value;

		avatarController = GetComponent<AvatarController> ();


		// This picks a random starting direction, and FixedUpdate rewrites the input from it every
		// step.
		if (new System.Random().Next() % 2 == 0)
		{
			avatarController.inputVelocity = new Vector3(1, 0, 0);
			currentDirection = direction.RIGHT;
		}
		else
		{
			avatarController.inputVelocity = new Vector3(-1, 0, 0);
			currentDirection = direction.LEFT;
		}
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// Default direction right
		avatarController.inputVelocity = new Vector3(1, 0, 0);
		switch (currentDirection)
		{
		case direction.RIGHT:
			avatarController.inputVelocity = new Vector3(1, 0, 0);
			break;
			
		case direction.LEFT:
			avatarController.inputVelocity = new Vector3(-1, 0, 0);
			break;
		}

		// A jump is requested whenever the delay runs out, and the delay is redrawn whether
		// AvatarController allows the jump or not.
		if (jumpDelay > 0)
		{
			jumpDelay -= Time.deltaTime;
		}
		else
		{
			avatarController.Jump();
		
			jumpDelay = jumpTimer * UnityEngine.Random.value;
		}

		// Manage stuck enemies
		if (Mathf.Abs(transform.position.x - lastPositionX) < stuckTolerance)
		{
			// Moving less than 0.5 units from lastPositionX for over 0.5 seconds flips the
			// direction and restarts the check from the current position.
			timeStuck += Time.deltaTime;

			if (timeStuck > maxTimeStuck)
			{
				// if enemy is stuck, reset timeStuck, update last position and change direction
				timeStuck = 0;
				lastPositionX = transform.position.x;

				if (currentDirection == direction.LEFT)
				{
					currentDirection = direction.RIGHT;
				}
				else if (currentDirection == direction.RIGHT)
				{
					currentDirection = direction.LEFT;
				}
			}
		}
		else
		{
			timeStuck = 0;
			lastPositionX = transform.position.x;
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		//damage to players
		AvatarController enemy = collision.gameObject.GetComponent<AvatarController>();
		if (enemy && enemy.isPlayer())
		{
			enemy.TakeDamage(true, gameObject);
		}

		// if avatar enter another avatar from the side -> change direction
		if (Mathf.Abs(collision.contacts[0].point.y - transform.position.y) < (collider.bounds.max.y - collider.bounds.min.y) / 2)
		{
			// The enclosing check counts a contact within half the collider's height of the centre
			// as a side hit, and the enemy then heads away from the contact point.
			if (collision.contacts[0].point.x > transform.position.x)
			{
				currentDirection = direction.LEFT;
			}
			else if (collision.contacts[0].point.x < transform.position.x)
			{
				currentDirection = direction.RIGHT;
			}
		}
	}
	
}
