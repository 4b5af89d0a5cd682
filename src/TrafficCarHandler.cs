/*
 * Lets objects tagged ET_AI be moved by physics while they overlap this trigger, and makes them
 * kinematic again when they leave.
 */
using UnityEngine;

public class TrafficCarHandler : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("ET_AI"))
        {
            other.GetComponent<Rigidbody>().isKinematic = false;
        }

    }
    void OnTriggerStay(Collider other)
    {
        if (other.tag.Equals("ET_AI"))
        {
            // Reapplied on every physics step of the overlap, so a kinematic setting made by
            // another script during the overlap is undone.
            other.GetComponent<Rigidbody>().isKinematic = false;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("ET_AI"))
        {
            other.GetComponent<Rigidbody>().isKinematic = true;
        }
    }
}
