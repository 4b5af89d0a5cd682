/*
 * Raises and lowers a barrier as a car enters and leaves this trigger, in one of three modes. Ramp
 * and fourth-plaza barriers use Animator states and rise only once the saved fourthPlaza flag is
 * 1. Other barriers queue legacy Animation clips with no condition.
 */
using UnityEngine;

public class barrierHandler : MonoBehaviour
{
    public GameObject barriers;

    public bool ramp;

    public bool fourthPlaza;
    // Use this for initialization
    void Start()
    {
        // Fourth-plaza barriers start in d_anim, the same state that exit returns them to.
        if (fourthPlaza)
        {
            barriers.GetComponent<Animator>().Play("d_anim");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Car"))
        {

            if (ramp)
            {
                if (PlayerPrefs.GetInt(MyPlayerPrefs.fourthPlaza, 0) == 1)
                {
                    barriers.GetComponent<Animator>().Play("rampup");
                }
            }
            else
            {
                if (fourthPlaza)
                {
                    if (PlayerPrefs.GetInt(MyPlayerPrefs.fourthPlaza, 0) == 1)
                    {
                        barriers.GetComponent<Animator>().Play("b_up");
                    }
                }
                else
                {
                    // PlayQueued waits for the current clip, so a quick exit queues the down clip
                    // behind the up clip instead of cutting it off.
                    barriers.GetComponent<Animation>().PlayQueued("entry barrier up anim");
                }

            }

        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("Car"))
        {
            if (ramp)
            {
                // Lowering has no flag check, so it plays even when entry skipped raising.
                barriers.GetComponent<Animator>().Play("rampDown");
            }
            else
            {
                if (fourthPlaza)
                {
                    barriers.GetComponent<Animator>().Play("d_anim");
                }
                else
                {
                    barriers.GetComponent<Animation>().PlayQueued("entry barrier down");
                }
            }
        }
    }
}
