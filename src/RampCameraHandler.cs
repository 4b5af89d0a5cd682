/*
 * Sets the selected car's camera from the ramp direction flags that driveUp and driveDown write to
 * the shared Gamehandler: 1 going up, 2.5 going down, and 5 once the car leaves.
 */
using UnityEngine;

public class RampCameraHandler : MonoBehaviour
{
    /// <summary>
    /// Indexed by gamehandlerScript.selectedCar, so it needs one entry per car.
    /// </summary>
    [HideInInspector]
    public RCC_CameraConfig[] cameraHandler;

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
            if (gamehandlerScript.up)
            {
                cameraHandler[gamehandlerScript.selectedCar].SetCamera(1f, 10f);
            }
            else if (gamehandlerScript.down)
            {
                cameraHandler[gamehandlerScript.selectedCar].SetCamera(2.5f, 10f);
            }
        }


    }
    void OnTriggerStay(Collider other)
    {
        if (other.tag.Equals("Car"))
        {
            // lastTriger outlives the up and down flags: 1 means up and 0 means down. Exit sets 2,
            // so after re-entry neither branch fires until a driveUp or driveDown trigger is hit
            // again.
            if (gamehandlerScript.lastTriger == 1)
            {
                cameraHandler[gamehandlerScript.selectedCar].SetCamera(1f, 10f);
            }
            else if (gamehandlerScript.lastTriger == 0)
            {
                cameraHandler[gamehandlerScript.selectedCar].SetCamera(2.5f, 10f);
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("Car"))
        {
            gamehandlerScript.lastTriger = 2;
            cameraHandler[gamehandlerScript.selectedCar].SetCamera(5f, 10f);
        }
    }
}
