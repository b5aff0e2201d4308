/*
 * Runs one avatar, player or enemy. Behaviour scripts write inputVelocity, and FixedUpdate turns
 * it into horizontal speed and then clears it, while Jump, TakeDamage and collisions change the
 * rigidbody and the state field. When health reaches zero the collider is disabled and the avatar
 * drifts and fades until it is more than upToDie units above or below the camera, and then it is
 * destroyed. Lives, scores and sounds go to ServerManager and to the object named
 * ReproductorSonidoFx.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class AvatarController : MonoBehaviour
{
	/// <summary>
	/// Vertical distance from the main camera, in world units, at which a dead avatar is destroyed;
	/// it is also the fade range.
	/// </summary>
	private int upToDie = 10;
	public characterState currentCharacterState;

	public int health = 1;
	/// <summary>
	/// A value of zero or more marks a player, and playerId 1 selects the second set of heart
	/// sprites.
	/// </summary>
	public int playerId = -1;

	private float jumpDelay = 0.2f;
	private float currentJumpDelay;

	public Vector3 inputVelocity = Vector3.zero;

	public BoxCollider groundCollider;
	GroundDetector groundDetector;

	private float damageInvulnerabilityTime = 1;
	private float damagedTimer;

	Animation characterAnimation;

	public Gun gun;

	private GameObject soundManager;

	// Use this for initialization
	void Start ()
	{
		// jugador bueno
		if (isPlayer())
		{
			ServerManager.getInstance().setVidas(health);
		
		}

		groundDetector = groundCollider.GetComponent<GroundDetector>();
		characterAnimation = GetComponent<Animation>();
		currentJumpDelay = jumpDelay;
		//buscar el reproductor de sonido
		soundManager = GameObject.Find ("ReproductorSonidoFx");
	}

	public void Shoot(bool isDoomProjectile)
	{
		if (gun)
		{
			gun.Shoot(isDoomProjectile);
		}
	}

	public bool isPlayer()
	{
		return playerId >= 0;
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		//acabar la invulnerabilidad
		if (damagedTimer > 0)
		{
			damagedTimer -= Time.deltaTime;
		}

		if (currentJumpDelay > 0)
		{
			currentJumpDelay -= Time.deltaTime;
		}
	
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

		switch (currentCharacterState)
		{
		// A bless death rises at 5 units per second while red and green halve each step, leaving a
		// blue tint. Alpha is (upToDie - distance)/upToDie clamped to 0..0.5, so it is 0.3 at 7
		// units and 0.5 at 2 units.
		case characterState.deathBless:
		{
		
			//Morir cuando se aleje
			if (Mathf.Abs(transform.position.y-Camera.main.transform.position.y) > upToDie)
			{
				Destroy(gameObject);
				//anotar
				if(isPlayer()){
					ServerManager.getInstance().jugadorMuerto();

				}
				return;
			}
			//FADE
			spriteRenderer.color = new Color(spriteRenderer.color.r/2,spriteRenderer.color.g/2, spriteRenderer.color.b, Mathf.Clamp((Mathf.Abs(upToDie) - Mathf.Abs(transform.position.y-Camera.main.transform.position.y))/upToDie, 0.0f, 0.5f));
			//FLY
			rigidbody.velocity = new Vector3(0f, 5f, 0f);
		}
		break;
		// A doom death sinks at 5 units per second, with green and blue halved for a red tint and
		// the same fade.
		case characterState.deathDoom:
		{
			//Morir cuando se aleje
			if (Mathf.Abs(transform.position.y-Camera.main.transform.position.y) > upToDie)
			{
				Destroy(gameObject);
				//anotar
				if(isPlayer()){
					ServerManager.getInstance().jugadorMuerto();
				}
				return;
			}
			//FADE
			spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g/2,spriteRenderer.color.b/2, Mathf.Clamp((Mathf.Abs(upToDie) - Mathf.Abs(transform.position.y-Camera.main.transform.position.y))/upToDie, 0.0f, 0.5f));
			//FLY
			rigidbody.velocity = new Vector3(0f, -5f, 0f);
		}
		break;

		default:
			// Horizontal speed is the input times 10, and vertical speed is left to gravity and
			// jumps.
			rigidbody.velocity = new Vector3(inputVelocity.x * 10, rigidbody.velocity.y, 0f);
			if (inputVelocity.x > 0)
			{
				characterAnimation.FaceRight();
			}
			else if (inputVelocity.x < 0)
			{
				characterAnimation.FaceLeft();
			}
			break;
		}

		// Input is consumed once per physics step, so controllers must write it again every step.
		inputVelocity = Vector3.zero;
	}

	void Update()
	{
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

		// The flash while invulnerable lowers green by 4 per second and wraps it into 0..1, so 0.1
		// minus 0.2 gives -0.1, which becomes 0.9. Green, blue and alpha take that value, and red
		// is kept.
		if (health > 0 && damagedTimer > 0)
		{
			float colorValue = spriteRenderer.material.color.g;
			colorValue -= 4 * Time.deltaTime;

			while(colorValue < 0)
			{
				colorValue++;
			}

			spriteRenderer.material.color = new Color(spriteRenderer.material.color.r, colorValue, colorValue, colorValue);
		}
		else
		{
			spriteRenderer.material.color = Color.white;
		}

		if (currentCharacterState == characterState.jumping)
		{
			// When landing
			if (groundDetector.isOnGround())
			{
				// Landing needs ground contact and no upward speed, so touching ground while still
				// rising keeps the jump state.
				if (rigidbody.velocity.y <= 0)
				{
					currentCharacterState = characterState.idle;
					characterAnimation.SetAnimation(animationTypes.idle);
				}
			}
		}
	}

	public void TakeDamage(bool damageIsDoomType, GameObject damager)
	{ // Apply damage

		// Dead or invulnerable avatars ignore damage, and each accepted hit costs one health and
		// restarts the invulnerability window.
		if (health <= 0)
		{
			return;
		}

		if (damagedTimer > 0)
		{
			return;
		}

		damagedTimer = damageInvulnerabilityTime;

		health--;

		if (isPlayer()){
			//pintar sprite
			string vidaString = (health+1).ToString();
			// The heart used is numbered by the health before the hit, so going from 3 to 2 finds
			// hearth_3_vida, or hearth_3_vida2 for player 1.
			GameObject spritevida = GameObject.Find("hearth_"+vidaString+"_vida" + (playerId==1? "2" : ""));
			GameObject spriteempty = GameObject.Find("hearth_empty_"+vidaString+"_vida" + (playerId == 1 ? "2" : ""));
			if(spritevida!= null){
				spritevida.renderer.enabled = false;
				spriteempty.renderer.enabled = true;
			}

			ServerManager.getInstance().quitaVida(playerId==0);

		
		}


		if (health <= 0)
		{
			// Disabling the collider in either branch lets the body drift through other colliders.
			if (damageIsDoomType)
			{
				// El proyectil que me mata es un proyectil doom
				rigidbody.collider.enabled = false;
				currentCharacterState = characterState.deathDoom;
				characterAnimation.SetAnimation(animationTypes.deathDoom);
			}
			else
			{
				// El proyectil que me mata es un proyectil bless
				rigidbody.collider.enabled = false;
				currentCharacterState = characterState.deathBless;
				characterAnimation.SetAnimation(animationTypes.deathBless);
			}
			
			// Scoring applies only to non-Player tags, and jugador1 is true when the damager has
			// playerId 0 or has no AvatarController.
			if (tag != "Player")
			{
				
				// no soy jugador
				//	es el jugador que te dispara
				AvatarController avatarController = damager.GetComponent<AvatarController>();
				bool jugador1 = true;
				if(avatarController != null){
					jugador1 = avatarController.playerId == 0;
				}
				// Doom damage counts as a kill and bless damage as a save, with separate counters
				// for BlessEnemy and DoomEnemy.
				if (tag == "BlessEnemy")
				{
					if(damageIsDoomType){
						ServerManager.getInstance().mataBueno(jugador1);
					}else{
						ServerManager.getInstance().salvaBueno(jugador1);
					}

					if (soundManager) {
						//pedir a manager sonido
						soundManager.SendMessage ("REPRODUCIRSONIDOFX", SoundManager.sonidosDisponibles.MUERTEPAYASO);
					}

				}else if(tag == "DoomEnemy"){
					//anotar si el que me ha matado es un jugador el otro
					if(damageIsDoomType){
						ServerManager.getInstance().mataMalo(jugador1);
					}else{
						ServerManager.getInstance().salvaMalo(jugador1);
					}

					if (soundManager) {
						//pedir a manager sonido
						soundManager.SendMessage ("REPRODUCIRSONIDOFX", SoundManager.sonidosDisponibles.MUERTEABUELA);
					}
				}
			}
			//ES JUGADOR
			else
			{
				if (soundManager) {
					//pedir a manager sonido
					soundManager.SendMessage ("REPRODUCIRSONIDOFX", SoundManager.sonidosDisponibles.MUERTEJUGADOR);
				}
			}
		}
		else
		{
			if (isPlayer())
			{
				soundManager.SendMessage ("REPRODUCIRSONIDOFX", SoundManager.sonidosDisponibles.SONIDODAMAGE);
			}
			//no morir
		}
	}

	/// <summary>
	/// Jumping requires being alive, the delay having dropped below zero and ground contact; it
	/// sets an upward speed of 6 and keeps the sideways speed.
	/// </summary>
	public void Jump()
	{
		if (health <= 0)
		{
			return;
		}

		if (currentJumpDelay < 0)
		{
			if (!groundDetector.isOnGround())
			{
				return;
			}
			if (isPlayer()){
				// Sonido de saltar
				soundManager.SendMessage ("REPRODUCIRSONIDOFX", SoundManager.sonidosDisponibles.SONIDOSALTO);	
				
			}
			currentJumpDelay = jumpDelay;

			currentCharacterState = characterState.jumping;
			characterAnimation.SetAnimation(animationTypes.jumping);
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, 6, rigidbody.velocity.z);
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		// Only the first contact is checked: an upward normal stops vertical motion and a sideways
		// normal stops horizontal motion.
		ContactPoint contact = collision.contacts[0];

		if (contact.normal == Vector3.up)
		{
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, rigidbody.velocity.z);
		}
		else if (contact.normal == Vector3.right || contact.normal == Vector3.left)
		{
			if (rigidbody.velocity.x != 0)
			{
				rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, rigidbody.velocity.z);
			}
		}
	}
}
