using UnityEngine;

/// <summary>
/// Its Start and Update do nothing, so this camera stays where it was placed.
/// </summary>
public class CameraRotationLevelFail : MonoBehaviour
{

    public GameObject car;
    float speed;

    public Gamehandler Level_identifier;

    public bool shouldRotate;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
