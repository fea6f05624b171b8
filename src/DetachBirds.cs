/*
 * While ActivateBirds is true, moves the object along its up axis at BirdSpeed units per second,
 * turning between MinHeight and MaxHeight.
 */
using UnityEngine;

public class DetachBirds : MonoBehaviour {
	public bool ActivateBirds;
	public float BirdSpeed;
	public float MaxHeight;
	public float MinHeight;
	public bool Change;
	// Use this for initialization
	void Start () {
		ActivateBirds = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(ActivateBirds==true){
			if(Change==true){
			transform.position+= transform.up *BirdSpeed*Time.deltaTime;
			}else{
				transform.position-= transform.up *BirdSpeed*Time.deltaTime;
			}
			// The direction flips only after a bound is reached or crossed, so the height can
			// overshoot by up to one frame's step.
			if(transform.position.y>=MaxHeight){
				Change=false;
			}
			
			if(transform.position.y<=MinHeight){
				Change=true;
				
			}
		}
	
	}
}
