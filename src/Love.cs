/*
 * While this object's x lies between ValleyEnterance and ValleyExit, it is pulled vertically
 * toward an active Lover within MagnetDistance, and touching any object tagged "Lover" reloads the
 * current level. On touching "Knowledge", it resets the camera Player's speeds to the values read
 * at Start.
 */
using UnityEngine;

public class Love : MonoBehaviour
{
    public GameObject MainCamera;

    public float ValleyEnterance;
    public float ValleyExit;
    private bool valleyActivated;

    private float standardSpeedX;
    private float standardSpeedY;
    private float distance;
    public GameObject Lover;
    public float MagnetDistance;
    public float MagnetPower;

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

        // Checked in the same frame as the entrance, so an x already past ValleyExit leaves the
        // flag false and turns off the magnet and the reload.
        if (valleyActivated)
        {
            if (transform.position.x >= ValleyExit)
            {
                valleyActivated = false;
            }
        }


        if (valleyActivated)
        {
            if (Lover.activeSelf)
            {
                // The distance is full 3D, so an offset in x or z alone can keep the Lover outside
                // MagnetDistance.
                distance = Vector3.Distance(Lover.transform.position, transform.position);

                if (distance < MagnetDistance)
                {
                    // A fixed 2-unit band separates the two moves: a Lover 5 above moves this
                    // object up, exactly 2 above moves nothing, and 1 above or any amount below
                    // moves it down.
                    if ((Lover.transform.position.y - transform.position.y) > 2f)
                    {
                        // The step is MagnetPower units per second along local up, scaled by frame
                        // time so that speed does not depend on frame rate.
                        transform.position += transform.up * MagnetPower * Time.deltaTime;
                    }
                    else if ((Lover.transform.position.y - transform.position.y) < 2f)
                    {
                        transform.position -= transform.up * MagnetPower * Time.deltaTime;
                    }
                }
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (valleyActivated)
        {
            if (other.gameObject.tag.Equals("Lover"))
            {
                // Reloads the scene by its build index, which restarts every object in it.
                Application.LoadLevel(Application.loadedLevel);
            }
        }

        if (other.gameObject.name == "Knowledge")
        {
            MainCamera.GetComponent<Player>().SimurgSpeedX = standardSpeedX;
            MainCamera.GetComponent<Player>().SimurgSpeedY = standardSpeedY;
        }
    }
}
