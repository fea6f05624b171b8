/*
 * While this object's x lies between ValleyEnterance and ValleyExit, it turns on the camera
 * Player's ReverseSwitch and the ReverseBirds on BirdCage, and touching any object tagged "Bird"
 * reloads the level. Outside that range it clears ReverseSwitch. On touching "Nothing", it resets
 * the Player speeds to the values read at Start.
 */
using UnityEngine;

public class Reverse : MonoBehaviour
{
    public GameObject MainCamera;

    public float ValleyEnterance;
    public float ValleyExit;
    private bool valleyActivated;

    private float standardSpeedX;
    private float standardSpeedY;
    public GameObject BirdCage;

    // Start is called before the first frame update
    void Start()
    {
        standardSpeedX = MainCamera.GetComponent<Player>().SimurgSpeedX;
        standardSpeedY = MainCamera.GetComponent<Player>().SimurgSpeedY;
        valleyActivated = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!valleyActivated)
        {
            if (transform.position.x >= ValleyEnterance)
            {
                valleyActivated = true;
            }
        }

        if (valleyActivated)
        {
            // Runs in the same frame as the entrance check, so an x already past ValleyExit leaves
            // the flag false and the switch off.
            if (transform.position.x >= ValleyExit)
            {
                valleyActivated = false;
            }
        }

        if (valleyActivated)
        {
            if(!MainCamera.GetComponent<Player>().ReverseSwitch)
            {
                MainCamera.GetComponent<Player>().ReverseSwitch = true;
            }
        }
        else if(!valleyActivated)
        {
            // This is cleared on every frame outside the range, so a ReverseSwitch set by anything
            // else is undone on the next Update.
            if(MainCamera.GetComponent<Player>().ReverseSwitch)
            {
                MainCamera.GetComponent<Player>().ReverseSwitch = false;
            }
        }

        if (valleyActivated)
        {
            // Only set to true here, so the birds keep moving after this object leaves the range.
            if (!BirdCage.GetComponent<ReverseBirds>().ActivateBirds)
            {
                BirdCage.GetComponent<ReverseBirds>().ActivateBirds = true;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (valleyActivated)
        {
            if (other.gameObject.tag.Equals("Bird"))
            {
                Application.LoadLevel(Application.loadedLevel);
            }
        }

        if (other.gameObject.name == "Nothing")
        {
            MainCamera.GetComponent<Player>().SimurgSpeedX = standardSpeedX;
            MainCamera.GetComponent<Player>().SimurgSpeedY = standardSpeedY;
        }
    }
}
