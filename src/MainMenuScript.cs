/*
 * Drives the main menu. Start shows a banner unless ads are removed, sets timeScale to 1 and caps
 * the frame rate at 100. It logs the screen only when ChartBoastPart is not 1, and it clears the
 * Coming_From_GP flag when set. Escape quits, and the rest are button handlers that play a sound
 * or open ad-library screens and fixed external pages.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
    public AudioSource buttonSound;

    private void Start()
    {
        if (!ConsoliPELDERIXUtills.areAdsRemoved())
        {
            // show banner ads by Consoli
            ConsoliPELDERIXUtills.showBanner();
        }
        Time.timeScale = 1;

        Application.targetFrameRate = 100;
        // Gamehandler's Awake sets this key to 1, so the log is skipped after a game scene; GetInt
        // returns 0 when the key is missing.
        if (PlayerPrefs.GetInt("ChartBoastPart") != 1)
            ConsoliAds.Instance.LogScreen("Showing Main Menu");

        if (PlayerPrefs.GetString("Coming_From_GP").Equals("Yes"))
        {
            // Consumes the flag once and marks ChartBoastPart, so later visits also skip the log.
            PlayerPrefs.DeleteKey("Coming_From_GP");
            PlayerPrefs.SetInt("ChartBoastPart", 1);
        }
    }

    public void showrewardVideo ()
    {
        ConsoliPELDERIXUtills.showRewardedVideo();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }

    public void playButtonSound()
    {
        this.buttonSound.Play();
    }

    public void rateUSButton()
    {
        ConsoliAds.Instance.LogScreen("Rate us Cliked");
        ConsoliAds.Instance.RateUsURL();
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }

    public void moreAppsButton()
    {
        ConsoliAds.Instance.LogScreen("More apps Clicked");
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

	public void fb ()
	{
		Application.OpenURL ("https://www.facebook.com/examplestudio");
	}

	public void yt ()
	{
		Application.OpenURL ("https://www.youtube.com/user/examplestudio");
	}

	public void gplus ()
	{
		Application.OpenURL ("https://plus.google.com/+ExampleStudioChannel");
	}

}
