/*
 * Exercises the main menu scene: ads and screen logging, the rate-us prompt, intro animation,
 * level selection, in-app purchases, the card carousel and the email and exit helpers. Tests load
 * the menu, call menu component methods directly or simulate key presses, and assert on active
 * objects, player preferences and printed log lines. Purchases are simulated by raising the
 * store's market-purchase event with a matching product id.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    const string UnlockAllSku = "com.pelderix.modern.multi.level.parking.sim.unlockalllevels";
    const string RemoveAdsSku = "com.pelderix.modern.multi.level.parking.sim.removeads";

    /// <summary>
    /// Raises the store's market-purchase event for a single-use item priced at 1 whose market
    /// product id is the given SKU. Handlers that match on the SKU treat it as a completed payment.
    /// </summary>
    static void Pay(string sku) => StoreEvents.OnMarketPurchase(new SingleUseVG("item", "", sku, new PurchaseWithMarket(sku, 1)), "payload", null);

    [Fact]
    public void J1_MenuOpensWithBannerAndScreenLogUntilGamePlayHasRun()
    {
        // Loading the menu must reset time scale to 1, set the frame rate target to 100 and clear
        // the coming-from-gameplay flag.
        Time.timeScale = 0.5f;
        PlayerPrefs.SetString("Coming_From_GP", "Yes");
        Load("MainMenu");
        Assert.True(Printed("ConsoliAds.ShowBanner"));
        Assert.True(Printed("ConsoliAds.LogScreen Showing Main Menu"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(100, Application.targetFrameRate);
        Assert.Equal("", PlayerPrefs.GetString("Coming_From_GP"));
        Assert.Equal(1, PlayerPrefs.GetInt("ChartBoastPart"));

        Host.output.Clear();
        // With the remove-ads preference set to 1, a menu load prints no ad call at all, including
        // the banner and screen log.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Load("MainMenu");
        Assert.DoesNotContain(Host.output, l => l.StartsWith("ConsoliAds"));
    }

    [Fact]
    public void J2_MenuButtonsOpenAddressesShowTheVideoAndBackQuits()
    {
        Load("MainMenu");
        MainMenuScript menu = Get<MainMenuScript>("Menu");
        menu.rateUSButton();
        menu.moreAppsButton();
        menu.fb();
        menu.yt();
        menu.gplus();
        menu.showrewardVideo();
        menu.playButtonSound();
        Assert.True(Printed("ConsoliAds.LogScreen Rate us Cliked"));
        Assert.True(Printed("Application.OpenURL https://example.com/rate-us"));
        // Five distinct buttons open web addresses; the rate-us button logs its screen and also
        // opens one.
        Assert.Equal(5, Host.output.Count(l => l.StartsWith("Application.OpenURL https://")));
        Assert.True(Printed("ConsoliAds.ShowAd 4"));
        Assert.True(Get<AudioSource>("ClickSound").isPlaying);

        Host.Press(KeyCode.Escape);
        Wait(0.1f);
        Assert.True(Host.quit);
    }

    [Fact]
    public void J3_RateUsOpensEveryThirdStartUntilNever()
    {
        // The prompt shows on every third menu load. The first two loads do not open it and the
        // third does.
        Load("MainMenu");
        Load("MainMenu");
        Assert.False(Active("RateUsDialogue"));
        Load("MainMenu");
        Assert.True(Active("RateUsDialogue"));
        Get<RateUsHandler>("Menu").NotNowClicked();
        Assert.False(Active("RateUsDialogue"));

        Load("MainMenu");
        Load("MainMenu");
        Load("MainMenu");
        // Rate us closes the prompt and opens the rate address. Choosing never then suppresses the
        // prompt on later loads.
        Get<RateUsHandler>("Menu").RateUsClicked();
        Assert.False(Active("RateUsDialogue"));
        Assert.True(Printed("Application.OpenURL https://example.com/rate-us"));

        Get<RateUsHandler>("Menu").NeverClicked();
        for (int i = 0; i < 3; i++)
        {
            Load("MainMenu");
            Assert.False(Active("RateUsDialogue"));
        }
    }

    [Fact]
    public void J4_IntroComesInAndPanelsOpen()
    {
        Load("MainMenu");
        Assert.True(Get<AudioSource>("MenuMusic").isPlaying);
        Assert.False(Active("IntroPart1"));
        // The intro plays in two stages, the first by 1 s and the second by about 1.8 s after
        // load. Escape while in the menu requests ad 0.
        Wait(1);
        Assert.True(Active("IntroPart1"));
        Assert.False(Active("IntroPart2"));
        Wait(0.8f);
        Assert.True(Active("IntroPart2"));

        Host.Press(KeyCode.Escape);
        Wait(0.1f);
        Assert.True(Printed("ConsoliAds.ShowAd 0"));

        Get<hideIt>("Panel").hide();
        Assert.False(Active("Panel"));
        Get<aboutUsHandlerScript>("AboutScreen").openAboutUsScreen();
        Assert.True(Active("AboutScreen"));
        Assert.False(Active("Menu"));

        Load("MainMenu");
        Get<AnimationScript>("Menu").showLevelSelection();
        Assert.False(Get<AudioSource>("MenuMusic").isPlaying);
        Assert.True(Get<AudioSource>("ClickSound").isPlaying);
        Assert.True(Active("LevelSelection"));
        Assert.False(Active("Menu"));
    }

    [Fact]
    public void J5_LevelSelectionOpensLevelsUpToTheSavedCountPagesAndPlaysALevel()
    {
        // With 2 levels unlocked, Lock2 is hidden and Lock3 is shown, and the unlock-all button
        // stays visible.
        PlayerPrefs.SetInt(MyPlayerPrefs.levelsUnlocked, 2);
        Load("MainMenu");
        Get<AnimationScript>("Menu").showLevelSelection();
        Wait(0.1f);
        levelSelection levels = Get<levelSelection>("LevelSelection");
        levels.openSelectionScreen();
        Assert.True(Active("Page0"));
        Assert.False(Active("Lock2"));
        Assert.True(Active("Lock3"));
        Assert.True(Active("UnlockAllButton"));

        // Five next presses stop at page index 4, the last page, where the next arrow is hidden.
        // One previous press returns to page 3 with both arrows visible.
        for (int i = 0; i < 5; i++)
            levels.nextButtonPressed();
        Wait(0.1f);
        Assert.Equal(4, levels.index);
        Assert.True(Active("Page4"));
        Assert.False(Active("NextArrow"));
        levels.previousButtonPressed();
        Wait(0.1f);
        Assert.True(Active("Page3"));
        Assert.True(Active("NextArrow") && Active("PreviousArrow"));

        // Pressing level 2 loads gameplay on Level2 with the car placed at that level's spawn.
        levels.levelButtonPressed(2);
        Wait(0.1f);
        Assert.Equal("GamePlay", Host.level);
        Assert.True(Active("Level2"));
        Assert.Equal(Find("Level2Spawn").transform.position, Car.transform.position);

        // With all 25 levels unlocked, the unlock-all button is hidden.
        PlayerPrefs.SetInt(MyPlayerPrefs.levelsUnlocked, 25);
        Load("MainMenu");
        Get<AnimationScript>("Menu").showLevelSelection();
        Wait(0.1f);
        Assert.False(Active("UnlockAllButton"));
        Get<levelSelection>("LevelSelection").backButtonHandler();
        Wait(0.1f);
        Assert.True(Active("Menu"));
    }

    [Fact]
    public void J6_UnlockAllLevelsOnlyWhenPaid()
    {
        Load("MainMenu");
        Get<AnimationScript>("Menu").showLevelSelection();
        Wait(0.1f);
        levelSelection levels = Get<levelSelection>("LevelSelection");
        // Clicking unlock-all alone only logs a failed purchase. Only the simulated payment sets
        // 24 unlocked levels and hides every lock.
        levels.unlockAllLevelsClicked();
        Assert.True(Printed("PurchaseFailed"));
        Assert.Equal(0, PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked));
        Assert.True(Active("Lock1"));

        Pay(UnlockAllSku);
        Assert.Equal(24, PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked));
        Assert.All(levels.locks, l => Assert.False(l.activeSelf));
        Assert.False(Active("UnlockAllButton"));
    }

    [Fact]
    public void J7_RemoveAdsOnlyWhenPaidAndThenForGood()
    {
        Load("MainMenu");
        removeAds remove = Get<removeAds>("Menu");
        // Clicking the button without payment keeps ads on. The paid event sets the preference,
        // hides the button and hides every ad.
        remove.removeAdsButtonClicked();
        Assert.True(Active("RemoveAdsButton"));
        Assert.False(ConsoliPELDERIXUtills.areAdsRemoved());

        Pay(RemoveAdsSku);
        Assert.False(Active("RemoveAdsButton"));
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.True(Printed("ConsoliAds.hideAllAds") && Printed("ConsoliAds.HideBanner"));

        Host.output.Clear();
        // Once ads are removed, interstitial and banner calls print a notice instead of an ad
        // call. The rewarded video still plays.
        ConsoliPELDERIXUtills.showAd(3);
        ConsoliPELDERIXUtills.showBanner();
        Assert.DoesNotContain(Host.output, l => l.StartsWith("ConsoliAds"));
        Assert.Equal(2, Host.output.Count(l => l.StartsWith("Ads Are Removed.")));
        Load("MainMenu");
        Assert.False(Active("RemoveAdsButton"));
        Get<MainMenuScript>("Menu").showrewardVideo();
        Assert.True(Printed("ConsoliAds.ShowAd 4"));
    }

    [Fact]
    public void J8_OneStoreIsKeptAcrossLoadsAndRestoreFindsNothing()
    {
        Load("MainMenu");
        PELDERIXInAppPurchases store = PELDERIXInAppPurchases.instance;
        // The purchase-cancelled handler count is recorded so reloading scenes can be checked to
        // add no duplicate subscriptions. The same store instance must survive the loads and stay
        // active.
        int handlers = StoreEvents.OnMarketPurchaseCancelled.GetInvocationList().Length;
        Load("GamePlay");
        Load("MainMenu");
        Wait(0.1f);
        Assert.Same(store, PELDERIXInAppPurchases.instance);
        Assert.True(store.gameObject.activeInHierarchy);
        Assert.Same(store.gameObject, Find("Store"));
        Assert.Equal(handlers, StoreEvents.OnMarketPurchaseCancelled.GetInvocationList().Length);

        // Restoring purchases here prints no log line.
        PELDERIXInAppPurchases.restorePurchases();
        Assert.DoesNotContain(Host.output, l => l.StartsWith("InAppPurchases::"));
    }

    [Fact]
    public void J21_CarouselMovesEachGroupOneSlotAndLocksTheArrows()
    {
        Load("MainMenu");
        MovementScript[] groups = Enumerable.Range(0, 5).Select(g => Get<MovementScript>("CardGroup" + g)).ToArray();
        // Each press stops running tweens first, then moves all five card groups one slot in the
        // same direction.
        void Press(bool right)
        {
            Get<StopTweens>("Arrows").stopAllTweens();
            foreach (MovementScript group in groups)
                if (right)
                    group.MoveToRight();
                else
                    group.MoveToLeft();
        }

        Press(true);
        // Both arrows are disabled while the cards move and come back after about 1 s.
        Assert.False(Get<Button>("LeftArrow").interactable || Get<Button>("RightArrow").interactable);
        Wait(1.05f);
        Assert.True(Get<Button>("LeftArrow").interactable && Get<Button>("RightArrow").interactable);
        Assert.True(groups[0].cardProperty[1].leftCard && Active("CardGroup0"));
        Assert.True(groups[1].cardProperty[0].middleCard && !groups[1].cardProperty[0].leftCard);
        Assert.True(groups[2].cardProperty[0].rightCard);
        Assert.True(groups[3].cardProperty[0].spareRightCard && !Active("CardGroup3"));
        Assert.True(groups[4].cardProperty[0].spareLeftCard && !Active("CardGroup4"));

        Press(false);
        Wait(1.05f);
        Assert.True(groups[1].cardProperty[0].leftCard && groups[1].cardProperty[1].leftCard);
        // After right then left, the carousel is back at its starting slots, such as the left slot
        // at x -250, the right at 280 and the spare left at -400.
        Assert.Equal(new Vector3(-250, -36, 0), Find("Card1a").transform.localPosition);
        Assert.True(groups[3].cardProperty[0].rightCard && Active("CardGroup3"));
        Assert.Equal(new Vector3(280, -36, 0), Find("Card3b").transform.localPosition);
        Assert.True(groups[0].cardProperty[0].spareLeftCard && !Active("CardGroup0"));
        Assert.Equal(new Vector3(-400, -36, 0), Find("Card0a").transform.localPosition);

        // Five right presses complete a full cycle of five slots and return each group to those
        // starting slots.
        for (int i = 0; i < 5; i++)
        {
            Press(true);
            Wait(1.05f);
        }
        Assert.True(groups[0].cardProperty[0].spareLeftCard && groups[2].cardProperty[0].middleCard && groups[4].cardProperty[0].spareRightCard);
    }

    [Fact]
    public void J22_FeedbackMailAndExitDialog()
    {
        // The subject is URL-encoded into the mail link, with spaces written as %20.
        ConsoliPELDERIXUtills.SendEmail("Level 3 feedback");
        Assert.True(Printed("Application.OpenURL mailto:support@example.com?subject=Level%203%20feedback&body=Please%20Type%20Your%20Feedback%20Below"));
        ConsoliPELDERIXUtills.showExitDialog();
        Assert.True(Printed("AndroidJavaClass com.pelderix.consoligssutils.Utills.showExitDialog()"));
    }
}
