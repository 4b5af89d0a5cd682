/*
 * Disables the left and right buttons for one second after a press, the same span as the waits in
 * MovementScript's card coroutines.
 */
using UnityEngine;
using System.Collections;

public class StopTweens : MonoBehaviour
{
    public GameObject leftButton;
    public GameObject rightButton;
    public AudioSource buttonSound;

    public void stopAllTweens()
    {
        leftButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
        rightButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
        // Each call starts its own timer; with presses at 0 and 0.5 s, the buttons come back on at
        // 1 s.
        StartCoroutine(InteractivityOn());
    }

    IEnumerator InteractivityOn()
    {
        yield return new WaitForSeconds(1f);
        leftButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        rightButton.GetComponent<UnityEngine.UI.Button>().interactable = true;

    }
}
