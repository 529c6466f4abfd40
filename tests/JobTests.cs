/*
 * Drives the play scene through Session's Play commands (level loads, stretches of game time,
 * trigger entries, hits, clicks, taps, swipes and keys) and checks the scene's objects,
 * PlayerPrefs and the text that Play returns. Each test loads a level before it checks anything,
 * then reads the game through Game, Roads, Text, Shown and Signs. The asserted numbers are the
 * game's tuning: energy out of 50, three units of x per metre and powers that last 15 seconds.
 * Some tests set fields such as WindTimer, RainTimer or TargetEnergyPower between Play calls to
 * force a case instead of waiting for it.
 */
using System.IO;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the play scene.
/// </summary>
public class JobTests : Session
{
    [Fact]
    public void StartOfARunLaysOutTheScene()
    {
        // Debug.Log in the stubs writes to Console.Error, so redirecting it here captures the
        // analytics line that is checked below.
        StringWriter Log = new StringWriter();
        System.Console.SetError(Log);
        // These are stored before the level loads so that the run reads them. The record of 250
        // shows on the label and on a marker at x 750, which is 250 metres at three units of x per
        // metre. The rocket stock of 2 shows on the rocket button's badge.
        PlayerPrefs.SetInt("MaxScore", 250);
        PlayerPrefs.SetInt("PurchasedRocket", 2);
        Play("level Level");

        // The power buttons stand 74 apart, starting at 174. In left-hand mode the rocket moves to
        // -311 and the shield to -163, still 148 from it.
        Assert.Equal(new[] { 174f, 248f, 322f }, new[] { "RocketButton", "MagnetButton", "ShieldButton" }.Select(Name => GameObject.Find(Name).transform.localPosition.x));
        Assert.Equal("Rekor: 250", Text("MaxScore"));
        Transform Record = GameObject.Find("MaxScore(Clone)").transform;
        Assert.Equal(750, Record.position.x);
        Assert.Equal("250", Record.GetChild(1).GetComponent<TextMesh>().text);
        // The level starts with a single road at x 81.78, which is the step that later roads keep.
        Assert.Equal(1, Roads.childCount);
        Assert.Equal(81.78f, Roads.GetChild(0).localPosition.x);
        Assert.Contains("Analytics screen: Level", Log.ToString());
        Assert.Equal("2", Game.RocketButton.transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
        // No magnet is stocked, so the magnet button's count badge stays hidden.
        Assert.False(Game.MagnetButton.transform.GetChild(1).gameObject.activeSelf);

        // The hand setting is given before the level load so that the layout picks it up.
        Play("lefthand on", "level Level");
        Assert.Equal(-311, Game.RocketButton.transform.localPosition.x);
        Assert.Equal(-163, Game.ShieldButton.transform.localPosition.x);
    }

    [Fact]
    public void DistanceShowsMetresSignsAndKeepsTheTilt()
    {
        Play("level Level", "run 3");
        // Metres are x divided by 3 and truncated, so x 301.5 shows "100 m". The sign listed as
        // 300:100Mt stands at x 300 for 100 metres.
        Assert.Equal((int)(Game.transform.position.x / 3f) + " m", Text("ScoreText"));
        Assert.Equal(new[] { "300:100Mt" }, Signs());

        // One 0.02-second frame pulls a tilt beyond 40 degrees back to 40 either way. 60 becomes
        // 40, and 300, which is -60, becomes 320, which is -40, because angles read back in
        // 0..360.
        Game.transform.eulerAngles = new Vector3(0, 0, 60);
        Play("run 0.02");
        Assert.Equal(40, Game.transform.eulerAngles.z);
        Game.transform.eulerAngles = new Vector3(0, 0, 300);
        Play("run 0.02");
        Assert.Equal(320, Game.transform.eulerAngles.z);
    }

    [Fact]
    public void MarkersSpawnTheRoadOnePassengerAtATime()
    {
        Play("level Level");
        for (int i = 0; i < 6; i++)
        {
            // This is six markers on top of the starting road. The asserted layout keeps four
            // roads 81.78 apart, with the oldest at 4 × 81.78 = 327.12, three steps past the
            // starting road.
            Play("enter Marker");
        }
        Assert.Equal(4, Roads.childCount);
        Assert.Equal(81.78f * 4, Roads.GetChild(0).localPosition.x, 2);
        Assert.Equal(81.78f, Roads.GetChild(3).localPosition.x - Roads.GetChild(2).localPosition.x, 2);

        // With passengers blocked, the next road is a plain RoadNormal piece.
        BlockPassengers();
        Play("enter Marker");
        Assert.StartsWith("RoadNormal", Roads.GetChild(Roads.childCount - 1).name);
    }

    [Fact]
    public void CoinIsCountedSoundedAndRemoved()
    {
        Play("level Level", "enter coin", "run 0.02");
        Assert.Equal("1", Text("CoinText"));
        Assert.Equal("ObjectSounds0", Shown<AudioSource>("ObjectSounds").Requests[^1].name);
        Assert.Single(Children(Roads.GetChild(0)), Child => Child.name == "coin");
    }

    [Fact]
    public void HazardsAndDrainCostEnergy()
    {
        Play("level Level");
        // Each hazard costs 5 of the 50 energy: the barrel takes it to 45 and the water to 40. The
        // barrel that was hit shows its second child in place of its first.
        Play("hit Varil");
        Assert.Equal(45, Game.TargetEnergyPower);
        Transform Barrel = Children(Roads.GetChild(0)).First(Child => Child.name == "Varil");
        Assert.True(Barrel.GetChild(1).gameObject.activeSelf);
        Assert.False(Barrel.GetChild(0).gameObject.activeSelf);

        Object.Instantiate(Game.RoadRain[0]);
        Play("enter Water");
        Assert.Equal(40, Game.TargetEnergyPower);
        Assert.NotNull(GameObject.Find("Splash(Clone)"));

        // Three seconds of driving drain about one point of energy, checked to one decimal place.
        // The bar shows energy over 50, and its Alert flag turns on once energy is forced down to
        // 10.
        Play("run 3");
        Assert.Equal(39, Game.TargetEnergyPower, 1);
        Assert.Equal(Game.EnergyPower / 50f, Game.EnergyBar.fillAmount);
        Assert.False(Shown<Animator>("EnergyBar").Bools["Alert"]);
        Game.TargetEnergyPower = 10;
        Play("run 0.02");
        Assert.True(Shown<Animator>("EnergyBar").Bools["Alert"]);
    }

    [Fact]
    public void PowersPickedOnTheRoadRunFifteenSeconds()
    {
        // The pickups are entered at about the two-second mark. Over the next five seconds energy
        // does not drain, and the rocket's fill shows 10 of its 15 seconds left, to one decimal
        // place.
        Play("level Level", "run 2", "enter Rocket", "enter Magnet", "enter Shield");
        Vector3 Coin = GameObject.Find("coin").transform.position;
        float Energy = Game.TargetEnergyPower;
        Play("run 5");
        Assert.Equal(Energy, Game.TargetEnergyPower);
        Assert.True(Game.GetComponent<ConstantForce2D>().relativeForce.x > 59);
        Assert.NotNull(GameObject.Find("RocketImage"));
        Assert.NotNull(GameObject.Find("ShieldImage"));
        Assert.Equal(10 / 15f, Game.RocketFilledImage.fillAmount, 1);
        Assert.True(GameObject.Find("coin").GetComponent<Magnetic>().enabled);
        Assert.NotEqual(Coin.x, GameObject.Find("coin").transform.position.x);

        // After 15.1 seconds in all, every power has ended: the images are gone, the coin is no
        // longer magnetic and energy drains again.
        Play("run 10.1");
        Assert.Null(GameObject.Find("RocketImage"));
        Assert.Null(GameObject.Find("ShieldImage"));
        Assert.False(GameObject.Find("coin").GetComponent<Magnetic>().enabled);
        Assert.True(Game.TargetEnergyPower < Energy);
    }

    [Fact]
    public void PowerButtonUsesStockAndLocksWhileItRuns()
    {
        // Two rockets are in stock and nothing else, so only the rocket button is usable. A click
        // uses one, which leaves 1 in PlayerPrefs and on the badge.
        PlayerPrefs.SetInt("PurchasedRocket", 2);
        Play("level Level", "run 0.02");
        Assert.False(Game.MagnetButton.interactable);
        Assert.Contains("locked", Play("click magnet"));

        Assert.Contains("clicked RocketButton", Play("click rocket"));
        Assert.Equal(1, PlayerPrefs.GetInt("PurchasedRocket"));
        Assert.True(Game.RocketMode);
        Play("run 0.02");
        Assert.False(Game.RocketButton.interactable);
        Assert.Equal("1", Game.RocketButton.transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
        Assert.Contains("locked", Play("click rocket"));

        // The rocket lasts 15 seconds, so its button unlocks 15.1 seconds later.
        Play("run 15.1");
        Assert.True(Game.RocketButton.interactable);
    }

    [Fact]
    public void WindGustsAndRainComeAndGo()
    {
        Play("level Level");
        // Setting the timer to 0 brings a gust on the next frame instead of waiting for one.
        Game.WindTimer = 0;
        Play("run 0.02");
        // The speed is 50 plus 5 times the nonzero WindPosition, so 55 when it is 1. The effect
        // faces 0 degrees for 1 and 180 otherwise.
        Assert.Equal(50 + 5 * Game.WindPosition, Game.StandardSpeed);
        Assert.NotEqual(0, Game.WindPosition);
        Assert.Equal(Game.WindPosition == 1 ? 0 : 180, GameObject.Find("WindEffect").transform.localEulerAngles.y);
        Assert.True(Shown<AudioSource>("Wind").isPlaying);
        // Seven seconds later the gust is over: speed is back to 50 and the effect is gone.
        Play("run 7");
        Assert.Equal(0, Game.WindPosition);
        Assert.Equal(50, Game.StandardSpeed);
        Assert.Null(GameObject.Find("WindEffect"));

        // Zeroing the rain timer twice turns rain on and then off. While it rains, the new roads
        // are RoadRain pieces.
        Game.RainTimer = 0;
        Play("run 0.02");
        Assert.NotNull(GameObject.Find("RainEffect"));
        Assert.True(Shown<AudioSource>("Rain").isPlaying);
        BlockPassengers();
        Play("enter Marker");
        Assert.StartsWith("RoadRain", Roads.GetChild(Roads.childCount - 1).name);
        Game.RainTimer = 0;
        Play("run 0.02");
        Assert.Null(GameObject.Find("RainEffect"));
        Assert.False(Shown<AudioSource>("Rain").isPlaying);
    }

    [Fact]
    public void PassengerIsPickedUpAndDroppedAtTheirHouse()
    {
        Play("level Level");
        // Boarding passenger 2 swaps the driver sprite for the one that carries them. The next
        // marker brings their house, HousesPrefab2, and plain roads come after it.
        Board(2);
        Assert.True(Game.CarrierMode);
        Assert.True(Game.Akin_Hayri.GetComponent<SpriteRenderer>().enabled);
        Assert.False(Game.Akin.GetComponent<SpriteRenderer>().enabled);
        Play("enter Marker");
        Assert.Equal("HousesPrefab2(Clone)", Roads.GetChild(Roads.childCount - 1).name);
        Play("enter Marker");
        Assert.StartsWith("RoadNormal", Roads.GetChild(Roads.childCount - 1).name);

        // Energy is set to 45 so that the 5 gained for a drop at the right house shows as 50.
        Game.TargetEnergyPower = 45;
        Play("enter 2House", "run 0.02", "swipe up");
        Assert.Equal(50, Game.TargetEnergyPower);
        Assert.True(Game.Akin.GetComponent<SpriteRenderer>().enabled);
        Assert.NotNull(GameObject.Find("CloneHayri(Clone)"));
        Assert.Null(Game.Passenger);
    }

    [Fact]
    public void TapAndSpaceJumpUntilLanding()
    {
        // The tap comes one second in: the car is in the air half a second later and back at
        // height 0 a second after that.
        Play("level Level", "run 1", "tap");
        Assert.True(GamePlay.IsBouncing);
        Play("run 0.5");
        Assert.True(Game.transform.position.y > 0);
        Play("run 1");
        Assert.Equal(0, Game.transform.position.y);
        Assert.False(GamePlay.IsBouncing);

        // Space jumps by setting the body's upward velocity to 10.
        Play("key Space");
        Assert.Equal(10, Game.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void PauseStopsTimeAndSoundsAndResumes()
    {
        // Rain is started before pausing so that its sound can be seen to stop and then come back.
        Play("level Level", "run 1");
        Game.RainTimer = 0;
        Play("run 0.02", "click pause");
        // With timeScale at 0, a further second of running leaves the car where it was.
        float X = Game.transform.position.x;
        Play("run 1");
        Assert.Equal(X, Game.transform.position.x);
        Assert.Equal(0, Time.timeScale);
        Assert.Null(GameObject.Find("PauseButton"));
        Assert.Null(GameObject.Find("EnergyBar"));
        Assert.False(Shown<AudioSource>("Music").isPlaying);
        Assert.False(Shown<AudioSource>("Rain").isPlaying);

        Assert.Contains("clicked Resume", Play("click pause"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown<AudioSource>("Music").isPlaying);
        Assert.True(Shown<AudioSource>("Rain").isPlaying);
        Assert.NotNull(GameObject.Find("EnergyBar"));
    }

    [Fact]
    public void GameOverWaitsForTheCarToStopAndSaves()
    {
        // One coin is picked up so that the totals differ from the distance. At 400 metres, for
        // example, the subtotal and total coins would be 401.
        Play("level Level", "enter coin", "run 2");
        // With energy at 0, the panel does not show at once. It shows once the car has stopped,
        // eleven seconds later.
        Game.TargetEnergyPower = 0;
        Play("run 1");
        Assert.Null(GameObject.Find("GameOverPanel"));

        Play("run 11");
        int Metres = (int)(Game.transform.position.x / 3f);
        Assert.NotNull(GameObject.Find("GameOverPanel"));
        Assert.Equal("1", Text("GO_Coins"));
        Assert.Equal(Metres + " m", Text("GO_Distance"));
        Assert.Equal("0", Text("GO_Helps"));
        Assert.Equal((1 + Metres).ToString(), Text("GO_SubTotal"));
        Assert.Equal((1 + Metres).ToString(), Text("GO_TotalCoin"));
        Assert.Equal(Metres + " Metre", Text("GO_HighScore"));
        Assert.Equal(Metres, PlayerPrefs.GetInt("MaxScore"));
        Assert.Equal(1 + Metres, PlayerPrefs.GetInt("Coins"));
        // TotalTime holds the whole seconds since the level loaded.
        Assert.Equal((int)Time.timeSinceLevelLoad, PlayerPrefs.GetInt("TotalTime"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PlayAgainAndMainMenuLoadTheirLevels()
    {
        // With the tutorial marked done, play again loads Level. The main menu button asks for the
        // level named "Main Menu".
        PlayerPrefs.SetInt("TutorialMode", 1);
        Play("level Level");
        GameOver();
        Assert.Contains("loaded Level", Play("click again"));
        GameOver();
        Assert.Contains("\"Main Menu\"", Play("click menu"));
    }

    [Fact]
    public void TutorialPromptsStopTimeUntilDone()
    {
        // Each tutorial prompt stops time until its gesture is made: a tap for the jump, a swipe
        // down to pick up and a swipe up to drop off. The last prompt also stores TutorialMode as
        // 1.
        Play("level Tutorial", "run 1", "enter Tutorial1");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("TutorialObject"));
        Play("tap");
        Assert.Equal(1, Time.timeScale);
        Assert.True(GamePlay.IsBouncing);

        Play("run 1.5", "enter Tutorial22");
        Assert.Equal(0, Time.timeScale);
        Play("swipe down");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.CarrierMode);

        Play("run 1", "enter Tutorial3");
        Assert.Equal(0, Time.timeScale);
        Play("swipe up");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("TutorialObject"));
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialMode"));
    }

    [Fact]
    public void ArrowsChangePowerAndEscapeSlowsTime()
    {
        // The right arrow leaves power above 50.5 and the left arrow below 49.5. Escape toggles
        // the time scale between 0.1 and 1.
        Play("level Level", "run 10", "key RightArrow 1");
        Assert.True(Game.Power > 50.5f);
        Play("key LeftArrow 3");
        Assert.True(Game.Power < 49.5f);

        Play("key Escape");
        Assert.Equal(0.1f, Time.timeScale);
        Play("key Escape");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ParallaxStartsAfterOnePointSevenSeconds()
    {
        // Parallax turns on between 1.6 and 1.8 seconds, at the 1.7-second mark.
        Play("level Level", "run 1.6");
        Assert.False(Shown<EZParallax>("ParalaxManager").enabled);
        Play("run 0.2");
        Assert.True(Shown<EZParallax>("ParalaxManager").enabled);
    }
}
