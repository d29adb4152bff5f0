/*
 * Each test plays the example from its menu through Play.Run, which hands player commands such as
 * click, wait, swipe and press to the Host and returns only what those commands printed. The test
 * then checks that text and the live objects found by name. Play's constructor seeds Random with 7
 * and xUnit builds a new instance for each test, so every test starts from the same seed and its
 * own empty data folder for PlayerPrefs and captures. StartGame takes a test past the 3.1 s
 * countdown. StartAlone also parks enemy spawning and keeps only the chosen pool slots, at chosen
 * x positions.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, played from the start as a player would.</summary>
public class JobTests : Play
{
    [Fact]
    public void Job01_StartLoadsTheGameKeepingCameraAndLoading()
    {
        string printed = Run("click StartCLick");
        // The three lines must come in this order: the loading canvas is up before the menu hides
        // and the Game scene loads; Replace drops carriage returns so the newline match holds on
        // any platform.
        Assert.Contains("LoadingCanvas shown\nMenu hidden\nscene Game", printed.Replace("\r", ""));
        Assert.True(Find("UICamera").activeSelf && Find("LoadingCanvas").activeSelf);
        // Half a second into the new scene the countdown image shows its first sprite.
        Assert.Contains("ImageNumber sprite ba", Run("wait 0.5"));
        // The menu button is gone after the scene change, so the host reports it missing instead
        // of clicking it.
        Assert.Contains("no button StartCLick", Run("click StartCLick"));
    }

    [Fact]
    public void Job02_QuitEndsThePlayer()
    {
        // The click is logged before the player quits.
        Assert.Contains("log Quit Click\nquit", Run("click QuitCLick").Replace("\r", ""));
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void Job03_OptionsLogs()
    {
        Assert.Contains("log option Click", Run("click OptionsCLick"));
    }

    [Fact]
    public void Job04_SettingsPanelToggles()
    {
        // Three clicks give false, true, false, so each click flips the flag.
        Assert.Contains("SettingsPanel.IsOpen false", Run("click ButtonSettingUIPanelCLick"));
        Assert.Contains("SettingsPanel.IsOpen true", Run("click ButtonSettingUIPanelCLick"));
        Assert.Contains("SettingsPanel.IsOpen false", Run("click ButtonSettingUIPanelCLick"));
    }

    [Fact]
    public void Job05_SoundChoiceIsSavedAndReadBackByEitherScene()
    {
        Assert.Contains("ButtonSound sprite SoundMute", Run("click SoundCLick"));
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        // A new Host on the same data folder and output starts at the menu again, so the mute
        // sprite can only come from the saved prefs.
        host = new Host(data, output);
        Assert.Equal("SoundMute", Get<Image>("ButtonSound").sprite.name);
        StartGame();
        Assert.Equal("SoundMute", Get<Image>("ButtonSound").sprite.name);
        // The in-game HUD reads the same saved choice.
        Assert.False(Get<UIInsideGame>("HUD").IsplaySound);
        Run("click ReturnMenu", "wait 0.1");
        // Back in the menu, a second click turns sound on again and saves 1.
        Assert.Contains("ButtonSound sprite soundPlay", Run("click SoundCLick"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
    }

    [Fact]
    public void Job06_MusicButtonSwapsSprite()
    {
        Assert.Contains("ButtonMusic sprite MusicMute", Run("click MusicClick"));
        Assert.Contains("ButtonMusic sprite MusicPlay", Run("click MusicClick"));
    }

    [Fact]
    public void Job07_PanelsShowThenHide()
    {
        foreach (var (click, panel) in new[] { ("RateClick", "ImageRate"), ("AboutClick", "ImageAbout"), ("LeaderboardClick", "LeaderboardPanel") })
        {
            Assert.Contains(panel + " shown", Run("click " + click));
            Assert.Contains(panel + " hidden", Run("click " + click));
        }
    }

    [Fact]
    public void Job08_OneSoundManagerPlaysClips()
    {
        var first = SoundManager.instance;
        // A round trip to the game and back must leave the first SoundManager as the only one.
        Run("click StartCLick", "wait 0.1", "click ReturnMenu", "wait 0.1");
        Assert.Same(first, SoundManager.instance);
        Assert.Single(Engine.Objects, o => o.name == "SoundManager");

        var clip = new AudioClip { name = "Coin" };
        Assert.Contains("sound Coin", Capture(() => first.PlaySingle(clip)));
        Assert.True(first.efxSource.isPlaying);
        first.Stop(clip);
        Assert.False(first.efxSource.isPlaying);
        var other = new AudioClip { name = "Bell" };
        // With seed 7 one of the two clips is picked, and the pitch must lie between 0.95 and
        // 1.05.
        first.RandomizeSfx(clip, other);
        Assert.Contains(first.efxSource.clip, new[] { clip, other });
        Assert.InRange(first.efxSource.pitch, 0.95f, 1.05f);
    }

    [Fact]
    public void Job09_CountdownThenPlay()
    {
        Run("click StartCLick");
        Assert.Contains("ImageNumber sprite ba", Run("wait 0.5"));
        Assert.Contains("ImageNumber sprite hai", Run("wait 1"));
        Assert.Contains("ImageNumber sprite mot", Run("wait 1"));
        // A swipe during the countdown makes no jump sound, and the first chunk stays at x = -10,
        // so the run has not started yet.
        Assert.DoesNotContain("SoundHeroJump", Run("swipe up"));
        Assert.Equal(-10, Find("Chunk0").transform.position.x);
        // At 3.1 s the countdown image gives way to the start image, which hides half a second
        // later.
        string started = Run("wait 0.6");
        Assert.Contains("ImageNumber hidden", started);
        Assert.Contains("ImageStart shown", started);
        Assert.Contains("ImageStart hidden", Run("wait 0.5"));
        Assert.True(Get<GameManager>("GameManager").IsGameStart);
    }

    [Fact]
    public void Job10_RunScrollsAndCountsDistance()
    {
        Assert.Contains("sound SoundRun", StartGame());
        Run("wait 2");
        // Two seconds of running show 7 m while the first chunk moves from -10 to between -21 and
        // -20.
        Assert.Equal("7 m", Get<Text>("Distance").text);
        Assert.InRange(Find("Chunk0").transform.position.x, -21, -20);
        // Moving the hero 2 units right and waiting a second must leave the main camera near x =
        // 6.
        Hero.transform.position += new Vector3(2, 0);
        Run("wait 1");
        Assert.InRange(Find("MainCamera").transform.position.x, 5.9f, 6);
    }

    [Fact]
    public void Job11_GroundChunksComeAndGo()
    {
        StartAlone();
        string printed = Run("wait 1");
        // Single fails unless exactly one chunk other than Chunk0 is active after one second.
        var next = Get<EnviromentManager>("Enviroment").enviromentArray.Single(c => c.name != "Chunk0" && c.gameObject.activeSelf);
        Assert.Contains(next.name + " shown", printed);
        Assert.InRange(next.position.x, 12, 17);
        // Five more seconds hide Chunk0 while the hero still stands on ground.
        Assert.Contains("Chunk0 hidden", Run("wait 5"));
        Assert.True(Hero.isCheckGround);
    }

    [Fact]
    public void Job12_DifficultyStepsUpPast80m()
    {
        StartAlone();
        // With no enemy left to kill the hero, 23 s of running reach the stepped-up values, each
        // compared exactly.
        Run("wait 23");
        Assert.Equal(-3.4f, Hero.HesoRoi);
        Assert.Equal(3.75f, Get<GameManager>("GameManager").HesoThoiGian);
        Assert.Equal(0.7f, Get<DragController>("DragArea").SoGiayTruot);
        Assert.Equal(1.3f, Get<EnnemyManager>("EnemyPool").timeSpawnEnemy);
        Assert.Equal(1.2f, Hero.anim.parameters["RunSpeed"]);
        Assert.Equal(1.35f, Get<EnviromentMove>("Chunk0").Hesonhan);
    }

    [Fact]
    public void Job13_JumpClearsAGroundEnemyAndLands()
    {
        StartGame();
        Run("wait 2.6");
        Assert.Contains("sound SoundHeroJump", Run("swipe up"));
        Run("wait 0.8");
        // Mid-jump the hero's y lies between -1.5 and 0; 0.7 s later ConNhim01 is behind it, past
        // x = -1.3, and a second after that the hero reports landing.
        Assert.InRange(Hero.transform.position.y, -1.5f, 0);
        Run("wait 0.7");
        Assert.True(Find("ConNhim01").transform.position.x < -1.3f);
        Assert.Contains("on ground", Run("wait 1"));
        Assert.False(Hero.IsHeroDie);
    }

    [Fact]
    public void Job14_SlideDucksUnderAFlyerThenRunsAgain()
    {
        StartAlone(("ChimQua06", 10));
        Run("wait 1.7");
        string printed = Run("swipe down");
        Assert.Contains("sound soundSlide", printed);
        Assert.Contains("Hero.HeroSlide true", printed);
        // The collider's height drops from 3.267591 to 1.591956 for the slide and comes back after
        // it, compared exactly.
        Assert.Equal(1.591956f, Hero.boxCol.size.y);
        Run("wait 0.75");
        // The slide is still on at 0.75 s and has ended by 0.85 s.
        Assert.True(Hero.IsHeroSlide);
        Assert.Contains("Hero.HeroSlide false", Run("wait 0.1"));
        Assert.Equal(3.267591f, Hero.boxCol.size.y);
        Assert.False(Hero.IsHeroDie);
    }

    [Fact]
    public void Job15_CollectPowerFillsTheBar()
    {
        StartAlone(("Power00", 3));
        string printed = Run("wait 1");
        Assert.Contains("sound SoundHeroCollect", printed);
        Assert.Contains("Power00 hidden", printed);
        // One power pickup adds 0.02 to the bar.
        Assert.Contains("PowerBar fill 0.02", printed);
        // Adding 0.97 leaves the bar at 0.99, so Power04, placed at x = 3, takes it to 0.99 + 0.02
        // = 1.01, which the Image clamps to 1.
        Get<UIInsideGame>("HUD").PlusPower(0.97f);
        Find("Power04").transform.localPosition = new Vector3(3, -1);
        Find("Power04").SetActive(true);
        printed = Run("wait 1");
        Assert.Contains("PowerBar fill 1", printed);
        Assert.Contains("HeroImage.Rung true", printed);
    }

    [Fact]
    public void Job16_PowerModeRunsFastAndUnharmedFor5s()
    {
        StartAlone(("ConNhim01", 6), ("Obstacle07", 12));
        Get<UIInsideGame>("HUD").PlusPower(1);
        // After Fire1 is pressed twice the bar drops to 0 and the speed factor of the ground and
        // of ConNhim01 becomes 5.
        string printed = Run("press Fire1", "press Fire1", "wait 0.1");
        Assert.Contains("PowerBar fill 0", printed);
        Assert.Contains("DamBui shown", printed);
        Assert.Contains("sound soundRunPower", printed);
        Assert.Equal(5, Get<EnviromentMove>("Chunk0").Hesonhan);
        Assert.Equal(5, Get<ObstaclesMove>("ConNhim01").Hesonhan);
        float before = float.Parse(Get<Text>("Distance").text.Split(' ')[0]);
        Run("wait 1");
        // Power mode adds 17 to 18 m in one second, against 7 m over two seconds in Job10's normal
        // run.
        Assert.InRange(float.Parse(Get<Text>("Distance").text.Split(' ')[0]) - before, 17, 18);
        Assert.False(Hero.IsHeroDie);
        // Four more seconds end the mode: the dust effect hides and the factor drops below 5.
        printed = Run("wait 4");
        Assert.DoesNotContain("powered", printed);
        Assert.Contains("DamBui hidden", printed);
        Assert.True(Get<EnviromentMove>("Chunk0").Hesonhan < 5);
    }

    [Fact]
    public void Job17_EnemyPoolShowsSlotsAndRecyclesThem()
    {
        Run("click StartCLick", "wait 0.02");
        var pool = Get<EnnemyManager>("EnemyPool").ennemys;
        // Just after the scene starts, only slots 1, 2, 5 and 6 of the pool are active.
        for (int i = 0; i < pool.Length; i++) Assert.Equal(i == 1 || i == 2 || i == 5 || i == 6, pool[i].gameObject.activeSelf);
        Run("wait 3.1");
        // After 3.1 s some slot other than ChimQua06 has been placed beyond local x = 40.
        Assert.Contains(pool, t => t.gameObject.activeSelf && t.localPosition.x > 40 && t.name != "ChimQua06");
        Assert.InRange(Find("ConNhim01").transform.position.x, 14, 15);
        // Moved to x = -14.5, ConNhim01 must be hidden within 0.2 s.
        Find("ConNhim01").transform.position = new Vector3(-14.5f, -2.5f);
        Assert.Contains("ConNhim01 hidden", Run("wait 0.2"));
    }

    [Fact]
    public void Job18_SensorsStartAttacks()
    {
        StartAlone(("CayAnThit03", 6), ("ChimQua06", 6), ("ConBo02", 6), ("Orc05", 6));
        string printed = Run("wait 0.5");
        Assert.Contains("CayAnThit03.CayAnthitAttack true", printed);
        Assert.Contains("ChimQua06.ChimQuaAttack true", printed);
        Assert.Contains("ConBo02.ConBoAttack true", printed);
        // Orc05 may start either attack, so either parameter is accepted.
        Assert.True(printed.Contains("Orc05.attack true") || printed.Contains("Orc05.special true"));
        printed = Run("wait 0.5");
        Assert.Contains("ChimQua06.ChimQuaAttack false", printed);
        Assert.Contains("ConBo02.ConBoAttack false", printed);
        // ChimQua06 and ConBo02 reset their flags within the next half second, while CayAnThit03
        // keeps its own set.
        Assert.DoesNotContain("CayAnthitAttack false", printed);
    }

    [Fact]
    public void Job19_TouchingAnEnemyKills()
    {
        StartGame();
        // Without a jump the hero dies within 3 s of the run.
        string printed = Run("wait 3");
        Assert.Contains("Hero.die true", printed);
        Assert.Contains("sound SoundHeroDie", printed);
        float chunk = Find("Chunk0").transform.position.x;
        Run("wait 0.3");
        float enemy = Find("ConNhim01").transform.position.x;
        // After death Chunk0 and ConNhim01 keep their positions, and the end panel shows 10 m as
        // both distance and best, which is saved as BestPoint.
        printed = Run("wait 1.3");
        Assert.Equal(chunk, Find("Chunk0").transform.position.x);
        Assert.Equal(enemy, Find("ConNhim01").transform.position.x);
        Assert.Contains("PanelEndGame shown", printed);
        Assert.Contains("EndDistance \"10 m\"", printed);
        Assert.Contains("EndBest \"10 m\"", printed);
        Assert.InRange(PlayerPrefs.GetFloat("BestPoint"), 10, 11);
    }

    [Fact]
    public void Job20_EveryThirdDeathShowsAnAd()
    {
        Assert.Contains("ad loaded", StartGame());
        // Two deaths leave CountDie at 2; the third shows the ad, loads the next one and resets
        // the count to 0.
        Run("wait 3", "click BtnPlayAgain", "wait 6.1");
        Assert.Equal(2, PlayerPrefs.GetInt("CountDie"));
        Run("click BtnPlayAgain", "wait 3.1");
        string third = Run("wait 3");
        Assert.Contains("ad shown\nad loaded", third.Replace("\r", ""));
        Assert.Equal(0, PlayerPrefs.GetInt("CountDie"));
    }

    [Fact]
    public void Job21_PlayAgainReloadsTheGame()
    {
        StartGame();
        Run("wait 4.6");
        // timeScale is zeroed by hand so the test can see the game-over click set it back to 1.
        Time.timeScale = 0;
        Assert.Contains("scene Game", Run("click GameOverClick"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("ImageNumber sprite ba", Run("wait 0.5"));
    }

    [Fact]
    public void Job22_PauseStopsTimeAndResumes()
    {
        StartGame();
        Assert.Contains("PauseOverlay shown", Run("click PauseGame"));
        Assert.Equal(0, Time.timeScale);
        string distance = Get<Text>("Distance").text;
        // With timeScale at 0 a second of waiting leaves the distance text unchanged.
        Run("wait 1");
        Assert.Equal(distance, Get<Text>("Distance").text);
        Assert.Contains("PauseOverlay hidden", Run("click PauseGame"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("sound SoundRun", Run("wait 1"));
        // ResumeGame closes the pause as the pause button does, and also gives timeScale 1.
        Run("click PauseGame");
        Assert.Contains("PauseOverlay hidden", Run("click ResumeGame"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Job23_SoundOffSilencesTheHero()
    {
        StartGame();
        Assert.Contains("ButtonSound sprite SoundMute", Run("click SoundCLick"));
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        // With sound off, a jump and two seconds of running print no sound line, while the music
        // button still toggles on its own.
        Assert.DoesNotContain("sound ", Run("swipe up", "wait 2"));
        Assert.Contains("ButtonMusic sprite MusicPlay", Run("click MusicClick"));
    }

    [Fact]
    public void Job24_ReturnToMenu()
    {
        StartGame();
        Run("click PauseGame");
        // Leaving from the pause loads the UI scene with timeScale back at 1 and the menu active.
        Assert.Contains("scene UI", Run("click ReturnMenu"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find("Menu").activeSelf);
    }

    [Fact]
    public void Job25_TutorialHintsFollowTheTimeline()
    {
        Run("click StartCLick");
        // The hints follow a timeline from the click: Vuotlen on by 8 s and off by 9 s, vuotxuong
        // on by 17 s, doubleTap on by 27 s, and all three off by 29.5 s.
        Assert.Contains("Help.Vuotlen true", Run("wait 8"));
        Assert.Contains("Help.Vuotlen false", Run("wait 1"));
        Assert.Contains("Help.vuotxuong true", Run("wait 8"));
        Assert.Contains("Help.doubleTap true", Run("wait 10"));
        Run("wait 2.5");
        var help = Get<Animator>("Help").parameters;
        Assert.All(new[] { "Vuotlen", "vuotxuong", "doubleTap" }, p => Assert.Equal(false, help[p]));
    }

    [Fact]
    public void Job26_ShareAndRate()
    {
        StartGame();
        Run("wait 4.6");
        // An earlier capture with content sits at the capture path, so a zero-length copy in
        // ScreenShots shows the copy was made after the blank capture replaced it.
        File.WriteAllText(Path.Combine(data, "Screenshot_FlappyBrid.png"), "an earlier capture");
        string printed = Run("click ShareImage", "wait 0.1");
        string shot = Path.Combine(data, "ScreenShots", "Screenshot_FlappyBrid.png");
        Assert.Contains("screenshot " + Path.Combine(data, "Screenshot_FlappyBrid.png"), printed);
        Assert.Equal(0, new FileInfo(shot).Length);
        Assert.True(printed.IndexOf("screenshot") < printed.IndexOf("android startActivity"), "the intent waits for the capture");
        // The share intent points at the ScreenShots copy through a file URI built from the data
        // folder.
        Assert.Contains("android startActivity android.content.Intent{setAction(android.content.Intent.ACTION_SEND), "
            + "putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://" + data + "/ScreenShots/Screenshot_FlappyBrid.png){})", printed);
        Assert.Contains("setType(image/png)", printed);
        printed = Run("click ShareLink");
        Assert.Contains("setType(text/plain), putExtra(android.content.Intent.EXTRA_SUBJECT, Flap Bird Fly)", printed);
        Assert.Contains("url https://play.google.com/store/apps/details?id=com.example.flapbird", Run("click RateApp"));
    }
}
