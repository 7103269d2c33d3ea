/*
 * Drives the dark hero, which moves and animates only while blackActive is set. A carried child
 * object is kept 0.4 units away in the last facing direction, and all children are dropped when Q
 * is released. With Fire1 held, touching a Black-tagged object hides every cached OnlyWhite
 * object. Touching the Fim object either loads scene 5 when jogadorPerto is set or hands control
 * to the other hero.
 */
using UnityEngine;

public class PlayerBlack : Player {
	
	GameObject[] whiteOnly;
	GameObject[] blackOnly;
	string nameHolding;

	// Use this for initialization
	void Start () {
		// Cached once at start, so objects given these tags later are not included.
		whiteOnly = GameObject.FindGameObjectsWithTag("OnlyWhite");
		blackOnly = GameObject.FindGameObjectsWithTag("OnlyBlack");
	}
	
	// Update is called once per frame
	protected void Update () {
		base.Update();
		if(blackActive)
		{
			Movement("Horizontal", "Vertical");
			
			if(Input.GetKeyDown("f")){
				// F sets an animator pose for the facing stored in lastPosition; facings 1 and 2
				// set the same values.
				if(lastPosition == 0){
					animator.SetInteger("Horizontal", 0);
					animator.SetInteger("Vertical", 5);
				}
				else if(lastPosition == 1){
					animator.SetInteger("Horizontal", 2);
					animator.SetInteger("Vertical", 0);
				}
				else if(lastPosition == 2){
					animator.SetInteger("Horizontal", 2);
					animator.SetInteger("Vertical", 0);
				}
				else if(lastPosition == 3){
					animator.SetInteger("Horizontal", 0);
					animator.SetInteger("Vertical", 4);
				}
			}
			
			// A carried object is found as the child named nameHolding; its offset follows
			// lastPosition, with 0 below, 1 left, 2 right and 3 above.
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
			// While the other hero is in control, both animator parameters are reset to 0.
			animator.SetInteger("Vertical", 0);
			animator.SetInteger("Horizontal", 0);
		}
		
		if(Input.GetKeyUp("q")){
			// This sits outside the blackActive check, so releasing Q drops children whichever
			// hero is in control.
			transform.DetachChildren();
		}
	}
	
	void OnCollisionStay2D(Collision2D other) {
    	if(blackActive && Input.GetButton("Fire1")){
    		if(other.transform.tag == "Black"){
    			// Nothing in this file turns these objects back on once they are deactivated.
    			foreach(GameObject o in whiteOnly){ 
    				o.gameObject.SetActive(false);
    			}
    		}
    		else if(other.transform.tag == "Fim"){
    			if(jogadorPerto){
    				Application.LoadLevel(5);	
    			}
    			else{
    				// This branch is reached only while blackActive is true, so only the first arm
    				// runs and control passes to the white hero.
    				if(blackActive){
		    			// Each hero has its own copy of the flag, so both are set to keep them in
		    			// step.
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
