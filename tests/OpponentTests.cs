/*
 * Checks in Level1 how the opponents behave: which group and cars appear, how their movers jump
 * ahead of the player and wrap at the path's end, when shifting stops, the racer's slowdown and
 * rockets, crash drift and reset, and repainting. Each test starts from Play.Load, which clears
 * PlayerPrefs, and then advances frames with Wait. Wait turns seconds into frames at 60 a second,
 * with at least one frame, so checks such as 0.9 s against 1.1 s fall on either side of a frame
 * count. Play.Count reads the shifts from the log, which is reset on each scene load.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The chosen opponents: cars and colours, shifting ahead, slowing, firing, reactions.</summary>
public class OpponentTests
{
    /// <summary>
    /// Opponent movers are read through iMove, while the player's mover is hoMove; both expose
    /// currentPoint, speed and StartMove.
    /// </summary>
    static iMove Mover(string name) { return Get<iMove>(name); }

    /// <summary>
    /// Sets the player's mover to a given path point and restarts it from there, so a test can
    /// place the player against an opponent without driving there.
    /// </summary>
    static hoMove PlayerAt(int point)
    {
        hoMove player = Get<hoMove>("PlayerMover");
        player.currentPoint = point;
        player.StartMove();
        return player;
    }

    [Fact]
    public void OneGroupOfSixIsChosen()
    {
        Load("Level1");
        Wait(0);
        // Assert.Single passes only when exactly one of Group1 to Group6 exists, so a scene that
        // shows none or two fails.
        Assert.Single(Enumerable.Range(1, 6), i => Find("Group" + i) != null);
    }

    [Fact]
    public void TheCruiserShowsTheCarThatOpponentCarNames()
    {
        Load("Level1");
        // The preference is set after Load but before the car appears. At 0.9 s (54 frames) no
        // cruiser car exists yet, and by 1.1 s (66 frames) only the one numbered 3 does.
        PlayerPrefs.SetInt("OPPONENT_CAR", 3);
        Wait(0.9f);
        Assert.Null(Find("CruiserCar1"));
        Wait(0.2f);
        Assert.Equal(new[] { "CruiserCar3" }, Enumerable.Range(1, 5).Select(i => "CruiserCar" + i).Where(n => Find(n) != null));
        Assert.NotNull(Get<MeshRenderer>("CruiserCar3").material);
    }

    [Fact]
    public void TheRacerShowsItsCarOrItsBike()
    {
        Load("Level1");
        Wait(1.1f);
        // The exclusive or requires exactly one of the racer's two vehicles to be shown.
        Assert.True(Find("RacerCar") != null ^ Find("RacerBike") != null);
    }

    [Fact]
    public void OpponentsShiftAheadOnceThePlayerPassesThem()
    {
        Load("Level1");
        Wait(2);
        // The player's point is read once, at two seconds, when exactly one shift has been logged.
        // The racer must then sit 30 to 45 points beyond it, and a second later the cruiser must
        // sit 30 to 50 points beyond it.
        int player = Get<hoMove>("PlayerMover").currentPoint;
        Assert.Equal(1, Count("Shifting Forward!"));
        Assert.InRange(Mover("RacerMover").currentPoint, player + 30, player + 45);
        Wait(1);
        Assert.InRange(Mover("CruiserMover").currentPoint, player + 30, player + 50);
    }

    [Fact]
    public void AShiftPastTheLoopEndWrapsAround()
    {
        Load("Level1");
        Wait(0.1f);
        // With the player at point 80, the cruiser's shift target runs past the end of the path
        // and comes back around to point 19 within one frame.
        PlayerAt(80);
        Wait(0);
        Assert.Equal(19, Mover("CruiserMover").currentPoint);
    }

    [Fact]
    public void NoShiftOnceThePlayerIsDestroyed()
    {
        Load("Level1");
        Wait(0.1f);
        // The player is wrecked first, so placing it at point 40, ahead of the cruiser, must log
        // no shift for a whole second.
        Wreck();
        PlayerAt(40);
        Wait(1);
        Assert.Equal(0, Count("Shifting Forward!"));
        Assert.True(Mover("CruiserMover").currentPoint < Get<hoMove>("PlayerMover").currentPoint);
    }

    [Fact]
    public void NoShiftNearTheFinalLapsEnd()
    {
        Load("Level1");
        Wait(0.1f);
        // With FINAL_LAP set, the racer at 69 and the player at 70, the log shows Stop Shifting
        // instead of a shift, and the racer stays at point 69 or 70.
        PlayerPrefs.SetInt("FINAL_LAP", 1);
        iMove racer = Mover("RacerMover");
        racer.currentPoint = 69;
        racer.StartMove();
        PlayerAt(70);
        Wait(0.1f);
        Assert.Equal(0, Count("Shifting Forward!"));
        Assert.True(Count("Stop Shifting") > 0);
        Assert.InRange(racer.currentPoint, 69, 70);
    }

    [Fact]
    public void TheRacerSlowsBehindAnotherOpponentForFiveSeconds()
    {
        Load("Level1");
        // The racer starts slowed to 50 behind another opponent. The check at about 4.9 s still
        // sees 50 and the one at about 5.1 s sees 60, which brackets the five-second slowdown to
        // within 12 frames.
        Wait(0.5f);
        Assert.Equal(50, Mover("RacerMover").speed);
        Wait(4.4f);
        Assert.Equal(50, Mover("RacerMover").speed);
        Wait(0.2f);
        Assert.Equal(60, Mover("RacerMover").speed);
    }

    [Fact]
    public void TheRacerFiresAtThePlayerAhead()
    {
        Load("Level1");
        // No rocket exists until the player is put one path point below the racer. After 1.5 s a
        // clone flies at 100 along z, and the racer is back at speed 60.
        Wait(5.2f);
        Assert.Null(Find("Rocket(Clone)"));
        PlayerAt(Mover("RacerMover").currentPoint - 1);
        Wait(1.5f);
        GameObject rocket = Find("Rocket(Clone)");
        Assert.Equal("Rocket", rocket.tag);
        Assert.Equal(100, rocket.GetComponent<Rigidbody>().velocity.z);
        Assert.Equal(60, Mover("RacerMover").speed);
    }

    [Fact]
    public void ACrashedOpponentDriftsByItsLaneAndIsResetAfterOneAndAHalfSeconds()
    {
        Load("Level1");
        Wait(0.1f);
        // CarLane picks the drift side. Lane 1 pushes the racer's body to positive x and lane -1
        // pushes the cruiser's to negative x right after one collision frame. The racer uses
        // Opponent_AI_New and the cruiser uses Opponent_AI_CS.
        Get<Opponent_AI_New>("Racer").CarLane = 1;
        Collide("Player", "RacerBody");
        Assert.True(Find("RacerBody").transform.localPosition.x > 0);
        Get<Opponent_AI_CS>("Cruiser").CarLane = -1;
        Collide("Player", "CruiserBody");
        Assert.True(Find("CruiserBody").transform.localPosition.x < 0);
        Wait(1.6f);
        Assert.Equal(Vector3.zero, Find("RacerBody").transform.localPosition);
        Assert.Equal(Vector3.zero, Find("CruiserBody").transform.localPosition);
    }

    [Fact]
    public void BulletsCountDownThenExplodeAndRocketsKnockTheRacerAbout()
    {
        Load("Level1");
        Wait(0.1f);
        OppOnCrashNew crash = Get<OppOnCrashNew>("RacerBody");
        Rigidbody body = Get<Rigidbody>("RacerBody");
        // The GameObject is named Bullet so that Collide can find it, and tagged BulletP.
        // bulletNum counts the hits left: from 2, the first hit leaves 1 and keeps the body
        // frozen, and the second sets off the explosion.
        GameObject bullet = new GameObject("Bullet") { tag = "BulletP" };
        crash.bulletNum = 2;
        Collide("Bullet", "RacerBody");
        Assert.Equal(1, crash.bulletNum);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Collide("Bullet", "RacerBody");
        // The exploding body is unfrozen, made a trigger, loses its tyre dirt and is thrown
        // upward. After 1.5 s it is frozen again, with gravity off and the dirt back.
        Assert.NotNull(Find("Explosion(Clone)"));
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Assert.True(Get<BoxCollider>("RacerBody").isTrigger);
        Assert.Null(Find("TyreDirt"));
        Assert.True(body.velocity.y > 0);
        Wait(1.5f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Assert.False(body.useGravity);
        Assert.NotNull(Find("TyreDirt"));

        // The rocket is spawned from the racer's own weapon prefab, which gives it the
        // Rocket(Clone) name that Collide looks up. It unfreezes the body at once, and gravity is
        // on after 0.6 s.
        GameObject rocket = Object.Instantiate(Get<Opponent_AI_New>("Racer").weaponController.projectile, Vector3.zero, Quaternion.identity);
        Collide("Rocket(Clone)", "RacerBody");
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Wait(0.6f);
        Assert.True(body.useGravity);
    }

    [Fact]
    public void ARepaintAlwaysGivesANewColour()
    {
        Load("Level1");
        Wait(0.1f);
        Opponent_AI_New racer = Get<Opponent_AI_New>("Racer");
        MeshRenderer car = racer.OppCar1.GetComponent<MeshRenderer>();
        MeshRenderer bike = racer.OppCar2.GetComponent<MeshRenderer>();
        // Forty rounds repeat the check, so that a picker able to return the current colour would
        // very likely be caught. Each round records the car's material, the bike's main material
        // and the bike's seventh material slot, and each of the three managers must change its
        // own.
        for (int i = 0; i < 40; i++)
        {
            Material carPaint = car.material, bikePaint = bike.material, bikeSlot = bike.materials[6];
            racer.OppCar1.GetComponent<OppCarColorManagerCS>().ChooseRandomColor();
            racer.OppCar2.GetComponent<OppQuadBikeColorManagerCS>().ChooseRandomColor();
            racer.OppCar2.GetComponent<OppQuadBikeColorManagerCS2>().ChooseRandomColor();
            Assert.NotEqual(carPaint, car.material);
            Assert.NotEqual(bikePaint, bike.material);
            Assert.NotEqual(bikeSlot, bike.materials[6]);
        }
    }

    [Fact]
    public void TheCruisersDefaultCarIsRepaintedAfterAShift()
    {
        Load("Level1");
        Wait(1.1f);
        // CruiserCar1 is read once it exists, at 1.1 s. Four seconds later the cruiser must be
        // ahead of the player and its default car must carry a different material.
        Material before = Get<MeshRenderer>("CruiserCar1").material;
        Wait(4);
        Assert.True(Mover("CruiserMover").currentPoint > Get<hoMove>("PlayerMover").currentPoint);
        Assert.NotEqual(before, Get<MeshRenderer>("CruiserCar1").material);
    }
}
