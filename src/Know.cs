/*
 * Keeps a valley flag from its x position, like Detach. While inside the span, touching a
 * Know-tagged collider restarts the scene. The Detachment trigger sets the Player speeds back to
 * the values read at startup.
 */
using UnityEngine;

public class Know : MonoBehaviour {
	public GameObject MainCamera;
	public float ValleyEnterance;
	public float ValleyExit;
	private bool valleyActivated;
	private float standardSpeedX;
	private float standardSpeedY;
	// Use this for initialization
	void Start () {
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
		if(valleyActivated==true){
			// The tag check runs only inside the span, so Know objects touched elsewhere are
			// harmless.
			if(other.gameObject.tag.Equals("Know")){
				Application.LoadLevel(Application.loadedLevel);
				
			}
			

		}
		// This check runs regardless of the valley flag. It undoes any speed change made to the
		// Player since startup.
		if(other.gameObject.name=="Detachment"){
			MainCamera.GetComponent<Player>().SimurgSpeedX = standardSpeedX;
			MainCamera.GetComponent<Player>().SimurgSpeedY = standardSpeedY;
			
		}
		
	}
}
