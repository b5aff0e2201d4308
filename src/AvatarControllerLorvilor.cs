/*
 * Moves a CharacterController sideways at _speed units per second from two direction flags that
 * other scripts set through StrafeLeft and StrafeRight, and turns the Animation to match.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
[RequireComponent(typeof(CharacterController))]
 public class AvatarControllerLorvilor : MonoBehaviour
{
	
	public float _speed = 10.0f;
	private int _lifes = 3;
	private float _gravity = 9.8f;
	private bool canJump;
	public float _jumpHeight = 5.0f;
	private float jumpDelay;
	private float currentJumpDelay;

	private CharacterController controller;
	private Vector3 movement = Vector3.zero;
	private Animation animation;
	float h;
	float v;
	bool strafingLeft;
	bool strafingRight;
	// Use this for initialization
	void Start ()
	{
		currentJumpDelay = jumpDelay;

		controller = gameObject.GetComponent<CharacterController>();
		animation = gameObject.GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.position = transform.position;
		// Movement is rebuilt every frame from the flags; with both set the offsets cancel, and
		// FaceRight, called last, sets the facing.
		movement = Vector3.zero;
		
		if (strafingLeft)
		{
			movement.x -=_speed;
			animation.FaceLeft();
		}

		if (strafingRight)
		{
			movement.x +=_speed;
			animation.FaceRight();
		}


		
		//apply it to the controller, multiplying by the deltaTime as we're outside FixedUpdate.
		controller.Move(movement * Time.deltaTime);
		
	}


	//Funciones para jugador muerto
	public void StrafeLeft (bool value){
		// The flags persist until set again, so one call keeps the avatar walking, and
		// AvatarsMenuBehaviur uses these setters and getters to reverse it.
		strafingLeft = value;	}
	public bool isLeft (){
		return strafingLeft;	}
	public void StrafeRight ( bool value){
		strafingRight = value;	}
	public bool isRight (){
		return strafingRight;	}
	
	void OnControllerColliderHit (ControllerColliderHit hit)
	{
	
	}
    
    public void Jump()
    {
		
	}
    
   



}
