/*
 * Ends the level as failed when the car hits anything not tagged "Don't Collide". It stops the
 * timer, hides the controls, plays the crash sound and animation, turns off the free camera, and
 * sets the handler's failed and hit flags before calling LevelFailDecisionMaker.
 */
using UnityEngine;

public class CarCollisionDetection : MonoBehaviour
{
    
    public float speed = 0.5f;
    public bool collision;
    public GameObject Camera;
    public GameObject Main_Camera;
    public AudioSource collisionSound;

    public Gamehandler gameHandlerScript;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag != "Don't Collide")
        {

            gameHandlerScript.startTimer = false;
            gameHandlerScript.hideControls();
            collisionSound.Play();
            gameHandlerScript.crashed.SetActive(true);
            gameHandlerScript.crashed.GetComponent<Animation>().PlayQueued("crashedAnim");
            gameHandlerScript.DeactivateFreeCam();
            gameHandlerScript.gameFailed = true;
            gameHandlerScript.hit = true;
            // Making the body kinematic stops physics from moving the car any further after the
            // crash.
            GetComponent<Rigidbody>().isKinematic = true;
            gameHandlerScript.LevelFailDecisionMaker();

            
        }
      
    }
}
