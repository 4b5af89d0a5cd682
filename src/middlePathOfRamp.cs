/*
 * Same trigger logic as RampCameraHandler for the ramp's middle stretch, except that a descending
 * car gets camera setting 10 instead of 2.5.
 */
using UnityEngine;

public class middlePathOfRamp : MonoBehaviour
{
    /// <summary>
    /// Indexed by gamehandlerScript.selectedCar, so it needs one entry per car.
    /// </summary>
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
                cameraHandler[gamehandlerScript.selectedCar].SetCamera(10f, 10f);
            }
        }


    }
    void OnTriggerStay(Collider other)
    {
        if (other.tag.Equals("Car"))
        {
            // Reapplied on each physics step from lastTriger, which outlasts the up and down
            // flags. Exit sets it to 2, so neither branch fires until a direction trigger is hit
            // again.
            if (gamehandlerScript.lastTriger == 1)
            {
                cameraHandler[gamehandlerScript.selectedCar].SetCamera(1f, 10f);
            }
            else if (gamehandlerScript.lastTriger == 0)
            {
                cameraHandler[gamehandlerScript.selectedCar].SetCamera(10f, 10f);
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
