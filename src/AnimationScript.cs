using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AnimationScript : MonoBehaviour
{
    public GameObject levelSelector;
    public AudioSource mainMenuSound;
    public AudioSource buttonSound;

    // Start is called before the first frame update
    void Start()
    {

        mainMenuSound.Play();
        startAnimation();
        
        
       
       

    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so each back press asks for at
        // most one ad. It is skipped once ads are removed.
        if (Input.GetKeyDown(KeyCode.Escape) && !ConsoliPELDERIXUtills.areAdsRemoved())
        {
            ConsoliPELDERIXUtills.showAd(0);
        }
    }


    public void startAnimation()
    {
        StartCoroutine(startOtherAnimations());
    }


    IEnumerator startOtherAnimations() //starts the other animations
    {
        yield return new WaitForSeconds(1);
        transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        transform.GetChild(2).GetChild(2).gameObject.SetActive(true);

    }

    public void showLevelSelection() //level selection button listener, closes the main menu and shows level selection screen
    {
        mainMenuSound.Stop();
        buttonSound.Play();
        levelSelector.SetActive(true);
        // Deactivating this object also stops its Update, so the back key no longer shows ads
        // while level selection is open.
        this.gameObject.SetActive(false);
    }

}
