/*
 * Drives Level1's play screen through Play's helpers and checks the shown speed, health, fuel and
 * lap values, along with the fail and revive screens they lead to. Each test starts from Load,
 * with no PlayerPrefs and no ad ready, then sets fields or PlayerPrefs directly and runs frames
 * with Wait so the scripts pick up the change. Wait(0) still runs one frame, which is how the
 * single-step checks see a value change.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>Level1's play screen: speed, health and fuel, laps and lanes.</summary>
public class RaceTests
{
    [Fact]
    public void SpeedTextShowsTwiceTheSpeedCappedAt380()
    {
        Load("Level1");
        Wait(0.1f);
        Assert.Equal("160MPH", Text("SpeedText"));
        // The start reads 160, twice the starting speed. A speed of 120.7 doubles to 241.4 and is
        // shown as 241, while 200 would give 400 but is capped at 380.
        Get<hoMove>("PlayerMover").speed = 120.7f;
        Wait(0);
        Assert.Equal("241MPH", Text("SpeedText"));
        Get<hoMove>("PlayerMover").speed = 200;
        Wait(0);
        Assert.Equal("380MPH", Text("SpeedText"));
    }

    [Fact]
    public void EachOpponentHitTakesAQuarterOfTheHealth()
    {
        Load("Level1");
        Wait(0.1f);
        Assert.Equal("100%", Text("HealthText"));
        Collide("Player", "RacerBody");
        Assert.Equal("75%", Text("HealthText"));
        // A hit with something other than an opponent body, here the player itself, takes no
        // health.
        Collide("Player", "Player");
        Assert.Equal("75%", Text("HealthText"));
    }

    [Fact]
    public void TheFourthHitWrecksTheCarAndTheReviveScreenFollows()
    {
        Load("Level1");
        Wait(0.1f);
        Wreck();
        // After the fourth hit the wreck is recorded in PlayerPrefs and the opponent's body keeps
        // only its height frozen. CarHitValue reads 200 after one more hit, and the revive screen
        // appears between 2.8 and 3.0 s later, with time stopped.
        Assert.Equal(1, PlayerPrefs.GetInt("LOW_HEALTH"));
        Assert.Equal("Destroyed", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
        Assert.Equal(RigidbodyConstraints.FreezePositionY, Get<Rigidbody>("RacerBody").constraints);
        Collide("Player", "RacerBody");
        Assert.Equal(200, Get<CollisionDetectorCS>("Player").CarHitValue);
        Wait(2.8f);
        Assert.Null(Find("ReviveScreen"));
        Wait(0.2f);
        Assert.NotNull(Find("ReviveScreen"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void FuelDrainsAndItsTextFollows()
    {
        Load("Level1");
        Wait(2);
        // After two seconds the bar has drained to about 0.9. The text shows the fill cut by the
        // int cast, so 0.899 would read 89%.
        float fill = Get<Image>("FuelBar").fillAmount;
        Assert.InRange(fill, 0.89f, 0.91f);
        Assert.Equal((int)(fill * 100) + "%", Text("FuelText"));
    }

    [Fact]
    public void ARefillAddsOneTenthUpToFull()
    {
        Load("Level1");
        Wait(0.1f);
        PlayerFuelManagerCS fuel = Get<PlayerFuelManagerCS>("FuelBar");
        Image bar = Get<Image>("FuelBar");
        // One refill adds 0.1 and clears REFILL after a frame, so 0.5 becomes 0.6. From 0.95 the
        // refill would pass 1, so the bar is held at exactly 1.
        bar.fillAmount = 0.5f;
        fuel.REFILL = true;
        Wait(0);
        Assert.Equal(0.6f, bar.fillAmount, 3);
        Assert.False(fuel.REFILL);
        bar.fillAmount = 0.95f;
        fuel.REFILL = true;
        Wait(0);
        Assert.Equal(1, bar.fillAmount);
    }

    [Fact]
    public void RunningOutOfFuelFailsTheLevelWhenNoAdIsReady()
    {
        Load("Level1");
        Wait(0.1f);
        // With no ad ready, an empty bar logs the game over once, records the reason and removes
        // the exhaust. Three seconds later the failed screen shows instead of the revive screen.
        Get<Image>("FuelBar").fillAmount = 0;
        Wait(0.1f);
        Assert.Equal(1, Count("Fuel Ended GameOver"));
        Assert.Equal("Fuel Ended", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
        Assert.Null(Find("Exhaust"));
        Wait(3);
        Assert.NotNull(Find("LevelFailedScreen"));
        Assert.Null(Find("Headlights"));
        Assert.Null(Find("ReviveScreen"));
    }

    [Fact]
    public void RunningOutOfFuelOffersARevivalWhenAnAdIsReady()
    {
        // Then does not reset the ad state the way Load does, so whatever the tutorial scene set
        // up carries into Level1, and the empty tank leads to the revive screen.
        Load("Level_Tutorial");
        Wait(0.1f);
        Then("Level1");
        Wait(0.1f);
        Get<Image>("FuelBar").fillAmount = 0;
        Wait(3.1f);
        Assert.NotNull(Find("ReviveScreen"));
        Assert.Null(Find("LevelFailedScreen"));
    }

    [Fact]
    public void ACompletedRaceIsNotFailedWhenTheFuelRunsOut()
    {
        Load("Level1");
        Wait(0.1f);
        Get<Image>("FuelBar").fillAmount = 0;
        Wait(0.1f);
        // RACE_COMPLETED is set after the fuel runs out but before the three-second delay ends, so
        // the HUD stays and no failed screen opens.
        PlayerPrefs.SetInt("RACE_COMPLETED", 1);
        Wait(3);
        Assert.NotNull(Find("HUD"));
        Assert.Null(Find("LevelFailedScreen"));
    }

    [Fact]
    public void AWreckKeepsItsReasonWhenTheFuelRunsOutAfterIt()
    {
        Load("Level1");
        Wait(0.1f);
        Wreck();
        Get<Image>("FuelBar").fillAmount = 0;
        Wait(3.1f);
        // The wreck sets the reason first. With enough cash, buying a pack from the revive shop
        // resumes play, and the empty tank then fails the level, yet the reason stays Destroyed
        // and the exhaust remains.
        PlayerPrefs.SetInt("TOTAL_CASH", 3000);
        Click("ReviveScreen", "OnReviveButtonClicked");
        Click("Shop", "Buy", "slowmotionspack5");
        Wait(0.1f);
        Assert.NotNull(Find("LevelFailedScreen"));
        Assert.Equal("Destroyed", PlayerPrefs.GetString("LEVEL_FAILED_REASON"));
        Assert.NotNull(Find("Exhaust"));
    }

    [Fact]
    public void LapsCountFinalLapAndRaceEndAndQuickenLaneChanges()
    {
        Load("Level1");
        Wait(0.1f);
        // Speed 400 with no fuel use finishes laps quickly. By 2.5 s the second lap is the final
        // one and the lane change speed is 2.4; by 5 s the third lap marks the race completed and
        // the speed is 2.5.
        Get<hoMove>("PlayerMover").speed = 400;
        Get<PlayerFuelManagerCS>("FuelBar").FuelConsumtionSpeed = 0;
        Wait(2.5f);
        Assert.Equal(2, Get<LapCountManager>("LapCounter").CurrentLap);
        Assert.Equal(1, PlayerPrefs.GetInt("FINAL_LAP"));
        Assert.Equal(0, PlayerPrefs.GetInt("RACE_COMPLETED"));
        Assert.Equal(2.4f, Get<LaneChanger>("Player").LaneChangingSpeed);
        Wait(2.5f);
        Assert.Equal(3, Get<LapCountManager>("LapCounter").CurrentLap);
        Assert.Equal(1, PlayerPrefs.GetInt("RACE_COMPLETED"));
        Assert.Equal(2.5f, Get<LaneChanger>("Player").LaneChangingSpeed);
    }

    [Fact]
    public void ArrowsChangeLaneWithinTheThreeLanes()
    {
        Load("Level1");
        Wait(0.1f);
        // The lanes are at -4.7, 0 and 4.7. One right press is mid-move at 0.2 s and settled by
        // 0.5 s, a second right press at the edge does nothing, and two left presses carry the car
        // across to -4.7.
        Key(KeyCode.RightArrow);
        Wait(0.2f);
        Assert.InRange(Find("Player").transform.localPosition.x, 0.1f, 4.6f);
        Wait(0.3f);
        Assert.Equal(4.7f, Find("Player").transform.localPosition.x);
        Key(KeyCode.RightArrow);
        Wait(0.5f);
        Assert.Equal(4.7f, Find("Player").transform.localPosition.x);
        Key(KeyCode.LeftArrow);
        Key(KeyCode.LeftArrow);
        Wait(1);
        Assert.Equal(-4.7f, Find("Player").transform.localPosition.x);
    }

    [Fact]
    public void BeepGoesQuietWhilePausedOrFrozen()
    {
        Load("Level1");
        Wait(0.1f);
        AudioSource beep = Get<AudioSource>("Beep");
        Assert.Equal(1, beep.volume);
        // Either the IS_PAUSED preference or a zero time scale mutes the beep within one frame.
        PlayerPrefs.SetInt("IS_PAUSED", 1);
        Wait(0);
        Assert.Equal(0, beep.volume);
        PlayerPrefs.SetInt("IS_PAUSED", 0);
        Time.timeScale = 0;
        Wait(0);
        Assert.Equal(0, beep.volume);
    }
}
