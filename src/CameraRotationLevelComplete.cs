/*
 * Orbits the camera around the car on the level-complete view. Start sets a 60 degrees per second
 * speed, turns rotation on, and picks a starting orientation from Level_identifier.current_level;
 * every case keeps a 50 degree downward pitch and only the yaw differs. Update then swings the
 * camera around the car's position each frame while shouldRotate stays true.
 */
using UnityEngine;

public class CameraRotationLevelComplete : MonoBehaviour
{

    public GameObject car;
    /// <summary>
    /// Orbit rate in degrees per second, set only in Start.
    /// </summary>
    float speed;

    public Gamehandler Level_identifier;

    /// <summary>
    /// Start forces this to true, so a false value set in the inspector does not survive into play.
    /// </summary>
    public bool shouldRotate;
    
    // Start is called before the first frame update
   
                
    void Start()
    {
       
                speed = 60f;
            shouldRotate = true;
       
        // Each branch groups levels that share one starting yaw; a level listed in none of them
        // falls through to the final yaw of 0.
        if (Level_identifier.current_level == 15 || Level_identifier.current_level == 24 || Level_identifier.current_level == 23 || Level_identifier.current_level == 21 || Level_identifier.current_level == 18 || Level_identifier.current_level == 1 || Level_identifier.current_level == 13 || Level_identifier.current_level == 10 || Level_identifier.current_level == 6 || Level_identifier.current_level == 4 || Level_identifier.current_level == 54 || Level_identifier.current_level == 49 || Level_identifier.current_level == 48 || Level_identifier.current_level == 46 || Level_identifier.current_level == 40 || Level_identifier.current_level == 30)
        {
            transform.rotation = Quaternion.Euler(50, -180, 0);
        }
        else if (Level_identifier.current_level == 53 || Level_identifier.current_level == 8 || Level_identifier.current_level == 7 || Level_identifier.current_level == 3 || Level_identifier.current_level == 2 || Level_identifier.current_level == 51 || Level_identifier.current_level == 50 || Level_identifier.current_level == 37 || Level_identifier.current_level == 38 || Level_identifier.current_level == 33 || Level_identifier.current_level == 32 || Level_identifier.current_level == 31 || Level_identifier.current_level == 29 || Level_identifier.current_level == 25)
        {
            transform.rotation = Quaternion.Euler(50, 90, 0);
        }
        else if (Level_identifier.current_level == 47 || Level_identifier.current_level == 14 || Level_identifier.current_level == 52 || Level_identifier.current_level == 45 || Level_identifier.current_level == 34 || Level_identifier.current_level == 43 || Level_identifier.current_level == 39 || Level_identifier.current_level == 35 || Level_identifier.current_level == 36 || Level_identifier.current_level == 28 || Level_identifier.current_level == 26)
        {
            transform.rotation = Quaternion.Euler(50, -90, 0);
        }
        else if (Level_identifier.current_level == 42){
            transform.rotation = Quaternion.Euler(50, 73, 0);
        }
        else if(Level_identifier.current_level == 44){
            transform.rotation = Quaternion.Euler(50, -37, 0);
        }
        else
        {
            transform.rotation = Quaternion.Euler(50, 0, 0);
        }
    }
    

    // Update is called once per frame
    void Update()
    {
        if (shouldRotate)
        {
            
            // Scaling by Time.deltaTime keeps the orbit independent of frame rate: at 60 fps each
            // frame turns 1 degree, a full circle every 6 seconds. RotateAround moves the position
            // as well as the rotation, so the camera keeps its distance from the car.
            transform.RotateAround(car.transform.position, Vector3.down, speed * Time.deltaTime);
        }
    }
}
