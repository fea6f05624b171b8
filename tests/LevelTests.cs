/*
 * Checks the level end to end by driving it through Level.Load and Level.Play and reading objects
 * back by name. Each test starts from a fresh load, either directly or through Hatch. Engine.Start
 * clears the objects and resets Engine.loads to 0, so a count of 1 means exactly one reload within
 * the test. FlyTo steers the bird frame by frame. The paired Play calls bracket the frame at which
 * each timed event must happen.
 */
using System;
using UnityEngine;
using Xunit;

// The level is the engine's static state, so these tests run one at a time in one class.
public class LevelTests
{
    static GameObject Bird => Level.Find("Simurg");
    static GameObject Camera => Level.Find("Main Camera");
    static Player Player => Camera.GetComponent<Player>();
    static bool Shown(string name) => Level.Find(name).activeSelf;

    static void Play(int frames, float wheel = 0, bool left = false, bool right = false) => Level.Play(frames, wheel, left, right);

    /// <summary>
    /// 661 frames, that is 180 + 1 + 180 + 299 + 1, is the first frame with the bird active and the
    /// player enabled, as TheEggHatchesIntoTheBird pins down.
    /// </summary>
    static void Hatch()
    {
        Level.Load();
        Play(661);
    }

    // Flies on, steering with the wheel toward the height given, until the bird reaches x or the level reloads.
    static void FlyTo(float x, Func<float> height)
    {
        // The load count is remembered so the loop stops on a reload, when Find starts returning
        // the rebuilt level's hidden bird.
        int loads = Engine.loads;
        while (Engine.loads == loads && Bird.transform.position.x < x)
        {
            float gap = height() - Bird.transform.position.y;
            // Sends wheel ±1 toward the target, inverted while ReverseSwitch is set. Within 0.1 of
            // the target it sends 0, so the bird holds its height rather than oscillating.
            Play(1, Math.Abs(gap) < 0.1f ? 0 : Math.Sign(gap) * (Player.ReverseSwitch ? -1 : 1));
        }
    }

    [Fact]
    public void TheEggHatchesIntoTheBird()
    {
        Level.Load();
        Play(180);
        Assert.False(Player.enabled);
        Assert.False(Shown("Explosion"));
        Play(1);
        Assert.True(Shown("Explosion"));
        Assert.False(Shown("Smoke1"));
        Play(180);
        Assert.True(Shown("Smoke1") && Shown("Smoke2"));
        Play(299);
        Assert.False(Bird.activeSelf);
        Play(1);
        Assert.True(Bird.activeSelf && Player.enabled);
        Assert.False(Shown("Egg"));
    }

    [Fact]
    public void TheBirdFliesWithTheCameraAndIsSteeredWithinItsLimits()
    {
        Hatch();
        Play(60);
        // 60 frames at a speed of 10 per second moves the bird, and the camera with it, 10 units
        // in x.
        Assert.Equal(10, Bird.transform.position.x, 2);
        Assert.Equal(10, Camera.transform.position.x, 2);
        Play(180, 1);
        // The height ends at, or just above, the SimurgMaxUp of 10 that Level sets.
        Assert.InRange(Bird.transform.position.y, 10, 10.09);
        Play(90, right: true);
        Assert.Equal(5, Bird.transform.position.x - Camera.transform.position.x, 2);
    }

    [Fact]
    public void MarkersSwitchNarrationAndMusic()
    {
        Hatch();
        Play(2);
        AudioSource[] sources = Bird.GetComponents<AudioSource>();
        Assert.Equal(("narration0", "music7"), (sources[0].clip.name, sources[1].clip.name));
        FlyTo(51, () => 2);
        Assert.Equal(("narration1", "music0"), (sources[0].clip.name, sources[1].clip.name));
    }

    [Fact]
    public void CoinsSlowTheBirdTheThirdReloadsAndLoveRestoresTheSpeed()
    {
        Hatch();
        FlyTo(71, () => 0);
        // Two coins, at 60 and 70, take 10,5 down to 6,3, that is 2 from x and 1 from y each. The
        // coin at 80 then brings the reload checked next.
        Assert.Equal((6f, 3f), (Player.SimurgSpeedX, Player.SimurgSpeedY));
        FlyTo(90, () => 0);
        Assert.Equal(1, Engine.loads);
        Assert.False(Bird.activeSelf);
        Assert.True(Shown("Egg"));

        Play(661);
        FlyTo(61, () => 0);
        // Height 2 clears the coins at 70 and 80, so only the coin at 60 counts, leaving 8,4 until
        // the Love marker at 100 restores 10,5.
        FlyTo(99, () => 2);
        Assert.Equal((8f, 4f), (Player.SimurgSpeedX, Player.SimurgSpeedY));
        FlyTo(101, () => 2);
        Assert.Equal((10f, 5f), (Player.SimurgSpeedX, Player.SimurgSpeedY));
    }

    [Fact]
    public void TheLoverPullsTheBirdToTwoBelowItAndTouchingItReloads()
    {
        Hatch();
        FlyTo(118, () => 2);
        Play(42);
        // The Lover sits at y 6, so the bird settles about 2 below it without any input.
        Assert.InRange(Bird.transform.position.y, 3.9, 4.1);
        Play(60, 1);
        Assert.Equal(1, Engine.loads);
    }

    [Fact]
    public void TouchingKnowInItsValleyReloads()
    {
        Hatch();
        // Height 2 first keeps the bird off the coins. Flying at 0 afterwards meets Know at x 175.
        FlyTo(160, () => 2);
        FlyTo(180, () => 0);
        Assert.Equal(1, Engine.loads);
    }

    [Fact]
    public void TheDetachmentCageMovesInItsValleyAndTouchingItReloads()
    {
        Hatch();
        GameObject cage = Bird.GetComponent<Detach>().BirdCage;
        FlyTo(190, () => 2);
        // At x 190 the bird is still outside the Detach valley, and the cage rests at its built
        // height of 5.
        Assert.Equal(5, cage.transform.position.y);
        FlyTo(205, () => 0);
        Assert.NotEqual(5, cage.transform.position.y);
        FlyTo(230, () => cage.transform.position.y);
        Assert.Equal(1, Engine.loads);
    }

    [Fact]
    public void TheWheelWorksTheOtherWayInTheReverseValleyAndTouchingItsCageReloads()
    {
        Hatch();
        FlyTo(190, () => 2);
        FlyTo(305, () => 0);
        float y = Bird.transform.position.y;
        Play(12, 1);
        // 12 frames of wheel at a y speed of 5 per second is 5 * 12 / 60 = 1 unit. It goes down
        // inside the Reverse valley (300 to 350) and up again past 350.
        Assert.Equal(y - 1, Bird.transform.position.y, 2);
        FlyTo(355, () => 0);
        y = Bird.transform.position.y;
        Play(12, 1);
        Assert.Equal(y + 1, Bird.transform.position.y, 2);

        // Hatch reloads and resets Engine.loads, so the count checked below sees only the cage
        // touch.
        Hatch();
        GameObject cage = Bird.GetComponent<Reverse>().BirdCage;
        FlyTo(190, () => 2);
        FlyTo(330, () => cage.transform.position.y);
        Assert.Equal(1, Engine.loads);
    }

    // Flies to STOP at the fire's height, then nudges the bird 14 frames into the fire's radius.
    static void FlyIntoTheFire()
    {
        Hatch();
        FlyTo(190, () => 2);
        FlyTo(380, () => 0);
        FlyTo(389, () => 3);
        // After reaching 389 at the fire's height 3, one more frame near the STOP marker at 390
        // brings the x speed to 0.
        Play(1);
        Assert.Equal(0, Player.SimurgSpeedX);
        float x = Bird.transform.position.x;
        Play(30);
        Assert.Equal(x, Bird.transform.position.x);
        Play(60, right: true);
    }

    [Fact]
    public void HoldingTheBirdOverTheFireGivesTheExplosionThenTheEgg()
    {
        FlyIntoTheFire();
        // Counting from here, the explosion must appear between 100 and 110 frames later.
        Play(100);
        Assert.False(Shown("FinalExplosion"));
        Play(10);
        Assert.True(Shown("FinalExplosion"));
        Play(170);
        Assert.True(Shown("ParticleGlow"));
        Play(10);
        Assert.False(Shown("ParticleGlow") || Shown("Sprite") || Bird.GetComponent<MeshRenderer>().enabled);
        Play(50);
        Assert.False(Shown("FinalEgg"));
        Play(10);
        Assert.True(Shown("FinalEgg"));
        Assert.False(Shown("Point") || Shown("FinalExplosion"));
    }

    [Fact]
    public void TheBackgroundScrolls()
    {
        Level.Load();
        Play(60);
        // 60 frames at a rate of 0.1 per second gives an offset of 0.1.
        Assert.Equal(0.1f, Level.Find("Background").GetComponent<Renderer>().materials[0].GetTextureOffset("_MainTex").x, 3);
    }

    [Fact]
    public void CoinsLoverKnowAndBirdsOutsideTheirValleysDoNothing()
    {
        Level.Load();
        GameObject[] things = { Level.Find("Coin"), Level.Find("Lover"), Level.Find("Know"), Bird.GetComponent<Detach>().BirdCage, Bird.GetComponent<Reverse>().BirdCage };
        for (int i = 0; i < things.Length; i++)
            things[i].transform.position = new Vector3(10 + 7 * i, 0, 6.21f);
        Play(661);
        FlyTo(45, () => 0);
        Assert.Equal(0, Engine.loads);
        Assert.Equal(10, Player.SimurgSpeedX);
        Assert.True(Shown("Coin"));
    }

    [Fact]
    public void LeavingTheFireStartsTheCountOver()
    {
        FlyIntoTheFire();
        Play(50);
        // 30 frames up and then 30 down take the bird out of the fire and back to its height. The
        // explosion then shows only after 90 to 110 more frames, the same window as a first visit.
        Play(30, 1);
        Play(30, -1);
        Play(90);
        Assert.False(Shown("FinalExplosion"));
        Play(20);
        Assert.True(Shown("FinalExplosion"));
    }
}
