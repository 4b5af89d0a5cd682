/*
 * Counts the ET_AI objects overlapping this trigger and makes each kinematic while it is inside,
 * releasing it on exit. collision is true while any overlap remains.
 */
using UnityEngine;

public class collisionWithTraffic : MonoBehaviour
{
    public bool collision;
    int touching;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Etaiaaa");
        if (other.gameObject.tag == "ET_AI")
        {
            other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            touching++;
            collision = true;
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "ET_AI")
        {
            other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            touching--;
            // The counter keeps collision true until the last object leaves: two enter, one exits,
            // the count is 1 and collision stays true.
            collision = touching > 0;
        }
    }
}
