/*
 * Goes back to scene index 0 on Enter or a held Jump, and plays the change sound unless it is
 * already playing.
 */
using UnityEngine;

public class MenuCreditos : MonoBehaviour {

	public AudioSource changeSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetKeyDown("enter")){
			Application.LoadLevel(0);
			if(!changeSound.isPlaying){
					changeSound.Play();
				}
		}
		else if(Input.GetButton("Jump")){
			Application.LoadLevel(0);
			if(!changeSound.isPlaying){
					changeSound.Play();
				}
		}
	}
}
