using UnityEngine;

/// <summary>
/// Drives its AvatarController from the keys; the second player's axes and buttons end in P2.
/// </summary>
public class PlayerBehavior : MonoBehaviour
{
	AvatarController avatarController;
	string sufijo;

	void Start ()
	{
		avatarController = GetComponent<AvatarController> ();
		sufijo = avatarController.playerId == 1 ? "P2" : "";
	}

	void FixedUpdate ()
	{
		avatarController.inputVelocity = new Vector3(Input.GetAxis("Horizontal" + sufijo), 0, 0);
		if (Input.GetAxis("Vertical" + sufijo) > 0)
		{
			avatarController.Jump();
		}
		if (Input.GetButton("Fire1" + sufijo))
		{
			avatarController.Shoot(false);
		}
		if (Input.GetButton("Fire2" + sufijo))
		{
			avatarController.Shoot(true);
		}
	}
}
