/*
 * Each frame, it moves Simurg and the camera along this object's right axis at SimurgSpeedX, then
 * moves Simurg vertically with the scroll wheel and horizontally with the mouse buttons. Other
 * scripts change SimurgSpeedX, SimurgSpeedY and ReverseSwitch at runtime. When ReverseSwitch is
 * set, the scroll directions are swapped. The distance field limits how far the mouse buttons can
 * push Simurg ahead of or behind the camera.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public GameObject Simurg;
    public Camera MainCam;
    public float SimurgSpeedX;
    public float SimurgSpeedY;
    public float SimurgSpeedClick;
    public float SimurgMaxUp;
    public float SimurgMaxDown;
    /// <summary>
    /// Counts frames, not units: +1 for each frame the right button moves Simurg forward, and -1
    /// for each frame the left button moves it back.
    /// </summary>
    private int distance;
    public int positiveDistanceMax;
    public int negativeDistanceMax;
    public bool SimurgClick;
    public bool SimurgClickEnforce;
    public bool ReverseSwitch;

    // Start is called before the first frame update
    void Start()
    {
        distance = 0;
        SimurgClick = false;
        ReverseSwitch = false;
        // Set here, so any values set for these fields in the Inspector are replaced at start.
        SimurgClickEnforce = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Uses this object's axes rather than Simurg's, so Simurg and the camera move by the same
        // amount and keep their horizontal offset.
        Simurg.transform.position += transform.right * SimurgSpeedX * Time.deltaTime;
        MainCam.transform.position += transform.right * SimurgSpeedX * Time.deltaTime;

        if (!ReverseSwitch)
        {
            if (Input.GetAxis("Mouse ScrollWheel") > 0f)
                if (Simurg.transform.position.y < SimurgMaxUp)
                {
                    Simurg.transform.position += transform.up * SimurgSpeedY * Time.deltaTime;
                }
            if (Input.GetAxis("Mouse ScrollWheel") < 0f)
                if (Simurg.transform.position.y > SimurgMaxDown)
                {
                    Simurg.transform.position -= transform.up * SimurgSpeedY * Time.deltaTime;
                }
        }
        else if(ReverseSwitch)
        {
            // Mirror of the branch above: scrolling down raises Simurg and scrolling up lowers it,
            // within the same bounds.
            if (Input.GetAxis("Mouse ScrollWheel") < 0f)
                if (Simurg.transform.position.y < SimurgMaxUp)
                {
                    Simurg.transform.position += transform.up * SimurgSpeedY * Time.deltaTime;
                }
            if (Input.GetAxis("Mouse ScrollWheel") > 0f)
                if (Simurg.transform.position.y > SimurgMaxDown)
                {
                    Simurg.transform.position -= transform.up * SimurgSpeedY * Time.deltaTime;
                }
        }

        if (SimurgClickEnforce)
        {
            // For example, with positiveDistanceMax 30, holding the right button pushes forward
            // for at most 30 net frames. Each left-button frame frees one more.
            if (Input.GetMouseButton(1) && distance < positiveDistanceMax)
            {
                Simurg.transform.position += transform.right * SimurgSpeedClick * Time.deltaTime;
                distance++;
            }

            // Both buttons held in one frame move Simurg forward and back by equal steps, leaving
            // both its position and the count unchanged.
            if (Input.GetMouseButton(0) && distance > negativeDistanceMax)
            {
                Simurg.transform.position -= transform.right * SimurgSpeedClick * Time.deltaTime;
                distance--;
            }
        }
    }
}
