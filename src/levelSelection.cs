/*
 * Runs the level select screen: five pages of level buttons with lock overlays drawn from the
 * saved unlocked count, arrow navigation between pages, an unlock-all purchase, and loading the
 * gameplay scene with the chosen level. A page change sets counter, and the next Update turns it
 * into the right arrow visibility once.
 */
using UnityEngine;

public class levelSelection : MonoBehaviour, IGSSInAppPurchases
{
    public GameObject[] locks;
    /// <summary>
    /// One-shot signal for Update: a page index from 0 to 4 means the arrows need refreshing, and
    /// -1 means there is nothing to do.
    /// </summary>
    public int counter;
    public int index;
    public GameObject[] pages;

    public GameObject nextLevels;
    public GameObject previousLevels;

    public GameObject mm;

    public AudioSource ssSound;
    public AudioSource mmSound;

    public GameObject UnlockAllButton;

    // Use this for initialization
    void Start()
    {
        counter = 0;
        unlockLevels();
        index = 0;
        // The purchase saves 24 and finishing the last level saves 25; from 24 on every level is
        // open, so the unlock-all button is hidden.
        if (PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked, 0) >= 24)
        {
            UnlockAllButton.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Resetting to -1 first makes each refresh run once per page change rather than every
        // frame.
        if (counter == 0)
        {
            counter = -1;
            nextLevels.SetActive(true);
            previousLevels.SetActive(false);
        }
        else if (counter == 4)
        {
            counter = -1;
            nextLevels.SetActive(false);
            previousLevels.SetActive(true);
        }
        else if (counter > 0 && counter < 4)
        {
            counter = -1;
            showbuttons();
        }
    }
    public void showbuttons()
    {
        nextLevels.SetActive(true);
        previousLevels.SetActive(true);
    }

    public void hidebuttons()
    {
        nextLevels.SetActive(false);
        previousLevels.SetActive(false);
    }

    public void unlockLevels()
    {
        for (int a = 0; a < locks.Length; a++)
        {
            // A lock is hidden when its index is at most the saved value. A saved 2 opens levels 0
            // to 2, and the default 0 leaves only level 0 open.
            if (a <= PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked, 0))
            {
                locks[a].SetActive(false);
            }
            else
            {
                locks[a].SetActive(true);
            }
        }
    }

    public void openSelectionScreen()
    {
        mmSound.Stop();
        gameObject.SetActive(true);
        mm.SetActive(false);
        // Opens whichever page index points at: the last page viewed in this scene, or page 0
        // after Start.
        pages[index].SetActive(true);
        ssSound.Play();
        pages[index].GetComponent<Animation>().PlayQueued("levelSelectionAnim");
        gameObject.GetComponent<Animation>().PlayQueued("bm");
    }

    public void nextButtonPressed()
    {
        // Index 4 is the last page.
        if (index < 4)
        {
            pages[index].SetActive(false);
            // pages needs at least five entries, since index reaches 4.
            index += 1;
            pages[index].SetActive(true);
            pages[index].GetComponent<Animation>().PlayQueued("levelSelectionAnim");
            counter = index;
        }
    }
    public void previousButtonPressed()
    {
        if (index > 0)
        {
            pages[index].SetActive(false);
            index -= 1;
            pages[index].SetActive(true);
            pages[index].GetComponent<Animation>().PlayQueued("levelSelectionAnim");
            counter = index;
        }
    }


    public void unlockAllLevelsClicked()
    {
        // Passes this object, which implements IGSSInAppPurchases through PurchaseSuccessful and
        // PurchaseCanceled below.
        PELDERIXInAppPurchases.PurchaseItem("com.pelderix.modern.multi.level.parking.sim.unlockalllevels", this);
    }

    public void PurchaseSuccessful(string Id)
    {
        // Any other product id is ignored.
        if (Id.Equals("com.pelderix.modern.multi.level.parking.sim.unlockalllevels"))
        {
            UnlockAllLevels();
            UnlockAllButton.SetActive(false);
        }
    }

    public void PurchaseCanceled(string sku)
    {
        Debug.Log("PurchaseFailed");
    }

    void UnlockAllLevels()
    {
        // Saving 24 hides locks 0 to 24 and also hides the unlock-all button on later starts.
        PlayerPrefs.SetInt(MyPlayerPrefs.levelsUnlocked, 24);
        unlockLevels();
    }

    public void levelButtonPressed(int level)
    {
        // The chosen level crosses the scene change through this static field.
        MyGameConstants.currentLevel = level;
        Application.LoadLevel("GamePlay");
    }

    public void backButtonHandler()
    {
        Application.LoadLevel("MainMenu");
    }

}
