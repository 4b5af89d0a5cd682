using UnityEngine;

/// <summary>
/// The check flag is true while an object tagged Car is inside this trigger. A second car leaving
/// clears it even if another car is still inside.
/// </summary>
public class ParkingDetection : MonoBehaviour
{

    public bool check;

    // Use this for initialization
    void Start()
    {
    }


    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag.Equals("Car"))
        {
            check = true;
        }

    }

    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.tag.Equals("Car"))
        {
            check = false;
        }
    }


}
