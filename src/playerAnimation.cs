/*
 * Cycles the SpriteRenderer through the idle sprites, one frame every frameDuration seconds. Fire1
 * restarts the cycle and Fire2 mirrors the sprite horizontally.
 */
using UnityEngine;

public class playerAnimation : MonoBehaviour {

    public Sprite[] idleAnimationSprites;
    public Sprite[] deathAnimationSprites;
    public Sprite[] shootAnimationSprites;
    public bool facingRight ;

    Sprite[] currentAnimation;

    public float frameDuration = 0.2f;
    int  currentFrame;
    float currentFrameDuration;
	
	void Start () {
         currentAnimation = idleAnimationSprites;

        currentFrameDuration = frameDuration;
        SpriteRenderer r = GetComponent<SpriteRenderer>();
        // Requires at least one idle sprite and a SpriteRenderer on the same object.
        r.sprite = currentAnimation[0];
	}
	
	// Update is called once per frame
	void Update () {

        if(currentFrameDuration >0)
        {
            currentFrameDuration -= Time.deltaTime;
        }
        else
        {
            currentFrameDuration = frameDuration;
            SpriteRenderer r = GetComponent<SpriteRenderer>();

            // Wraps with the array length: with four sprites the shown index runs 1, 2, 3, 0, 1.
            currentFrame = (currentFrame+1)%currentAnimation.GetLength(0);
            r.sprite = currentAnimation[currentFrame];
        }

        if (Input.GetButton("Fire1"))
        {
            // While Fire1 is held, each tick advances from 0, so with two or more sprites the one
            // at index 1 stays shown.
            currentFrame = 0;
        }

        if (Input.GetButton("Fire2"))
        {
            // Flips on every frame the button is held, not once per press.
            Flip();
            currentFrame = 0;
        }

	}

    void FaceRight()
    {
        if (facingRight) return;
        Flip();

    }

    void FaceLeft()
    {
        if (!facingRight) return;
        Flip();
    }

    void Flip() 
     {
         facingRight = !facingRight;
         // Negating the x scale mirrors the object horizontally.
         transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
     }

}
