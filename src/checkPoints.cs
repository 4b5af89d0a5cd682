/*
 * Walks the car through an ordered list of checkpoint positions using two reusable markers:
 * checkpointProp shows the current one and nextCheckpointProp previews the one after. Each
 * manageCheckpoints call moves both forward. Past the last entry it sets showParkingSpot on
 * Gamehandler and hides the marker.
 */
using UnityEngine;

public class checkPoints : MonoBehaviour
{
    public GameObject[] checkpoints;

    public int currentCheckpoints;

    public GameObject checkpointProp;
    public GameObject nextCheckpointProp;

    public Gamehandler gameHandlerScript;
    // Use this for initialization
    void Start()
    {
        // Index 0 is treated as already placed; the first call moves the markers to entries 1 and
        // 2.
        currentCheckpoints = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void manageCheckpoints()
    {
        currentCheckpoints += 1;
        // Example with three checkpoints: the calls give index 1 (next at 2), then index 2 (next
        // hidden), then index 3, which shows the parking spot. Later calls repeat that branch.
        if (currentCheckpoints < checkpoints.Length)
        {
            checkpointProp.transform.position = checkpoints[currentCheckpoints].transform.position;
            // The checkpoint's world angles become the marker's local rotation, which equals the
            // world rotation only when the marker's parent is unrotated.
            checkpointProp.transform.localRotation = Quaternion.Euler(checkpoints[currentCheckpoints].transform.eulerAngles.x, checkpoints[currentCheckpoints].transform.eulerAngles.y, checkpoints[currentCheckpoints].transform.eulerAngles.z);
            checkpointProp.transform.localScale = checkpoints[currentCheckpoints].transform.localScale;
            checkpointProp.GetComponent<Animation>().PlayQueued("up");


            if ((currentCheckpoints + 1) < checkpoints.Length)
            {
                nextCheckpointProp.transform.localScale = checkpoints[currentCheckpoints + 1].transform.localScale;
                nextCheckpointProp.transform.position = checkpoints[currentCheckpoints + 1].transform.position;
                nextCheckpointProp.transform.localRotation = Quaternion.Euler(checkpoints[currentCheckpoints + 1].transform.eulerAngles.x, checkpoints[currentCheckpoints + 1].transform.eulerAngles.y, checkpoints[currentCheckpoints + 1].transform.eulerAngles.z);
                nextCheckpointProp.GetComponent<Animation>().PlayQueued("up");
            }
            else
            {
                nextCheckpointProp.SetActive(false);
            }

        }
        else
        {
            gameHandlerScript.showParkingSpot = true;
            checkpointProp.SetActive(false);
        }
    }
}
