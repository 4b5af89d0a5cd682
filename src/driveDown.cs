/*
 * Marks the car as heading down the ramp on the shared Gamehandler, which the ramp camera triggers
 * read.
 */
using UnityEngine;

public class driveDown : MonoBehaviour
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
            gamehandlerScript.lastTriger = 0;
            gamehandlerScript.down = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("Car"))
        {
            // lastTriger stays 0 after exit, so the ramp triggers still know the last direction.
            gamehandlerScript.down = false;
        }

    }
}
