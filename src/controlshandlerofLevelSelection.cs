/*
 * Shows the page arrows for levelSelection's current page: only next on page 0, only previous on
 * page 4, and both on the pages between.
 */
using UnityEngine;

public class controlshandlerofLevelSelection : MonoBehaviour
{
    public GameObject nextLevels;
    public GameObject previousLevels;
    public levelSelection handler;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void showbuttons()
    {
        if (handler.index == 0)
        {
            nextLevels.SetActive(true);
            previousLevels.SetActive(false);
        }
        else if (handler.index == 4)
        {
            nextLevels.SetActive(false);
            previousLevels.SetActive(true);
        }
        else
        {
            nextLevels.SetActive(true);
            previousLevels.SetActive(true);
        }
    }

    /// <summary>
    /// Hides both arrows whatever the page; showbuttons restores them from index.
    /// </summary>
    public void hidebuttons()
    {
        nextLevels.SetActive(false);
        previousLevels.SetActive(false);
    }
}
