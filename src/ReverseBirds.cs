/*
 * While ActivateBirds is true, it moves this object up or down at BirdSpeed and reverses between
 * MinHeight and MaxHeight. Change holds the current direction, and its starting value comes from
 * the Inspector.
 */
using UnityEngine;


public class ReverseBirds : MonoBehaviour
{
    public bool ActivateBirds;
    public float BirdSpeed;
    public float MaxHeight;
    public float MinHeight;
    public bool Change;

    // Start is called before the first frame update
    void Start()
    {
        ActivateBirds = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(ActivateBirds)
        {
            if (Change)
            {
                transform.position += transform.up * BirdSpeed * Time.deltaTime;
            }
            else
            {
                transform.position -= transform.up * BirdSpeed * Time.deltaTime;
            }

            // The direction flips only after the move, so the object can pass a bound by one
            // frame's step before it turns back.
            if (transform.position.y >= MaxHeight)
            {
                Change = false;
            }
            if (transform.position.y <= MinHeight)
            {
                Change = true;
            }
        }
    }
}
