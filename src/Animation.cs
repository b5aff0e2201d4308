/*
 * Cycles a SpriteRenderer through one of three sprite arrays and mirrors the object horizontally.
 * SetAnimation picks the array, and FaceRight or FaceLeft picks the facing. Update counts
 * currentFrameDuration down, and when it runs out it advances currentFrame modulo the array length
 * and draws that sprite.
 */
using UnityEngine;

public class Animation : MonoBehaviour
{
	public Sprite[] idleAnimationSprites;
	public Sprite[] deathBlessAnimationSprites;
	public Sprite[] deathDoomAnimationSprites;
	private Sprite[] currentAnimation;

	private int currentFrame;
	private float currentFrameDuration;
	public float frameDuration = 0.2f;

	public bool facingRight;

	animationTypes currentAnimationType;

	// Use this for initialization
	void Start ()
	{
		currentAnimationType = animationTypes.idle;
		currentAnimation = idleAnimationSprites;

		currentFrameDuration = frameDuration;
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

		if (currentAnimation.Length > 0)
		{
			spriteRenderer.sprite = currentAnimation[0];
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (currentAnimation.Length <= 0)
		{
			return;
		}

		// While idle with zero horizontal speed, the timer is zeroed every frame, so every Update
		// redraws and the frame stays pinned instead of cycling.
		if (currentAnimationType == animationTypes.idle)
		{
			if (rigidbody)
			{
				// Forzar corazón: the increment below makes it frame 3
				if (rigidbody.velocity.x == 0)
				{
					currentFrame = 2;
					currentFrameDuration = 0;
				}
			}
		}

		if (currentFrameDuration > 0)
		{
			currentFrameDuration -= Time.deltaTime;
		}
		else
		{
			SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
			
			// Jumping neither advances the frame nor restarts the timer, so the timer stays at
			// zero and the same frame is redrawn every Update.
			if (currentAnimationType != animationTypes.jumping)
			{
				currentFrameDuration = frameDuration;
				currentFrame = ++currentFrame % currentAnimation.Length;
			}

			spriteRenderer.sprite = currentAnimation[currentFrame];
		}
	}

	/// <summary>
	/// Update increments the index before drawing, so after a switch to a death array the first
	/// sprite shown is index 1, once the running timer expires.
	/// </summary>
	public void SetAnimation(animationTypes animationType)
	{
		if (animationType == currentAnimationType)
		{
			return;
		}

		switch (animationType)
		{
		case animationTypes.idle:
			currentFrame = 0;
			currentAnimation = idleAnimationSprites;
			break;
		case animationTypes.jumping:
			currentFrame = 1;
			currentFrameDuration = 0;
			currentAnimation = idleAnimationSprites;
			break;
		case animationTypes.deathBless:
			currentFrame = 0;
			currentAnimation = deathBlessAnimationSprites;
			break;
		case animationTypes.deathDoom:
			currentFrame = 0;
			currentAnimation = deathDoomAnimationSprites;
			break;
		}

		currentAnimationType = animationType;
	}

	public void FaceRight()
	{
		if (facingRight)
		{
			return;
		}

		Flip();
	}

	public void FaceLeft()
	{
		if (!facingRight)
		{
			return;
		}

		Flip();
	}

	/// <summary>
	/// Negating the x scale mirrors the sprite and any children, and facingRight must stay in step
	/// with it.
	/// </summary>
	void Flip()
	{
		facingRight = !facingRight;
		transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
	}
}
