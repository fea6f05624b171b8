/*
 * Reads the Player speeds at startup and writes them back when a trigger named Desire is entered.
 * It also keeps a valley flag from its x position against ValleyEnterance and ValleyExit.
 */
using UnityEngine;

public class Intro : MonoBehaviour {
	public GameObject MainCamera;
	public float ValleyEnterance;
	public float ValleyExit;
	private bool valleyActivated;
	private float standardSpeedX;
	private float standardSpeedY;
	// Use this for initialization
	void Start () {
		// Restoring these startup values undoes any change made in between, such as the per-coin
		// slowdown that Gold applies.
		standardSpeedX = MainCamera.GetComponent<Player>().SimurgSpeedX;
		standardSpeedY = MainCamera.GetComponent<Player>().SimurgSpeedY;
		valleyActivated = false;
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

		}
			
		
		
		
	}
	void OnTriggerEnter(Collider other){

		// The name must match exactly, including case.
		if(other.gameObject.name=="Desire"){
			MainCamera.GetComponent<Player>().SimurgSpeedX = standardSpeedX;
			MainCamera.GetComponent<Player>().SimurgSpeedY = standardSpeedY;
			
		}
		
	}
	
}
