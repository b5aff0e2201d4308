using UnityEngine;
using System;

public class EnemyBehaviorChaser : MonoBehaviour
{
	private enum direction
	{
		LEFT,
		RIGHT
	};
	
	GameObject[] players;
	GameObject target;
	AvatarController avatarController;
	direction currentDirection;

	// To detect enemy is stuck
	float timeStuck = 0;
	float lastPositionX;
	float maxTimeStuck = 0.5f;
	float stuckTolerance = 0.5f;

	float trackPlayerDelay;
	float trackPlayerDelayTime = 1;

	// Use this for initialization
	void Start ()
	{
		trackPlayerDelay = trackPlayerDelayTime;

		avatarController = GetComponent<AvatarController> ();
		
		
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

	/// <summary>
	/// Picks the player with the most health; a random start index breaks ties between players with
	/// equal health.
	/// </summary>
	void findTarget()
	{
		players = GameObject.FindGameObjectsWithTag("Player");
		// With no players, the current target is kept.
		if (players.Length == 0)
		{
			return;
		}

		int randomStartIndex = new System.Random().Next() % players.Length;
		int candidateIndex = 0; // Index of candidate to be target
		
		for (int i = 0; i < players.Length; i++)
		{
			candidateIndex = (i + randomStartIndex) % players.Length;
			// Set player to be target if there is no target or its health is greater
			if ( !(target) ||
			     target.GetComponent<AvatarController>().health < players[candidateIndex].GetComponent<AvatarController>().health)
			{
				target = players[candidateIndex];
			}
		}
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// Default direction right
		avatarController.inputVelocity = new Vector3(1, 0, 0);
		// Retargets at most once a second; with no target the delay is not reset, so it retries
		// each step.
		if (trackPlayerDelay <= 0)
		{
			findTarget();
			if (target)
			{
				trackPlayerDelay = trackPlayerDelayTime;
				if (target.transform.position.x > transform.position.x)
				{
					currentDirection = direction.RIGHT;
				}
				else
				{
					currentDirection = direction.LEFT;
				}

				// Jumps toward a target that is higher up; Jump ignores the call when not
				// grounded.
				if (target.transform.position.y > transform.position.y)
				{
					avatarController.Jump();
				}

			}
		}
		else
		{
			trackPlayerDelay -= Time.deltaTime;
		}

		// Direction is reapplied every step because input is cleared after each physics step.
		switch (currentDirection)
		{
		case direction.RIGHT:
			avatarController.inputVelocity = new Vector3(1, 0, 0);
			break;
			
		case direction.LEFT:
			avatarController.inputVelocity = new Vector3(-1, 0, 0);
			break;
		}

		// Manage stuck enemies
		if (Mathf.Abs(transform.position.x - lastPositionX) < stuckTolerance)
		{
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
		// Touching a player always deals doom damage, with this enemy as the damager.
		if (enemy && enemy.isPlayer())
		{
			enemy.TakeDamage(true, gameObject);
		}

		// if avatar enter another avatar from the side -> change direction
		if (Mathf.Abs(collision.contacts[0].point.y - transform.position.y) < (collider.bounds.max.y - collider.bounds.min.y) / 2)
		{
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
