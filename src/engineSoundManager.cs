/*
 * Fades the selected car's engine sound in while gas is held and out after brake, by a fixed step
 * each frame.
 */
using UnityEngine;

public class engineSoundManager : MonoBehaviour
{
    public AudioSource[] engineSounds;
    public AudioSource brake;

    public Gamehandler gameHandlerScript;
    public bool drive;

    public float increasingSpeed;
    public float decreasingSpeed;
    // Use this for initialization
    void Start()
    {
        // These lines overwrite any Inspector values. The steps apply per frame, so at 60 frames a
        // second a full fade-in takes 100 frames (about 1.7 s) and a full fade-out takes 40 frames
        // (about 0.7 s).
        increasingSpeed = 0.01f;
        decreasingSpeed = 0.025f;
        for (int a = 0; a < engineSounds.Length; a++)
        {
            engineSounds[a].volume = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (drive)
        {
            // Clamped so the volume stays within 0 to 1. Only the entry at selectedCar changes, so
            // engineSounds needs one entry per car.
            if ((engineSounds[gameHandlerScript.selectedCar].volume + increasingSpeed) > 1f)
            {
                engineSounds[gameHandlerScript.selectedCar].volume = 1f;
            }
            else
            {
                engineSounds[gameHandlerScript.selectedCar].volume += increasingSpeed;
            }
        }
        else
        {
            if ((engineSounds[gameHandlerScript.selectedCar].volume - decreasingSpeed) < 0)
            {
                engineSounds[gameHandlerScript.selectedCar].volume = 0;
            }
            else
            {
                engineSounds[gameHandlerScript.selectedCar].volume -= decreasingSpeed;
            }
        }
    }


    public void gasPressed()
    {
        drive = true;
    }

    public void brakePressed()
    {
        drive = false;
    }


}
