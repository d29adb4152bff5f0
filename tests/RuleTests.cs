/*
 * Pins down gameplay rules by starting a scene through inherited helpers, fetching components by
 * object name, feeding scripted input and wait commands to Run, and asserting on component fields
 * or on the text Run returns.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void DifficultyStepsPast200_400_1000m()
    {
        StartAlone(("ConNhim01", 40));
        var manager = Get<GameManager>("GameManager");
        // Each row is a distance just past a threshold, then the expected fall, per-second, slide,
        // spawn, run-speed and world-speed values.
        var steps = new[] {
            (201f, -3.85f, 4.5f, 0.6f, 1.05f, 1.5f, 1.65f),
            (401f, -4.55f, 5.25f, 0.5f, 0.95f, 1.7f, 1.85f),
            (1001f, -4.85f, 6f, 0.4f, 0.85f, 2f, 2.2f) };
        foreach (var (distance, fall, perSecond, slide, spawn, runSpeed, worldSpeed) in steps)
        {
            // Point is non-public, so reflection writes the distance directly.
            typeof(GameManager).GetField("Point", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, distance);
            Run("wait 0.02");
            Assert.Equal(fall, Hero.HesoRoi);
            Assert.Equal(perSecond, manager.HesoThoiGian);
            Assert.Equal(slide, Get<DragController>("DragArea").SoGiayTruot);
            Assert.Equal(spawn, Get<EnnemyManager>("EnemyPool").timeSpawnEnemy);
            Assert.Equal(runSpeed, Hero.anim.parameters["RunSpeed"]);
            // World speeds are compared to 4 decimal places.
            Assert.Equal(worldSpeed, Get<EnviromentMove>("Chunk0").Hesonhan, 4);
            Assert.Equal(worldSpeed, Get<ObstaclesMove>("ConNhim01").Hesonhan, 4);
        }
    }

    [Fact]
    public void DoubleTapNeedsQuickTapsAndAFullBar()
    {
        StartAlone();
        var hud = Get<UIInsideGame>("HUD");
        hud.PlusPower(1);
        // With a full bar, taps 0.3 s apart must not trigger power.
        Run("press Fire1", "wait 0.3", "press Fire1");
        Assert.False(Hero.IsHeroPower);
        hud.PlusPower(-0.5f);
        Run("press Fire1", "press Fire1");
        Assert.False(Hero.IsHeroPower);
        // The bar is 1 − 0.5 = 0.5, so the quick taps at half a bar spent nothing.
        Assert.Equal(0.5f, hud.ImagePower.fillAmount);
    }

    [Fact]
    public void AShorterRunKeepsTheBest()
    {
        // A stored best of 500 m must outlast a run that ends at 10 m.
        PlayerPrefs.SetFloat("BestPoint", 500);
        PlayerPrefs.Save();
        StartGame();
        string printed = Run("wait 4.6");
        Assert.Contains("EndDistance \"10 m\"", printed);
        Assert.Contains("EndBest \"500 m\"", printed);
    }

    [Fact]
    public void ObstacleKillsUnlessPowered()
    {
        StartAlone(("Obstacle07", 5));
        Get<UIInsideGame>("HUD").PlusPower(1);
        // Two quick taps on a full bar let the hero survive the obstacle, and the power has ended
        // by five seconds.
        Run("press Fire1", "press Fire1", "wait 5");
        Assert.False(Hero.IsHeroDie);
        Assert.False(Hero.IsHeroPower);
        // With no power left, the obstacle is placed again and must now kill.
        Find("Obstacle07").transform.localPosition = new Vector3(3, -2.271f);
        Find("Obstacle07").SetActive(true);
        string printed = Run("wait 1");
        Assert.Contains("log ssss22", printed);
        Assert.Contains("dead", printed);
    }

    [Fact]
    public void JumpOnlyFromTheGroundAndNoHigherThanBlockY()
    {
        StartAlone();
        var body = Get<Rigidbody2D>("Hero");
        Run("swipe up", "wait 0.1");
        float rising = body.velocity.y;
        Assert.True(rising > 0);
        // A second swipe while airborne leaves the rising speed unchanged.
        Run("swipe up");
        Assert.Equal(rising, body.velocity.y);
        Hero.transform.position = new Vector3(0, 0.5f);
        // Swiping from y 0.5 must not jump, and the hero ends at y 0 with no vertical speed.
        Run("swipe up");
        Assert.Equal(0, Hero.transform.position.y);
        Assert.Equal(0, body.velocity.y);
    }
}
