/*
 * Tracks whether this object's x position lies between ValleyEnterance and ValleyExit. On touching
 * an object named "Wonderment", it resets the speeds on the camera's Player to the values read at
 * Start.
 */
using UnityEngine;

public class Lone : MonoBehaviour
{
    public GameObject MainCamera;

    public float ValleyEnterance;
    public float ValleyExit;
    private bool valleyActivated;

    private float standardSpeedX;
    private float standardSpeedY;

    // Start is called before the first frame update
    void Start()
    {
        // Read once at Start, so any later change to the Player speeds is undone when "Wonderment"
        // is touched.
        standardSpeedX = MainCamera.GetComponent<Player>().SimurgSpeedX;
        standardSpeedY = MainCamera.GetComponent<Player>().SimurgSpeedY;
        valleyActivated = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(!valleyActivated)
        {
            if(transform.position.x >= ValleyEnterance)
            {
                valleyActivated = true;
            }
        }

        // This runs in the same frame as the entrance check, so an object already past ValleyExit
        // ends every frame with the flag false.
        if (valleyActivated)
        {
            if(transform.position.x >= ValleyExit)
            {
                valleyActivated = false;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.name == "Wonderment")
        {
            MainCamera.GetComponent<Player>().SimurgSpeedX = standardSpeedX;
            MainCamera.GetComponent<Player>().SimurgSpeedY = standardSpeedY;
        }
    }
}
