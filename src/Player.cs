/*
 * Base behaviour for a two-character player. On Jump it swaps which character is active and tells
 * the TileManager on the main camera. Each frame it runs a separation timer on the "Ampulheta"
 * object, whose animator speed rises while the two transforms are at least maxDistance apart, and
 * it loads scene 1 once that speed reaches 5. Movement takes axis names from its caller. It moves
 * along one axis at a time, drives the animator and walk sound, records lastPosition and eases the
 * main camera toward the player.
 */
using UnityEngine;

public class Player : MonoBehaviour 
{
	public int speed;
	// MUDANÇA 15/04: Muda de private para protected
	protected Animator animator;
	public bool blackActive;
	public AudioSource walkSound;
	public AudioSource changeSound;
	public float damping = 5.0f;
	public bool facingLeft = true;
	public Transform whiteGuy;
	public Transform blackGuy;
	public float maxDistance = 2.0f;
	
	// MUDANÇA 15/04: Nova variável criada
	protected int lastPosition;
	protected bool jogadorPerto, muda;
	
	void Awake () 
	{
		animator = GetComponent <Animator> ();
	}
	
	void Start () 
	{

	}
	
	protected void Update () 
	{

		if (Input.GetButtonDown("Jump"))
		{
			ChangeActive();

			// The sound starts only if it is not already playing, so rapid presses do not restart
			// it.
			if(!changeSound.isPlaying)
			changeSound.Play();
		}
		
		float dist = Vector3.Distance(blackGuy.transform.position, whiteGuy.position);
		
		if(dist < maxDistance)
		{
			jogadorPerto = true;
		}
		else
		{
			jogadorPerto = false;
		}
		
		if(!jogadorPerto)
		{
			// The speed grows by 0.001 per frame, so it depends on frame rate. Starting from the
			// reset value of 1, it reaches 5 after about 4000 frames apart, roughly 67 seconds at
			// 60 fps.
			GameObject.Find("Ampulheta").GetComponent<Animator>().speed += 0.001f;
			GameObject.Find ("Ampulheta").GetComponent<SpriteRenderer>().renderer.enabled = true;
			
			
			if(GameObject.Find ("Ampulheta").GetComponent<Animator>().speed >= 5)
			{
				Application.LoadLevel(1);
			}
		}
		else
		{
			GameObject.Find ("Ampulheta").GetComponent<SpriteRenderer>().renderer.enabled = false;
			// Resetting to 1 restarts the countdown from scratch each time the two come back
			// within range.
			GameObject.Find("Ampulheta").GetComponent<Animator>().speed = 1;
		}
	}


	protected void Movement(string horizontalAxis, string verticalAxis)
	{
		float moveVertical = 0;
		float moveHorizontal = 0;
		GameObject camera = GameObject.Find("Main Camera");

		moveVertical = Input.GetAxis(verticalAxis) * Time.deltaTime * speed;
		moveHorizontal = Input.GetAxis(horizontalAxis) * Time.deltaTime * speed;
				
		Vector3 movingTo = new Vector3 (transform.position.x, transform.position.y, -10);
		// At 60 fps with damping 5, t is about 0.083, so the camera closes about 8% of the
		// remaining gap each frame. The camera's z stays fixed at -10.
		camera.transform.position = Vector3.Lerp (camera.transform.position, movingTo, Time.deltaTime * damping);
		
		// Vertical input is tested first, so diagonal input moves the player only vertically.
		if(moveVertical < 0)
		{
			transform.position += new Vector3(0, moveVertical, 0);
			
			animator.SetInteger("Vertical",3);
			animator.SetInteger("Horizontal",0);
			
			// MUDANÇA 15/04: Guarda a última posição do player
			lastPosition = 0; //down
			
			if(!walkSound.isPlaying)
			{
				walkSound.Play();
			}
		}
		else if(moveVertical > 0)
		{
			transform.position += new Vector3(0, moveVertical, 0);
			
			animator.SetInteger("Vertical",2);
			animator.SetInteger("Horizontal",0);
			
			// MUDANÇA 15/04: Guarda a última posição do player
			lastPosition = 3; //up
			
			if(!walkSound.isPlaying)
			{
				walkSound.Play();
			}
		}
		else if(moveHorizontal > 0)
		{
			transform.position += new Vector3(moveHorizontal, 0, 0);
			
			animator.SetInteger("Horizontal",1);
			animator.SetInteger("Vertical",0);
			
			// MUDANÇA 15/04: Guarda a última posição do player
			lastPosition = 2; //right
			
			if(!walkSound.isPlaying)
			{
				walkSound.Play();
			}
		}
		else if(moveHorizontal < 0)
		{
			transform.position += new Vector3(moveHorizontal, 0, 0);
			
			animator.SetInteger("Horizontal",1);
			animator.SetInteger("Vertical",0);
			
			// MUDANÇA 15/04: Guarda a última posição do player
			lastPosition = 1; //left
			
			if(!walkSound.isPlaying)
			{
				walkSound.Play();
			}
		}
		else
		{
			animator.SetInteger("Vertical",0);
			animator.SetInteger("Horizontal",0);
		}
		
		// This runs even when vertical movement won above, so diagonal input can flip the sprite
		// without any horizontal motion.
		if (moveHorizontal > 0 && facingLeft)//going right
		{
			Flip ();
		}
		else if (moveHorizontal < 0 && !facingLeft)//going left
		{
			Flip ();
		}
		
	}

	void Flip ()
	{
		facingLeft = !facingLeft;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	
	protected void ChangeActive()
	{
		blackActive = !blackActive;
		// The TileManager is switched together with blackActive so both change in the same call.
		GameObject.Find ("Main Camera").GetComponent<TileManager>().ChangeActive();
	}
}
