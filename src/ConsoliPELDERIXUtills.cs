/*
 * Static helpers around the ConsoliAds singleton and Android: removeAds stores a persistent
 * "RemoveAds" flag that showAd and showBanner check before showing anything, while rewarded videos
 * skip that check.
 */
using UnityEngine;
using System;

public class ConsoliPELDERIXUtills {
	private static string fullClassName = "com.pelderix.consoligssutils.Utills";
	private static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";
	
	public static void showExitDialog() {
        AndroidJavaClass jc = new AndroidJavaClass(fullClassName);
        if (jc != null) {
            jc.CallStatic("showExitDialog");
        }
	}

	public static void removeAds() {
		// Stored in PlayerPrefs, so the flag survives restarts; areAdsRemoved reads it back.
		PlayerPrefs.SetInt("RemoveAds", 1);
		ConsoliAds.Instance.hideAllAds();
		ConsoliAds.Instance.HideBanner();
	}

	public static bool areAdsRemoved() {
		// A missing key yields 0, and any value other than exactly 1 counts as not removed.
		int areAdsRemoved = PlayerPrefs.GetInt("RemoveAds", 0);
		if (areAdsRemoved == 1) {
			return true;
		} 

		return false;
	}

	public static void showAd(int index) {
		if (!areAdsRemoved()) {
			ConsoliAds.Instance.ShowAd(index);
		} else {
			Debug.Log("Ads Are Removed. No Ads will be Shown.");
		}
	}

	public static void showBanner() {
		if (!areAdsRemoved()) {
			ConsoliAds.Instance.ShowBanner();
		} else {
			Debug.Log("Ads Are Removed. Banner Ad will be Shown.");
		}
	}

	public static void showRewardedVideo() {
		// Shown regardless of the RemoveAds flag.
		ConsoliAds.Instance.ShowAd(4);
		Debug.Log("Rewarded Video Shown");
	}

	public static void SendEmail(string subject)
    {
	    string body =  "Please Type Your Feedback Below";
	    subject = MyEscapeURL(subject);
	    body = MyEscapeURL(body);
	    Application.OpenURL("mailto:"+ConsoliAds.Instance.SupportEmail()+"?subject=" + subject + "&body=" + body);
    }
    public static string MyEscapeURL (string url)
    {
	    // EscapeURL turns spaces into '+', which a mailto link keeps literally, so "Bug report"
	    // becomes "Bug+report" and then "Bug%20report".
	    return WWW.EscapeURL(url).Replace("+","%20");
    }
}
