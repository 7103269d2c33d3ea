/*
 * Drives the light hero, which is the mirror of the dark hero and acts only while blackActive is
 * false. It moves, carries a child object 0.4 units away in the last facing direction and drops
 * all children when Q is released. With Fire1 held, touching a White-tagged object hides every
 * cached OnlyBlack object. Touching Fim either loads scene 5 or hands control to the dark hero.
 */
using UnityEngine;

public class PlayerWhite : Player {

	GameObject[] whiteOnly;
	GameObject[] blackOnly;
	string nameHolding;

	// Use this for initialization
	void Start () {
		whiteOnly = GameObject.FindGameObjectsWithTag("OnlyWhite");
		blackOnly = GameObject.FindGameObjectsWithTag("OnlyBlack");
	}

	// Update is called once per frame
	protected void Update () {
		base.Update();
		
		// This is the inverse of the dark hero's test, so when both flags agree exactly one hero
		// is driven.
		if(!blackActive)
		{
			Movement("Horizontal", "Vertical");
			
			// The offset follows lastPosition: 0 below, 1 left, 2 right, 3 above.
			if(transform.childCount > 0){
				nameHolding = transform.GetChild(0).name;
				if(lastPosition == 0){
					transform.FindChild (nameHolding).transform.position = new Vector3(transform.position.x, transform.position.y - 0.4f, 0f);
				}
				else if(lastPosition == 1){
					transform.FindChild (nameHolding).transform.position = new Vector3(transform.position.x - 0.4f, transform.position.y, 0f);
				}
				else if(lastPosition == 2){
					transform.FindChild (nameHolding).transform.position = new Vector3(transform.position.x + 0.4f, transform.position.y, 0f);
				}
				else if(lastPosition == 3){
					transform.FindChild (nameHolding).transform.position = new Vector3(transform.position.x, transform.position.y + 0.4f, 0f);
				}
			}
		}
		else
		{
			animator.SetInteger("Vertical", 0);
			animator.SetInteger("Horizontal", 0);
		}
		
		// This runs whether or not this hero is in control.
		if(Input.GetKeyUp("q")){
			transform.DetachChildren();
		}
	}
	
	void OnCollisionStay2D(Collision2D other) {
    	if(!blackActive && Input.GetButton("Fire1")){
    		if(other.transform.tag == "White"){
    			foreach(GameObject o in blackOnly){ 
    				o.gameObject.SetActive(false);
    			}
    		}
    		else if(other.transform.tag == "Fim"){
    			if(jogadorPerto){
    				Application.LoadLevel(5);	
    			}
    			else{
    				// In this branch blackActive is always false, so the else arm runs and sets
    				// both flags to true.
    				if(blackActive){
		    			blackGuy.gameObject.GetComponent<PlayerBlack>().blackActive = false;
		    			whiteGuy.gameObject.GetComponent<PlayerWhite>().blackActive = false;
    				}
    				else{		
    	    			blackGuy.gameObject.GetComponent<PlayerBlack>().blackActive = true;
		    			whiteGuy.gameObject.GetComponent<PlayerWhite>().blackActive = true;
    				}
    			}
    		}
    	}
    }
}
