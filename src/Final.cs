/*
 * While x lies in the valley span, counts the frames the object spends within AroundDistance of a
 * fixed fire point. After MaxNumber frames in a row, it starts a coroutine that plays the final
 * explosion, hides this object and shows the final egg. A trigger named STOP halts the Player's
 * horizontal speed.
 */
using UnityEngine;
using System.Collections;

public class Final : MonoBehaviour {
	public GameObject FinalEgg;
	public GameObject ParticleGlow;
	public GameObject FinalExplosion;
	public GameObject[] PointExplosives;
	public GameObject MainCamera;
	public GameObject Sprite;
	public float ValleyEnterance;
	public float ValleyExit;
	private bool valleyActivated;
	public float FirePosX;
	public float FirePosY;
	private float firePosZ;
	private Vector3 firePos;
	public float distance;
	public float AroundDistance;
	private bool counter;
	private int numbers;
	public int MaxNumber;
	private bool success;
	private bool done;
	// Use this for initialization
	void Start () {
		valleyActivated = false;
		// firePos is built once here with a fixed z. Later edits to FirePosX or FirePosY have no
		// effect.
		firePosZ = 6.21F;
		firePos = new Vector3(FirePosX,FirePosY,firePosZ);
		counter = false;
		success = false;
		done = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(valleyActivated==false){
			if(transform.position.x >= ValleyEnterance){
				valleyActivated = true;
				
			}
			
		}
		
		
		if(valleyActivated==true){
			if(transform.position.x >= ValleyExit){
				valleyActivated = false;
			}
			
			if(success==false){
				// The distance is measured in 3D, so a z offset from 6.21 counts against
				// AroundDistance.
				distance = Vector3.Distance(transform.position,firePos);
				if(distance<AroundDistance){
					if(counter==false){
						counter = true;
					}
					// The count is in frames, not seconds. For example, with MaxNumber 60 at 60
					// frames per second, the object must stay near the point for about one second.
					if(counter==true&&numbers<MaxNumber){
						numbers++;
					}
					if(numbers>=MaxNumber){
						success=true;
					}
				}
				// A distance exactly equal to AroundDistance neither counts nor resets, so the
				// count is held.
				if(distance>AroundDistance){
					numbers=0;
					counter = false;
				}
			}
			// done is set on the coroutine's first line, before its first yield, so the next
			// Update cannot start a second copy.
			if(success==true&&done==false){
				StartCoroutine(successFunction());
			}
		}
	}
	void OnTriggerEnter(Collider other){
		if(valleyActivated==true){
			if(other.gameObject.name=="STOP"){
				MainCamera.GetComponent<Player>().SimurgSpeedX = 0F;
				MainCamera.GetComponent<Player>().negativeDistanceMax = 0;
				MainCamera.GetComponent<Player>().positiveDistanceMax = 150;
				MainCamera.GetComponent<Player>().SimurgClick=true;
				// Hiding the STOP object keeps it from firing this trigger again.
				other.gameObject.SetActive(false);
				
			}
		}
	}
	
	IEnumerator successFunction(){
		
		done = true;
		FinalExplosion.SetActive (true);
		// The explosion plays alone for 3 seconds, then the object is hidden, and 1 second later
		// the egg replaces it.
		yield return new WaitForSeconds(3);
		ParticleGlow.SetActive (false);
		GetComponent<MeshRenderer>().enabled = false; 
		Sprite.SetActive (false);
		yield return new WaitForSeconds(1);
		foreach(GameObject point in PointExplosives){
			point.SetActive (false);
		}
		FinalExplosion.SetActive (false);
		FinalEgg.SetActive(true);
		
	}
	
}
