/*
 * Checks finer rules with the same Session commands: the spacing of distance signs and their shift
 * in the tutorial, the shield's single hit, the penalties for a wrong drop-off, Q as a drop key,
 * the jump threshold, and play again leading to the tutorial until it is done.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, where a fault would still pass the job's own test.
/// </summary>
public class RuleTests : Session
{
    [Fact]
    public void OneSignEveryHundredMetresShiftedInTheTutorial()
    {
        // Fifteen seconds take the car past x 620, and signs stand at x 300, 600 and 900 for 100,
        // 200 and 300 metres.
        Play("level Level", "run 15");
        Assert.True(Game.transform.position.x > 620);
        Assert.Equal(new[] { "300:100Mt", "600:200Mt", "900:300Mt" }, Signs());

        // The tutorial starts at 108 m, so its 300 m sign stands at 900 − 108 × 3 = 576.
        Play("level Tutorial", "run 0.02");
        Assert.Equal("108 m", Text("ScoreText"));
        Play("run 7");
        Assert.True(Game.transform.position.x > 280);
        // The sign of the first frame, before Update has set the distance, stands behind the start.
        Assert.Equal(new[] { "576:300Mt" }, Signs().Where(Sign => !Sign.StartsWith("-")));
    }

    [Fact]
    public void ShieldTakesExactlyOneHit()
    {
        // The shield absorbs the barrel, so energy stays at 50, and then ends, so the water after
        // it costs the usual 5.
        Play("level Level", "enter Shield", "hit Varil");
        Assert.Equal(50, Game.TargetEnergyPower);
        Assert.False(Game.ShieldMode);

        Object.Instantiate(Game.RoadRain[0]);
        Play("enter Water");
        Assert.Equal(45, Game.TargetEnergyPower);
    }

    [Fact]
    public void DropOffAwayFromTheHouseCostsEnergy()
    {
        Play("level Level");
        // Dropping off with no house costs 5. So does leaving house 3 with the passenger still
        // aboard, who then gets out there.
        Board(1);
        float Energy = Game.TargetEnergyPower;
        Play("swipe up");
        Assert.Equal(Energy - 5, Game.TargetEnergyPower);
        Assert.False(Game.CarrierMode);

        Board(3);
        Play("enter Marker", "enter 3House", "run 0.02");
        Energy = Game.TargetEnergyPower;
        Play("exit 3House");
        Assert.Equal(Energy - 5, Game.TargetEnergyPower);
        Assert.True(Game.Akin.GetComponent<SpriteRenderer>().enabled);
        Assert.NotNull(GameObject.Find("CloneSevim(Clone)"));
    }

    [Fact]
    public void QDropsThePassengerAtTheHouse()
    {
        Play("level Level");
        Board(3);
        Assert.True(Game.Akin_Sevim.GetComponent<SpriteRenderer>().enabled);
        Play("enter Marker", "enter 3House", "run 0.02", "key Q");
        Assert.False(Game.CarrierMode);
        Assert.False(Game.Akin_Sevim.GetComponent<SpriteRenderer>().enabled);
        Assert.True(Game.Akin.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void NoJumpBelowForty()
    {
        Play("level Level", "run 1");
        // Power 30 gives no jump and power 50 does, which checks both sides of the threshold.
        Game.Power = 30;
        Play("run 0.02", "tap", "run 0.5");
        Assert.Equal(0, Game.transform.position.y);

        Game.Power = 50;
        Play("run 0.02", "tap", "run 0.5");
        Assert.True(Game.transform.position.y > 0);
    }

    [Fact]
    public void PlayAgainRunsTheTutorialUntilItIsDone()
    {
        // With TutorialMode never set, play again sends the player to the tutorial.
        Play("level Level");
        GameOver();
        Assert.Contains("loaded Tutorial", Play("click again"));
    }
}
