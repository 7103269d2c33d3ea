/*
 * Moves a cursor between three fixed points when the down key is pressed, wrapping from the bottom
 * back to the top. It loads the scene for the cursor's current point while Jump is held.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public Transform bolinha;
	public AudioSource changeSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetKeyDown("down")){
			// The cursor moves only if its position exactly equals one of the three points, so if
			// it starts anywhere else, down does nothing.
			if(bolinha.position == new Vector3(-5.4f, -0.4f, 0f)){
				bolinha.position = new Vector3(-5.4f, -2.4f, 0f);
				if(!changeSound.isPlaying){
					changeSound.Play();
				}
			}
			else if(bolinha.position == new Vector3(-5.4f, -2.4f, 0f)){
				bolinha.position = new Vector3(-5.4f, -4f, 0f);
				if(!changeSound.isPlaying){
					changeSound.Play();
				}
			}
			else if(bolinha.position == new Vector3(-5.4f, -4f, 0f)){
				bolinha.position = new Vector3(-5.4f, -0.4f, 0f);
				if(!changeSound.isPlaying){
					changeSound.Play();
				}
			}
		}

		// These checks run after the move, so pressing down and holding Jump in the same frame
		// loads the newly selected scene.
		if(bolinha.position == new Vector3(-5.4f, -4f, 0f) && Input.GetButton("Jump")){
			Application.LoadLevel(2);
		}
		
		if(bolinha.position == new Vector3(-5.4f, -2.4f, 0f) && Input.GetButton("Jump")){
			Application.LoadLevel(3);
		}
		
		if(bolinha.position == new Vector3(-5.4f, -0.4f, 0f) && Input.GetButton("Jump")){
			Application.LoadLevel(1);
		}
	}
}
