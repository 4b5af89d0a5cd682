/*
 * Advances the checkpoint sequence once per car touch: it lowers the yellow and orange markers,
 * calls manageCheckpoints after 0.2 s and re-arms 0.2 s later.
 */
using UnityEngine;
using System.Collections;

public class checkPointCollision : MonoBehaviour
{
    public checkPoints checkpointsScript;

    public GameObject yellow;
    public GameObject orange;
    public bool onee;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider collision)
    {
        Debug.Log(collision.gameObject.tag);
        // onee blocks new touches until the coroutine clears it, so overlapping car colliders
        // advance only one checkpoint.
        if (collision.gameObject.tag == "Car" && !onee)
        {
            onee = true;
            yellow.GetComponent<Animation>().PlayQueued("down anim");
            orange.GetComponent<Animation>().PlayQueued("down anim");
            // Started by name, so renaming checkpointManager breaks this call without a compile
            // error.
            StartCoroutine("checkpointManager");
        }
    }

    IEnumerator checkpointManager()
    {
        yield return new WaitForSeconds(0.2f);
        checkpointsScript.manageCheckpoints();
        yield return new WaitForSeconds(0.2f);
        onee = false;
    }
}
