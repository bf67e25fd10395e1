/*
 * Each test loads one scene, moves it on with simulated game time, key presses and button clicks,
 * and then checks what changed: the loaded level, Time.timeScale, saved PlayerPrefs, script
 * fields, label text, how many matching log lines appeared, and whether named objects can be
 * found. Paired waits around a deadline, such as 0.9 s and then 0.2 s more, pin each timed change
 * between a moment it must not have happened yet and one it must have happened by.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>Splash, tutorial and the shop scene.</summary>
public class MenuTests
{
    [Fact]
    public void SplashLoadsTheTutorialAfterItsDelay()
    {
        Load("Splash");
        // The splash must still be showing at 0.9 s and the tutorial must have loaded by 1.1 s.
        Wait(0.9f);
        Assert.Equal("Splash", Application.loadedLevelName);
        Wait(0.2f);
        Assert.Equal("Level_Tutorial", Application.loadedLevelName);
    }

    [Fact]
    public void HelpStepsFreezeTimeUntilTheThirdSwipe()
    {
        Load("Level_Tutorial");
        Wait(1);
        Assert.Equal(0, Time.timeScale);
        Key(KeyCode.LeftArrow);
        Key(KeyCode.RightArrow);
        // Two swipes are not enough; the third restores normal time and moves the help step to 4.
        Assert.Equal(0, Time.timeScale);
        Key(KeyCode.LeftArrow);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(4, Get<SwipeCS_Tutorial>("Swipe").HelpNumber);
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Load("Level_Tutorial");
        Wait(0.1f);
        Key(KeyCode.Escape);
        Assert.Equal(1, PlayerPrefs.GetInt("IS_PAUSED"));
        Assert.True(Get<TutorialManagerNew>("TutorialManager").Pause_Screen);
        // A swipe while paused must leave the help step at 1.
        Key(KeyCode.LeftArrow);
        Assert.Equal(1, Get<SwipeCS_Tutorial>("Swipe").HelpNumber);
        Key(KeyCode.Escape);
        Assert.Equal(0, PlayerPrefs.GetInt("IS_PAUSED"));
        // After resuming, the play screen is back but time stays frozen at 0.
        Assert.True(Find("PlayScreen").activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void CompletionShowsItsScreenAndAnAdThenFreezes()
    {
        Load("Level_Tutorial");
        Wait(0.1f);
        for (int i = 0; i < 3; i++) Key(KeyCode.LeftArrow);
        // After the three swipes, the complete screen must not be showing 5.0 s after load and
        // must be showing by 5.2 s.
        Wait(4.9f);
        Assert.Null(Find("TutorialCompleteScreen"));
        Wait(0.2f);
        Assert.NotNull(Find("TutorialCompleteScreen"));
        Assert.Equal(1, Count("Unity Ads: an ad was shown"));
        Assert.Equal(0, Time.timeScale);
        Key(KeyCode.Escape);
        Assert.True(Get<TutorialManagerNew>("TutorialManager").Tutorial_Complete_Screen);
    }

    [Fact]
    public void LoadLevel1ShowsTheInterstitialAndProgressThenLoads()
    {
        Load("Level_Tutorial");
        Wait(0.1f);
        Click("TutorialManager", "LoadLevel1");
        Assert.Equal(1, Count("AdMob: interstitial shown"));
        Assert.Equal("0%", Text("LoadingText"));
        // The label must already read 30% after 0.05 s.
        Wait(0.05f);
        Assert.Equal("30%", Text("LoadingText"));
        Wait(0.2f);
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void StorePurchaseIsRefusedUnlessPaid()
    {
        Load("InappScene");
        Wait(0.1f);
        Click("Store", "Buy", "removeads");
        Assert.Equal(1, Count("purchase of removeads refused"));
        Assert.Equal(0, PlayerPrefs.GetInt("CAN_SHOW_ADS"));
        // Only the test itself sets Paid; once it is true, the stub's Purchase raises
        // PurchaseSucceeded and the store turns the flag to 1.
        InAppBilling.Paid = true;
        Click("Store", "Buy", "removeads");
        Assert.Equal(1, PlayerPrefs.GetInt("CAN_SHOW_ADS"));
    }

    [Fact]
    public void ShopPanelSlidesInAndTheHintHandHidesAfterThreeSeconds()
    {
        Load("InappScene");
        Wait(0.1f);
        Assert.Equal(-3000, Get<UnityEngine.UI.ScrollRect>("Panel").velocity.x);
        // The hand must still be there at 2.9 s after load and gone by 3.1 s.
        Wait(2.8f);
        Assert.NotNull(Find("Hand"));
        Wait(0.2f);
        Assert.Null(Find("Hand"));
    }
}
