using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the level in code, in place of a scene, and reads its state back as one status line.
/// </summary>
public static class Level
{
    // Final's fire position expects the bird at this depth.
    const float Z = 6.21f;
    /// <summary>
    /// Status reports these objects in its shown= field while they are active. An object whose name
    /// is not listed here never appears there.
    /// </summary>
    static readonly string[] Effects = { "Egg", "Explosion", "Smoke1", "Smoke2", "ParticleGlow", "Sprite", "FinalExplosion", "Point", "FinalEgg" };

    // Registers the level as level 0 and loads it.
    public static void Load()
    {
        // Engine.Start and every later load of level 0 rerun this builder, so Build must make the
        // whole level from nothing each time.
        Engine.levels[0] = Build;
        Engine.Start(0);
    }

    /// <summary>
    /// The inputs stay set for every one of the frames, and after them until the next call, because
    /// Input keeps them in statics. With Time.deltaTime at 1/60, 60 frames is one second of game
    /// time.
    /// </summary>
    public static void Play(int frames, float wheel, bool left, bool right)
    {
        Input.scrollWheel = wheel;
        Input.mouseButtons[0] = left;
        Input.mouseButtons[1] = right;
        for (int i = 0; i < frames; i++)
            Engine.Frame();
    }

    /// <summary>
    /// Returns the first object created with that name, or null. For the two objects named BirdCage
    /// that is the Detach cage, so callers reach the Reverse cage through its script.
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    static void Build()
    {
        GameObject camera = Thing("Main Camera", 0, 0);
        camera.transform.position = new Vector3(0, 0, -10);
        Player player = camera.AddComponent<Player>();
        player.MainCam = camera.AddComponent<Camera>();
        player.SimurgSpeedX = 10;
        player.SimurgSpeedY = 5;
        player.SimurgSpeedClick = 5;
        player.SimurgMaxUp = 10;
        player.SimurgMaxDown = -10;
        player.positiveDistanceMax = 60;
        player.negativeDistanceMax = -60;

        GameObject bird = Solid("Simurg", 0, 0);
        // While the bird is inactive, its box joins no trigger, and the valley scripts on it get
        // no Start or Update.
        bird.SetActive(false);
        bird.AddComponent<MeshRenderer>();
        // The order of these two sources matters: Status reads the first as narration and the
        // second as music.
        bird.AddComponent<AudioSource>();
        bird.AddComponent<AudioSource>();
        player.Simurg = bird;

        IntroEgg egg = Thing("Egg", 0, 0).AddComponent<IntroEgg>();
        egg.Simurg = bird;
        egg.MainCamera = camera;
        egg.Explosion = Thing("Explosion", 0, 0, false);
        egg.Smoke1 = Thing("Smoke1", 0, 0, false);
        egg.Smoke2 = Thing("Smoke2", 0, 0, false);

        // The valleys tile x from 0 to 1000 with no gaps, because each exit is the next valley's
        // entrance.
        Valley<Intro>(bird, camera, 0, 50);
        Gold gold = Valley<Gold>(bird, camera, 50, 100);
        gold.MaxWeight = 3;
        gold.DownSpeedX = 2;
        gold.DownSpeedY = 1;
        gold.audios = Clips("music");
        gold.NarativeClipsDizi = Clips("narration");
        Love love = Valley<Love>(bird, camera, 100, 150);
        love.Lover = Solid("Lover", 130, 6, tag: "Lover");
        love.MagnetDistance = 15;
        love.MagnetPower = 3;
        Valley<Know>(bird, camera, 150, 200);
        Detach detach = Valley<Detach>(bird, camera, 200, 250);
        detach.BirdCage = Solid("BirdCage", 225, 5, tag: "Bird");
        DetachBirds detachBirds = detach.BirdCage.AddComponent<DetachBirds>();
        detachBirds.BirdSpeed = 4;
        detachBirds.MinHeight = 2;
        detachBirds.MaxHeight = 8;
        Valley<Lone>(bird, camera, 250, 300);
        Reverse reverse = Valley<Reverse>(bird, camera, 300, 350);
        reverse.BirdCage = Solid("BirdCage", 325, -5, tag: "Bird");
        ReverseBirds reverseBirds = reverse.BirdCage.AddComponent<ReverseBirds>();
        reverseBirds.BirdSpeed = 4;
        reverseBirds.MinHeight = -8;
        reverseBirds.MaxHeight = -2;
        Final final = Valley<Final>(bird, camera, 350, 1000);
        final.FirePosX = 395;
        final.FirePosY = 3;
        final.AroundDistance = 2;
        final.MaxNumber = 120;
        final.ParticleGlow = Thing("ParticleGlow", 395, 3);
        final.Sprite = Thing("Sprite", 395, 3);
        final.FinalExplosion = Thing("FinalExplosion", 395, 3, false);
        final.PointExplosives = new[] { Thing("Point", 395, 3) };
        final.FinalEgg = Thing("FinalEgg", 395, 3, false);

        // Markers are 100 tall, so the 1-tall bird box meets one whenever the bird is less than
        // 50.5 from y 0, since |dy|*2 < 1+100. Each marker sits at a valley entrance, except Intro
        // at x 1 and STOP at 390.
        foreach (var (name, x) in new[] { ("Intro", 1f), ("Desire", 50f), ("Love", 100f), ("Knowledge", 150f), ("Detachment", 200f), ("Lonely", 250f), ("Wonderment", 300f), ("Nothing", 350f), ("STOP", 390f) })
            Solid(name, x, 0, 100);
        // Coins are 1 tall at y 0, so the bird touches one only while within 1 unit of that
        // height. At y 2, |dy|*2 = 4 is not below 2, so the bird passes over.
        foreach (float x in new[] { 60f, 70f, 80f })
            Solid("Coin", x, 0, tag: "Coin");
        Solid("Know", 175, 0, tag: "Know");

        GameObject background = Thing("Background", 0, 0);
        background.AddComponent<MeshRenderer>();
        background.AddComponent<ScrollingUVs_PDS>().uvAnimationRate = new Vector2(0.1f, 0);
    }

    static GameObject Thing(string name, float x, float y, bool active = true)
    {
        var thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, Z);
        thing.SetActive(active);
        return thing;
    }

    // An object with a trigger box 1 wide and this tall.
    static GameObject Solid(string name, float x, float y, float height = 1, string tag = "Untagged")
    {
        GameObject solid = Thing(name, x, y);
        solid.tag = tag;
        // Two boxes overlap when, on every axis, twice the distance between centres is less than
        // the sum of their sizes. For two 1-wide boxes that means x within 1 unit.
        solid.AddComponent<Collider>().size = new Vector3(1, height, 1);
        return solid;
    }

    // Every valley script is on the bird and names the camera and its stretch of x.
    static T Valley<T>(GameObject bird, GameObject camera, float enterance, float exit) where T : MonoBehaviour, new()
    {
        T valley = bird.AddComponent<T>();
        // The constraint only promises a MonoBehaviour, so these three members are bound at run
        // time. A T lacking one of them fails only when this line runs, with a binder exception.
        dynamic fields = valley;
        fields.MainCamera = camera;
        fields.ValleyEnterance = enterance;
        fields.ValleyExit = exit;
        return valley;
    }

    // Blank placeholders, named name0 to name7.
    static AudioClip[] Clips(string name) => Enumerable.Range(0, 8).Select(i => new AudioClip { name = name + i }).ToArray();

    public static string Status()
    {
        GameObject camera = Find("Main Camera");
        Player player = camera.GetComponent<Player>();
        GameObject bird = player.Simurg;
        AudioSource[] sources = bird.GetComponents<AudioSource>();
        // Active effect objects are listed in creation order, joined by commas. An empty list
        // prints as "-".
        string shown = string.Join(",", Engine.objects.Where(o => o.activeSelf && Effects.Contains(o.name)).Select(o => o.name));
        Vector2 uv = Find("Background").GetComponent<Renderer>().materials[0].GetTextureOffset("_MainTex");
        // Invariant formatting keeps a dot as the decimal separator under any culture. For
        // example, a bird at x 10, y 0 prints bird=10.00,0.00,6.21. The birds= field gives the
        // Detach cage height first, then the Reverse cage height.
        return FormattableString.Invariant(
            $"time={Time.time:F2} loads={Engine.loads} bird={(bird.activeSelf ? At(bird.transform.position) : "hidden")} render={OnOff(bird.GetComponent<MeshRenderer>().enabled)} camera={At(camera.transform.position)} speed={player.SimurgSpeedX},{player.SimurgSpeedY} player={OnOff(player.enabled)} reverse={player.ReverseSwitch} narration={sources[0].clip?.name ?? "-"} music={sources[1].clip?.name ?? "-"} coins={Engine.objects.Count(o => o.tag == "Coin" && o.activeSelf)} birds={bird.GetComponent<Detach>().BirdCage.transform.position.y:F2},{bird.GetComponent<Reverse>().BirdCage.transform.position.y:F2} uv={uv.x:F2},{uv.y:F2} shown={(shown == "" ? "-" : shown)}");
    }

    static string At(Vector3 p) => FormattableString.Invariant($"{p.x:F2},{p.y:F2},{p.z:F2}");

    static string OnOff(bool on) => on ? "on" : "off";
}
