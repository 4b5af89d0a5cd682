/*
 * Offers the remove-ads purchase. It hides its button at load if ads are already removed, starts
 * the purchase on click, and on success hides the button and records the removal.
 */
using UnityEngine;

public class removeAds : MonoBehaviour, IGSSInAppPurchases
{
    public GameObject removeAdsButton;
    public AudioSource buttonSound;
    // Use this for initialization
    void Awake()
    {
        // Awake runs before any Start, so the button is already hidden before the first frame is
        // drawn.
        if (ConsoliPELDERIXUtills.areAdsRemoved())
        {
            removeAdsButton.SetActive(false);
        }
    }
    void Start()
    {
    }

    public void PurchaseSuccessful(string Id)
    {
        if (Id.Equals("com.pelderix.modern.multi.level.parking.sim.removeads"))
        {
            removeAdsButton.SetActive(false);
            ConsoliPELDERIXUtills.removeAds();
        }
    }
    public void removeAdsButtonClicked()
    {
        buttonSound.Play();
        handlerIAPItem("com.pelderix.modern.multi.level.parking.sim.removeads");
    }


    public void handlerIAPItem(string id)
    {
        PELDERIXInAppPurchases.PurchaseItem(id, this);
    }

    public void PurchaseCanceled(string sku)
    {
        // Cancelling only logs, and the button stays so the player can retry.
        Debug.Log("PurchaseFailed");
    }
}
