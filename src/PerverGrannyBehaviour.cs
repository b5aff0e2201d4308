/*
 * Walks an AvatarController left or right, writing inputVelocity every frame from a random
 * starting direction. A collision with a player deals doom-type damage. Any other collision sets
 * the direction from the contact normal, then reverses it when the other object is tagged
 * DoomEnemy or BlessEnemy.
 */
using UnityEngine;
using System;

public class PerverGrannyBehaviour : MonoBehaviour
{
	private enum direction
	{
		LEFT,
		RIGHT
	};

	AvatarController avatarController;
	direction currentDirection;

	// Use this for initialization
	void Start ()
	{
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
	
	// Update is called once per frame
	void Update ()
	{
		// Default direction left
		avatarController.inputVelocity = new Vector3(-1, 0, 0);
		switch (currentDirection)
		{
		case direction.RIGHT:
			avatarController.inputVelocity = new Vector3(1, 0, 0);
			break;

		case direction.LEFT:
			avatarController.inputVelocity = new Vector3(-1, 0, 0);
			break;
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		print(collision.gameObject.tag);
		//damage to players
		AvatarController enemy = collision.gameObject.GetComponent<AvatarController>();
		// After hurting a player the method returns, so player contact never changes direction.
		if (enemy && enemy.isPlayer())
		{
			enemy.TakeDamage(true, gameObject);
			return;
		}

		//logica direccion al chocar
		ContactPoint contact = collision.contacts[0]; 
		if(contact.normal == Vector3.right)
		{
			currentDirection = direction.RIGHT;
		}
		else if (contact.normal == Vector3.left)
		{
			currentDirection = direction.LEFT;
		}

		// The reversal comes after the normal check, so a right normal sets RIGHT and a DoomEnemy
		// tag then turns it to LEFT.
		if (collision.gameObject.tag.Equals("DoomEnemy"))
		{
			print("!!!!!!!!!!!!!!AHH!!!");
			if (currentDirection == direction.LEFT)
			{
				currentDirection = direction.RIGHT;
			}
			else
			{
				currentDirection = direction.LEFT;
			}
			//A abuelilla le da coraje chocar con los payasomalos y se enfada, por tanto cambia de direccion
			
		}
		else if (collision.gameObject.tag.Equals("BlessEnemy"))
		{
			print("!CLOWN !!!!!!!!!!!!!AHH!!!");
			if (currentDirection == direction.LEFT)
			{
				currentDirection = direction.RIGHT;
			}
			else
			{
				currentDirection = direction.LEFT;
			}
			// This also makes the bumped BlessEnemy avatar jump through its own AvatarController.
			enemy.Jump();
		}
		
		

	}
	
}
