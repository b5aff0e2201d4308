using UnityEngine;

/// <summary>
/// Flies along its right at a steady speed and hurts the first avatar other than its owner that
/// it reaches, with its own type; removed on a hit or after tiempoVida seconds.
/// </summary>
public class Projectile : MonoBehaviour
{
	public bool isDoomProjectile;
	public GameObject owner;
	public float speed = 10;
	public float tiempoVida = 2;

	void Start ()
	{
		Destroy(gameObject, tiempoVida);
	}

	void Update ()
	{
		transform.position = transform.position + transform.right * speed * Time.deltaTime;
	}

	void OnTriggerEnter(Collider other)
	{
		AvatarController avatarController = other.GetComponent<AvatarController>();
		if (avatarController && other.gameObject != owner)
		{
			avatarController.TakeDamage(isDoomProjectile, owner);
			Destroy(gameObject);
		}
	}
}
