/*
 * Shows a rate prompt on every third start until the player picks Never.
 */
using UnityEngine;

public class RateUsHandler : MonoBehaviour
{
    public GameObject RateUsDialogue;

    public AudioSource ButtonClick;
    // Use this for initialization
    void Start()
    {

        // RateUs 1 means Never was chosen, and the prompt is skipped from then on.
        if (PlayerPrefs.GetInt("RateUs", 0) == 1)
        {

        }
        else if (PlayerPrefs.GetInt("RateUs", 0) == 0)
        {
            Debug.Log("RateUs");
            // RateIt counts starts from 1 and is saved incremented. Starts 1 and 2 show nothing,
            // start 3 shows the dialog, then 6, 9 and so on.
            if ((PlayerPrefs.GetInt("RateIt", 1) % 3 == 0))
            {
                RateUsDialogue.SetActive(true);

            }
            PlayerPrefs.SetInt("RateIt", PlayerPrefs.GetInt("RateIt", 1) + 1);
        }
    }

    public void RateUsClicked()
    {
        ButtonClick.Play();
        if (RateUsDialogue.activeSelf)
        {
            RateUsDialogue.SetActive(false);
        }

        // Saves no flag, so the prompt keeps appearing every third start after rating.
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }

    public void NotNowClicked()
    {

        ButtonClick.Play();
        RateUsDialogue.SetActive(false);
    }

    public void NeverClicked()
    {
        ButtonClick.Play();
        RateUsDialogue.SetActive(false);
        PlayerPrefs.SetInt("RateUs", 1);
    }
}
