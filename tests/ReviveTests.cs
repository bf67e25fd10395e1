/*
 * Checks the revive screen that follows a wreck in Level1: reviving with a pickup, opening the
 * shop without one, the five-second countdown, buying packs with cash, and the tint's blink rates.
 * The screen's handlers are called by SendMessage through Click, and each call runs one frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The revive screen, its countdown and shop, and the tint's blink.</summary>
public class ReviveTests
{
    /// <summary>
    /// Four hits and then three seconds of frames leave the revive screen open with time stopped.
    /// </summary>
    static void ToReviveScreen()
    {
        Load("Level1");
        Wait(0.1f);
        Wreck();
        Wait(3);
    }

    [Fact]
    public void AReviveWithAPickupHealsSpendsItAndRestoresTheOpponents()
    {
        ToReviveScreen();
        // With one pickup the revive heals to full, restarts time, spends the pickup and clears
        // the fail reason. REVIVED_NOW clears within a quarter second; after that the opponent
        // bodies are frozen again, the racer follows once more and a hit costs a quarter as usual.
        PlayerPrefs.SetInt("REVIVE_PICKUP_NUMBERS", 1);
        Click("ReviveScreen", "OnReviveButtonClicked");
        Assert.Equal("100%", Text("HealthText"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("REVIVE_PICKUP_NUMBERS"));
        Assert.Equal("No Reason", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
        Assert.Equal(1, PlayerPrefs.GetInt("REVIVED_NOW"));
        Assert.Equal(1, Count("Heal"));
        Wait(0.25f);
        Assert.Equal(0, PlayerPrefs.GetInt("REVIVED_NOW"));
        Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("RacerBody").constraints);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("CruiserBody").constraints);
        Assert.True(Get<ObjectFollowCS>("Racer").enabled);
        Collide("Player", "RacerBody");
        Assert.Equal("75%", Text("HealthText"));
    }

    [Fact]
    public void WithoutAPickupTheShopOpensAndTheCountdownWaits()
    {
        ToReviveScreen();
        // Without a pickup the button opens the shop sliding in at -3000, and the countdown fill
        // stays fixed for six seconds. Disabling and then enabling the dialog slides the panel
        // back at 3000.
        Click("ReviveScreen", "OnReviveButtonClicked");
        Assert.NotNull(Find("Shop"));
        Assert.Equal(-3000, Get<ScrollRect>("ShopPanel").velocity.x);
        Wait(0);
        float fill = Get<Image>("ReviveTimer").fillAmount;
        Wait(6);
        Assert.Equal(fill, Get<Image>("ReviveTimer").fillAmount);
        Assert.NotNull(Find("ReviveScreen"));
        Click("ReviveScreen", "DisableRevInappdialog");
        Click("ReviveScreen", "EnableRevInappdialog");
        Assert.Equal(3000, Get<ScrollRect>("ShopPanel").velocity.x);
    }

    [Fact]
    public void WhenTheCountdownRunsOutTheLevelFails()
    {
        ToReviveScreen();
        // The countdown lasts five seconds. At 4.9 s the screen is still up; by 5.1 s the revive
        // is cancelled once in the log, the failed screen opens and the crash camera sits at (0,
        // 10, -20).
        Wait(4.9f);
        Assert.NotNull(Find("ReviveScreen"));
        Wait(0.2f);
        Assert.Equal(1, Count("cancel revive"));
        Assert.NotNull(Find("LevelFailedScreen"));
        Assert.Null(Find("Headlights"));
        Assert.Equal(new Vector3(0, 10, -20), Find("CrashCamera").transform.position);
    }

    [Fact]
    public void TheCountdownStartsAfreshEachTimeTheScreenOpens()
    {
        ToReviveScreen();
        // Two seconds of the timer run out before a revive. After the next wreck the fill is back
        // near full, so it starts afresh rather than carrying over.
        Wait(2);
        PlayerPrefs.SetInt("REVIVE_PICKUP_NUMBERS", 1);
        Click("ReviveScreen", "OnReviveButtonClicked");
        Wait(0.5f);
        Wreck();
        Wait(3);
        Assert.InRange(Get<Image>("ReviveTimer").fillAmount, 0.95f, 1);
    }

    [Theory]
    [InlineData("slowmotionspack5", 3000, "SLOW_PICKUP_NUMBERS", 5)]
    [InlineData("slowmotionspack10", 5000, "SLOW_PICKUP_NUMBERS", 10)]
    [InlineData("slowmotionspack25", 10000, "SLOW_PICKUP_NUMBERS", 25)]
    [InlineData("boostpack10", 10000, "BOOST_PICKUP_NUMBERS", 10)]
    [InlineData("boostpack25", 20000, "BOOST_PICKUP_NUMBERS", 25)]
    [InlineData("boostandslowmotionspack", 50000, "BOOST_PICKUP_NUMBERS", 30)]
    [InlineData("revives", 50000, "REVIVE_PICKUP_NUMBERS", 10)]
    public void EachPackIsBoughtWithCashAndPlayResumes(string pack, int price, string key, int amount)
    {
        ToReviveScreen();
        Click("ReviveScreen", "OnReviveButtonClicked");
        // One below the price buys nothing and keeps the shop open. With the price plus 1000 the
        // pack is added, exactly 1000 remains and play resumes; for example, 3000 buys five
        // slow-motion pickups.
        PlayerPrefs.SetInt("TOTAL_CASH", price - 1);
        Click("Shop", "Buy", pack);
        Assert.Equal(0, PlayerPrefs.GetInt(key));
        Assert.Equal(price - 1, PlayerPrefs.GetInt("TOTAL_CASH"));
        Assert.NotNull(Find("Shop"));
        PlayerPrefs.SetInt("TOTAL_CASH", price + 1000);
        Click("Shop", "Buy", pack);
        Assert.Equal(amount, PlayerPrefs.GetInt(key));
        Assert.Equal(1000, PlayerPrefs.GetInt("TOTAL_CASH"));
        Assert.Null(Find("ReviveScreen"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheTintBlinksSlowlyWhenWreckedAndHidesThePlayScreen()
    {
        Load("Level1");
        Wait(0.1f);
        Image tint = Get<Image>("Tint");
        Assert.Equal(0, tint.color.a);
        Wreck();
        // Once wrecked, the alpha moves 10/255 per frame. The HUD is still there at about 1.5 s
        // and gone by about 1.6 s.
        float before = tint.color.a;
        Wait(0);
        Assert.Equal(10 / 255f, System.Math.Abs(tint.color.a - before), 4);
        Wait(1.4f);
        Assert.NotNull(Find("HUD"));
        Wait(0.1f);
        Assert.Null(Find("HUD"));
    }

    [Fact]
    public void TheTintBlinksFastForOneAndAHalfSecondsAfterARevive()
    {
        ToReviveScreen();
        PlayerPrefs.SetInt("REVIVE_PICKUP_NUMBERS", 1);
        Click("ReviveScreen", "OnReviveButtonClicked");
        Image tint = Get<Image>("Tint");
        // After a revive, each frame moves the alpha by 30 or 60 of 255, and it is back at zero
        // after 1.5 s.
        float before = tint.color.a;
        Wait(0);
        float step = System.Math.Abs(tint.color.a - before) * 255;
        Assert.True(System.Math.Abs(step - 30) < 0.01 || System.Math.Abs(step - 60) < 0.01, "step " + step);
        Wait(1.5f);
        Assert.Equal(0, tint.color.a);
    }
}
