/*
 * Marks the car as heading up the ramp on the shared Gamehandler, mirroring driveDown with
 * lastTriger set to 1.
 */
using UnityEngine;

public class driveUp : MonoBehaviour
{
    public Gamehandler gamehandlerScript;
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
        if (other.tag.Equals("Car"))
        {
            gamehandlerScript.lastTriger = 1;
            gamehandlerScript.up = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("Car"))
        {
            // Only up is cleared on exit; lastTriger stays 1.
            gamehandlerScript.up = false;
        }
    }
}
