/*
 * Flips the active colour on each Jump press. Every frame, it shows the OnlyWhite or OnlyBlack
 * group and enables its collision, while hiding the other group and disabling its collision. Both
 * groups are cached once at start.
 */
using UnityEngine;

public class TileManager : MonoBehaviour {

	public bool whiteActive = true;
	
	GameObject[] whiteOnly;
	GameObject[] blackOnly;

	// Use this for initialization
	void Start () {
		// Every object with these tags needs a SpriteRenderer and a Collider2D, because Update
		// looks both up every frame.
		whiteOnly = GameObject.FindGameObjectsWithTag("OnlyWhite");
		blackOnly = GameObject.FindGameObjectsWithTag("OnlyBlack");
	}

	void Update () {
		if(Input.GetButtonDown("Jump")){
			ChangeActive();
		}
		
		// Both groups are reapplied every frame, which overrides any other script that toggles
		// these same components.
		if(whiteActive){
			foreach(GameObject o in whiteOnly){ 
				o.GetComponent<SpriteRenderer>().renderer.enabled = true;
				o.GetComponent<Collider2D>().collider2D.enabled = true;
			}
			foreach(GameObject o in blackOnly){ 
				o.GetComponent<SpriteRenderer>().renderer.enabled = false;
				o.GetComponent<Collider2D>().collider2D.enabled = false;
			}
		}
		else{
			foreach(GameObject o in blackOnly){ 
				o.GetComponent<SpriteRenderer>().renderer.enabled = true;
				o.GetComponent<Collider2D>().collider2D.enabled = true;
			}
			foreach(GameObject o in whiteOnly){ 
				o.GetComponent<SpriteRenderer>().renderer.enabled = false;
				o.GetComponent<Collider2D>().collider2D.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Public so other scripts can flip the colour; the change shows on the next pass through
	/// Update.
	/// </summary>
	public void ChangeActive ()
	{
		if(whiteActive){
			whiteActive = false;
		}
		else{
			whiteActive = true;
		}
		Debug.Log("OnlyBlack");
	}
}
