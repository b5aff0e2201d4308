using UnityEngine;

public class Gun : MonoBehaviour 
{
	public GameObject projectile;
	public GameObject owner;
	public float shootDelay = 0.5f;
	public Vector3 positionOffset = new Vector3(0.13f, -0.1f, 0);
	
	float currentShootDelay = 0;

	GameObject soundManager;

	int swayOffset = 0;
	int swayIncr = 2;
	float swayDelay = 0;
	float swayTime = 0.00001f;
	int maxSway = 2;
	int facing = 0;
	float swayScale = 0.01f;
	
	void Start()
	{
		soundManager = GameObject.Find("ReproductorSonidoFx");
		swayDelay = swayTime;
	}

	void Update()
	{

		//Calcula la  flipeada en función del personaje
		if(owner.GetComponent<Animation>().facingRight)
		{
			facing = 1;
		}
		else
		{
			facing = -1;
		}
		
		Reposition();
		
		//Bamboleado del arma mientras se mueve
		if(owner.rigidbody != null && owner.rigidbody.velocity.x != 0) 
		{
			if(swayDelay > 0)
			{
				swayDelay -= Time.deltaTime;
			}
			else
			{
				swayDelay = swayTime;
				if(Mathf.Abs(swayOffset) > maxSway)
				{
					// Reverses direction once the offset passes maxSway, so it swings roughly
					// between -4 and 4 units.
					swayIncr *= -1;
				}
				
				swayOffset += swayIncr;
			}		
		}
		else
		{
			swayOffset = 0;
		}
		
		//Retardo del disparo
		if(currentShootDelay > 0)
		{
			currentShootDelay -= Time.deltaTime;
		}
	}
	
	void Reposition()
	{
		if(owner)
		{
			//Posición del arma en base a su posición y su bamboleado
			transform.position = owner.transform.position + new Vector3((positionOffset.x + swayOffset * swayScale) * facing, positionOffset.y, positionOffset.z);
		}

	}
	
	public void Shoot(bool isDoomProjectile)
	{
		//Dispara, teniendo en cuenta retardo del disparo, la posición de la mano y la dirección en base a la que está mirando su protagonista
		if(currentShootDelay <= 0)
		{
			//Sonido
			if(soundManager)
			{
				if(isDoomProjectile)
				{
					soundManager.SendMessage("REPRODUCIRSONIDOFX", SoundManager.sonidosDisponibles.DISPAROCONDENA, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					soundManager.SendMessage("REPRODUCIRSONIDOFX", SoundManager.sonidosDisponibles.DISPAROSALVADOR, SendMessageOptions.DontRequireReceiver);
				}
			}
			
			// Firing kicks the gun out to twice maxSway as recoil and restarts the sway timer.
			swayDelay = swayTime;
			swayOffset = maxSway * 2;
			// Shots are rejected until this counts back down to zero in Update.
			currentShootDelay = shootDelay;
			GameObject newProjectile = (GameObject)Instantiate(projectile);
			Projectile proyectilClass = newProjectile.GetComponent<Projectile>();
			proyectilClass.isDoomProjectile = isDoomProjectile;
			newProjectile.transform.position = transform.position + new Vector3(0.5f * facing, 0.05f, 0);
			// Projectile points along world x toward facing, ignoring any tilt of the gun.
			newProjectile.transform.right = new Vector3(transform.right.x * facing, 0, 0);
			proyectilClass.owner = owner;
        }
	}
}
