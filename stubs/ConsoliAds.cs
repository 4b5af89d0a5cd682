// Stand-in for the ConsoliAds ad SDK: there is no ad network here, so each call prints what it
// would show, hide or log (Host.output keeps it). Showing the ad index set as the rewarded video
// reports the video as watched, as the SDK does.
using System;
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance { get; } = new ConsoliAds();
    public static event Action onRewardedVideoAdShownEvent;

    // The SDK's settings, filled by the host as the game's SDK settings would be.
    public string rateUsURL;
    public string supportEmail;
    public int rewardedVideoIndex = -1;

    public void ShowAd(int index)
    {
        Host.Print("ConsoliAds.ShowAd " + index);
        if (index == rewardedVideoIndex)
            onRewardedVideoAdShownEvent?.Invoke();
    }

    public void ShowBanner() => Host.Print("ConsoliAds.ShowBanner");
    public void HideBanner() => Host.Print("ConsoliAds.HideBanner");
    public void hideAllAds() => Host.Print("ConsoliAds.hideAllAds");
    public void LogScreen(string screen) => Host.Print("ConsoliAds.LogScreen " + screen);
    public string RateUsURL() => rateUsURL;
    public string SupportEmail() => supportEmail;
}
