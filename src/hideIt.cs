/*
 * Deactivates the GameObject it is attached to when hide is called.
 */
using UnityEngine;

public class hideIt : MonoBehaviour
{
    public void hide()
    {
        gameObject.SetActive(false);
    }
}
