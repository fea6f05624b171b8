/*
 * Turns a bird cage's motion on and restarts the scene when a Bird-tagged collider is touched, but
 * only while the object's x position lies between ValleyEnterance and ValleyExit. Touching an
 * object named Lonely sets the Player speeds back to the values read at startup.
 */
using UnityEngine;

public class Detach : MonoBehaviour {
	public GameObject MainCamera;
	public float ValleyEnterance;
	public float ValleyExit;
	private bool valleyActivated;
	private float standardSpeedX;
	private float standardSpeedY;
	public GameObject BirdCage;
	// Use this for initialization
	void Start () {
		// Speeds are read once here, so the Lonely trigger restores these startup values and
		// undoes any change made to them since.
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


		// This runs after the entry check in the same frame, so once x is at or past both bounds
		// each Update ends with the flag false.
		if(valleyActivated==true){
			if(transform.position.x >= ValleyExit){
				valleyActivated = false;
			}

		}
			
		if(valleyActivated==true){
			// The flag is only ever set to true here. Birds keep moving after the valley is left.
			if(BirdCage.GetComponent<DetachBirds>().ActivateBirds==false){
				BirdCage.GetComponent<DetachBirds>().ActivateBirds = true;

			}
		}
		


		
	}
	void OnTriggerEnter(Collider other){
		if(valleyActivated==true){
			if(other.gameObject.tag.Equals("Bird")){
				Application.LoadLevel(Application.loadedLevel);

			}


		}
		if(other.gameObject.name=="Lonely"){
			MainCamera.GetComponent<Player>().SimurgSpeedX = standardSpeedX;
			MainCamera.GetComponent<Player>().SimurgSpeedY = standardSpeedY;
			
		}
		
	}
}
