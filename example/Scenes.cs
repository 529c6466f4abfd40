// The scenes "Level" and "Tutorial", built in code as the Unity editor would have laid them out:
// each object is named after the GamePlay field it fills or the name GamePlay finds it by. Art,
// sprites and clips are blank placeholders.
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host.Load calls Build right after destroying the active scene's root objects, then sends Awake
/// and Start to what Build made.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Builds the scene and returns its GamePlay, not yet awake. Prefabs and resources sit under
    /// the inactive root "Prefabs", where nothing finds or runs them.
    /// </summary>
    public static GamePlay Build(string Level)
    {
        Transform Roads = Make("Roads", null).transform;
        // Host.AllObjects skips objects that are not active in hierarchy, so nothing parented here
        // gets Awake, Start or Update, and enter, hit, click and show cannot find it.
        Transform Prefabs = Make("Prefabs", null).transform;
        Prefabs.gameObject.SetActive(false);

        // Host.MoveCar and SendCar work on the GamePlay's own object, so the Rigidbody2D, the
        // ConstantForce2D and every script meant to get the car's trigger and collision messages
        // must sit on Player.
        GameObject Player = Make("Player", null);
        Player.AddComponent<Rigidbody2D>();
        Player.AddComponent<ConstantForce2D>();
        GamePlay Game = Player.AddComponent<GamePlay>();
        // The effects start inactive, and StartRain and StartWind switch them on.
        WeatherManager Weather = Player.AddComponent<WeatherManager>();
        Weather.RainEffect = Make("RainEffect", Player.transform);
        Weather.RainEffect.SetActive(false);
        Weather.WindEffect = Make("WindEffect", Player.transform);
        Weather.WindEffect.SetActive(false);

        Transform Body = Make("Body", Player.transform).transform;
        Make("Chassis", Body);
        Make("FrontWheel", Body);
        Make("BackWheel", Body);
        // Only Akin's SpriteRenderer starts enabled; the other three start with theirs off.
        Game.Akin = Character("Akin", Body, true);
        Game.Akin_Basri = Character("Akin_Basri", Body, false);
        Game.Akin_Hayri = Character("Akin_Hayri", Body, false);
        Game.Akin_Sevim = Character("Akin_Sevim", Body, false);
        Make("Smoke", Body).SetActive(false);
        Make("Exhaust", Body);

        // Host.MoveCar looks this object up by the name Ground and passes it in OnCollisionEnter2D
        // when the car lands, so the name must not change.
        Make("Ground", null).AddComponent<EdgeCollider2D>();
        Make("Main Camera", null);
        // Host sends Awake to every behaviour on active objects but Start, FixedUpdate and Update
        // only to enabled ones, so this runs none of those until it is enabled; Start then comes
        // on the next frame.
        Make("ParalaxManager", null).AddComponent<EZParallax>().enabled = false;
        Make("GAv3", null).AddComponent<GoogleAnalyticsV3>();

        Transform Sounds = Make("S&M", null).transform;
        // Sound gives each player that many clips, named after it plus an index (ObjectSounds0 to
        // ObjectSounds7 for eight), so a PlaySound index must stay below the count.
        Sound<MenuSounds>("MenuSounds", Sounds, 1);
        Sound<ObjectSounds>("ObjectSounds", Sounds, 8);
        Transform WeatherSounds = Make("WeatherSounds", Sounds).transform;
        // Each of these holds one clip and goes to WeatherManager, whose start and stop methods
        // play and stop their AudioSources.
        Weather.RainSound = Sound<WeaterSounds>("Rain", WeatherSounds, 1);
        Weather.WindSound = Sound<WeaterSounds>("Wind", WeatherSounds, 1);
        // Play records its clip in Requests; clearing that keeps the first show from listing
        // Music0 as asked while still reporting the source as playing.
        AudioSource Music = Sound<GameMusics>("Music", Sounds, 1).GetComponent<AudioSource>();
        Music.Play();
        Music.Requests.Clear();
        Sound<AkinSounds>("AkinSounds", Sounds, 8);
        Sound<OtherCharacterSounds>("OtherCharacterSounds", Sounds, 19);

        Transform Canvas = Make("Canvas", null).transform;
        // Canvas children take their x and y as local position, which is what show prints.
        Game.ScoreText = Make("ScoreText", Canvas, 0, 200).AddComponent<Text>();
        Game.CoinText = Make("CoinText", Canvas, 200, 200).AddComponent<Text>();
        Game.MaxScore = Make("MaxScore", Canvas, -200, 200).AddComponent<Text>();
        GameObject EnergyBar = Make("EnergyBar", Canvas, 0, 160);
        EnergyBar.AddComponent<Animator>();
        // Game.EnergyBar is the Fill image two levels down, under Frame, not the EnergyBar object
        // that holds the Animator.
        Game.EnergyBar = Make("Fill", Make("Frame", EnergyBar.transform).transform).AddComponent<Image>();
        // Host.Click finds this button by the name PauseButton on an active object with an
        // interactable Button, so both the name and the component are needed.
        Game.PauseButton = Make("PauseButton", Make("PauseHolder", Canvas, 380, 200).transform);
        Game.PauseButton.AddComponent<Button>();
        // RocketButton also fills PowerButton; all three power buttons start at x 0, y -150 until
        // Awake sets their x.
        Game.RocketButton = Game.PowerButton = PowerButton("RocketButton", Canvas, -150, out Game.RocketFilledImage);
        Game.MagnetButton = PowerButton("MagnetButton", Canvas, -150, out Game.MagnetFilledImage);
        Game.ShieldButton = PowerButton("ShieldButton", Canvas, -150, out Game.ShieldFilledImage);
        // RocketImage and ShieldImage start inactive, while MagnetImage starts active.
        Game.RocketImage = Make("RocketImage", Canvas, -60, 120);
        Game.RocketImage.SetActive(false);
        Game.MagnetImage = Make("MagnetImage", Canvas, 0, 120);
        Game.ShieldImage = Make("ShieldImage", Canvas, 60, 120);
        Game.ShieldImage.SetActive(false);
        Game.PassMarker = Make("PassMarker", Canvas, 0, 80);
        Game.TutorialObject = Make("TutorialObject", Canvas);
        Game.TutorialObject.AddComponent<Animator>();
        Game.TutorialObject.SetActive(false);

        // Both panels start inactive, so click menu and click again report hidden until a panel is
        // shown; MainMenu exists in both panels, and Click takes the first active, interactable
        // one.
        Game.PausePanel = Make("PausePanel", Canvas);
        Make("Resume", Game.PausePanel.transform, 0, 40).AddComponent<Button>();
        Make("MainMenu", Game.PausePanel.transform, 0, -40).AddComponent<Button>();
        Game.PausePanel.SetActive(false);
        Game.GameOverPanel = Make("GameOverPanel", Canvas);
        Transform Panel = Game.GameOverPanel.transform;
        Game.GO_Coins = Make("GO_Coins", Panel, 0, 100).AddComponent<Text>();
        Game.GO_Distance = Make("GO_Distance", Panel, 0, 70).AddComponent<Text>();
        Game.GO_Helps = Make("GO_Helps", Panel, 0, 40).AddComponent<Text>();
        Game.GO_SubTotal = Make("GO_SubTotal", Panel, 0, 10).AddComponent<Text>();
        Game.GO_TotalCoin = Make("GO_TotalCoin", Panel, 0, -20).AddComponent<Text>();
        Game.GO_HighScore = Make("GO_HighScore", Panel, 0, -50).AddComponent<Text>();
        Make("PlayAgain", Panel, -80, -100).AddComponent<Button>();
        Make("MainMenu", Panel, 80, -100).AddComponent<Button>();
        Game.GameOverPanel.SetActive(false);

        // The three clone roots are made at the scene root and then deactivated.
        Game.CloneBasri = Make("CloneBasri", null);
        Game.CloneHayri = Make("CloneHayri", null);
        Game.CloneSevim = Make("CloneSevim", null);
        foreach (GameObject Clone in new[] { Game.CloneBasri, Game.CloneHayri, Game.CloneSevim })
        {
            Clone.SetActive(false);
        }

        // Each normal road piece lays out two coins, a barrel, then Rocket, Magnet and Shield
        // pickups at x 10 to 55, ahead of the Marker that Piece puts at x 70.
        Game.RoadNormal = new[] { Piece("RoadNormal1", Prefabs), Piece("RoadNormal2", Prefabs) };
        foreach (Transform Road in Game.RoadNormal)
        {
            // Host only sends Update to enabled behaviours, so a coin is pulled toward Player only
            // once this is enabled, at Speed 30, which is 0.6 units per 0.02 s frame.
            Item("coin", Road, 10).AddComponent<Magnetic>().enabled = false;
            Item("coin", Road, 14).AddComponent<Magnetic>().enabled = false;
            GameObject Barrel = Item("Varil", Road, 25);
            Make("Whole", Barrel.transform);
            Make("Broken", Barrel.transform).SetActive(false);
            Item("Rocket", Road, 35);
            Item("Magnet", Road, 45);
            Item("Shield", Road, 55);
        }
        Game.RoadRain = new[] { Piece("RoadRain1", Prefabs) };
        Item("coin", Game.RoadRain[0], 10).AddComponent<Magnetic>().enabled = false;
        Item("Water", Game.RoadRain[0], 30);
        // Pieces PassengerRoad1 to PassengerRoad3 fill slots 0 to 2, so the loop below puts
        // PassengerN on slot N-1.
        Game.RoadPassenger = Enumerable.Range(1, 3).Select(Type => Piece("PassengerRoad" + Type, Prefabs)).ToArray();
        for (int Type = 1; Type <= 3; Type++)
        {
            Item("Passenger" + Type, Game.RoadPassenger[Type - 1], 30);
        }
        Game.HousesPrefab1 = Piece("HousesPrefab1", Prefabs);
        Game.HousesPrefab2 = Piece("HousesPrefab2", Prefabs);
        Game.HousesPrefab3 = Piece("HousesPrefab3", Prefabs);
        Item("1House", Game.HousesPrefab1, 40);
        Item("2House", Game.HousesPrefab2, 40);
        Item("3House", Game.HousesPrefab3, 40);

        // Each board is registered in Resources under its own name, Distance or MaxScore, with a
        // TextMesh Label child for its text.
        foreach (string Sign in new[] { "Distance", "MaxScore" })
        {
            GameObject Board = Make(Sign, Prefabs, 0, 5);
            Make("Post", Board.transform);
            Make("Label", Board.transform).AddComponent<TextMesh>();
            Resources.Add(Sign, Board);
        }
        // Splash is registered the same way and, like the boards, stays under the inactive Prefabs
        // root.
        Resources.Add("Splash", Make("Splash", Prefabs));

        // These triggers are active roots with enabled colliders, so Host.Contact reaches them by
        // name prefix whatever their x: enter Tutorial2 matches Tutorial22, while enter Tutorial1
        // matches only Tutorial1.
        if (Level == "Tutorial")
        {
            Make("Tutorial1", null, 30, 0).AddComponent<CircleCollider2D>();
            Make("Tutorial22", null, 120, 0).AddComponent<CircleCollider2D>();
            Make("Tutorial3", null, 250, 0).AddComponent<BoxCollider2D>();
        }

        // These are set before Load sends Awake, so they are already in place when GamePlay's
        // Awake runs.
        Game.LevelName = Level;
        Game.Power = 40;
        Game.StandardSpeed = 50;
        return Game;
    }

    private static GameObject Make(string Name, Transform Parent, float X = 0, float Y = 0)
    {
        GameObject Made = new GameObject(Name);
        // A null parent leaves the object at the scene root; the position is local, with z always
        // 0.
        Made.transform.SetParent(Parent);
        Made.transform.localPosition = new Vector3(X, Y, 0);
        return Made;
    }

    private static GameObject Character(string Name, Transform Body, bool Shown)
    {
        GameObject Made = Make(Name, Body);
        // Shown only switches the SpriteRenderer; the object itself stays active either way.
        Made.AddComponent<SpriteRenderer>().enabled = Shown;
        Made.AddComponent<Animator>();
        return Made;
    }

    private static T Sound<T>(string Name, Transform Parent, int Clips) where T : SoundPlayer, new()
    {
        GameObject Made = Make(Name, Parent);
        T Player = Made.AddComponent<T>();
        // Clips must be at least 1, because the first clip becomes the AudioSource's clip; with 0,
        // reading Clips[0] throws.
        Player.Clips = Enumerable.Range(0, Clips).Select(Index => new AudioClip { name = Name + Index }).ToArray();
        Made.AddComponent<AudioSource>().clip = Player.Clips[0];
        return Player;
    }

    /// <summary>
    /// A power button: child 0 its icon, child 1 the badge with the stock count, child 2 the
    /// fill that shows the power's time left. Awake sets its x.
    /// </summary>
    private static Button PowerButton(string Name, Transform Canvas, float Y, out Image Fill)
    {
        GameObject Made = Make(Name, Canvas, 0, Y);
        // Creation order sets the child indices: Icon 0, Badge 1, Fill 2, so adding a child
        // earlier shifts them.
        Make("Icon", Made.transform);
        Make("Count", Make("Badge", Made.transform).transform).AddComponent<Text>();
        Fill = Make("Fill", Made.transform).AddComponent<Image>();
        return Made.AddComponent<Button>();
    }

    /// <summary>
    /// A road piece prefab, with the marker at its end that spawns the next piece.
    /// </summary>
    private static Transform Piece(string Name, Transform Prefabs)
    {
        Transform Made = Make(Name, Prefabs).transform;
        // The items that Item places on a piece all lie before this marker at local x 70.
        Make("Marker", Made, 70).AddComponent<BoxCollider2D>();
        return Made;
    }

    private static GameObject Item(string Name, Transform Road, float X)
    {
        GameObject Made = Make(Name, Road, X);
        // Host.Contact only finds objects with an enabled Collider2D, so every item gets a
        // CircleCollider2D.
        Made.AddComponent<CircleCollider2D>();
        return Made;
    }
}
