/*
 * Plays the game through the example's typed lines and checks the outcome on scene objects, on the
 * play counts kept by the stub AudioSource and on the ad count. Each test starts with
 * Program.Begin, which clears the previous scene's objects and runs its first frame.
 * AdsManager.instance and Time keep their values from test to test. For this reason the ad checks
 * compare against a count read after loading, not against zero. The constructor catches console
 * output, so tests can count printed lines, and points saved prefs at a fresh empty file, so no
 * level saved in one test unlocks anything in another.
 */
using System;
using System.IO;
using System.Linq;
using AppAdvisory.Ads;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of shared/JOBS.md, played through the example's scenes and typed lines.</summary>
public class JobTests
{
    /// <summary>
    /// Collects everything printed after construction: the "can't follow" answers, the interstitial
    /// notes and whatever the scripts log.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        Console.SetOut(output);
        // A new empty temporary file reads as having no keys, so no level is saved at the start of
        // a test.
        PlayerPrefs.path = Path.GetTempFileName();
    }

    static void Play(params string[] lines)
    {
        foreach (var line in lines) Program.Do(line);
    }

    /// <summary>
    /// Searches all objects, hidden ones included, unlike the active-only lookup that typed lines
    /// go through.
    /// </summary>
    static GameObject O(string name) => GameObject.all.Find(g => g.name == name);

    static bool Shown(string name) => O(name).activeInHierarchy;

    static Vector3 At(string name) => O(name).transform.position;

    static int Plays(string name) => O(name).GetComponent<AudioSource>().plays;

    static bool Animating(string name) => O(name).GetComponent<Animator>().enabled;

    // Each piece onto its own slot: slots stand at x -30, 0, 30, y -20, that is screen pixels 220, 400, 580 by 180.
    const string RedHome = "drag Red (2) 220 180", GreenHome = "drag Green (2) 400 180", BlueHome = "drag Blue (2) 580 180";

    static void Win() => Play(RedHome, GreenHome, BlueHome);

    static void AssertWon()
    {
        Assert.True(Shown("YouWin") && Shown("happy"));
        Assert.False(Shown("sad") || Shown("colouredgame") || Shown("emptygame") || Shown("dino") || Shown("Clock"));
        // Exactly one play on the manager's AudioSource: the win sound must sound once, not once
        // per piece placed.
        Assert.Equal(1, Plays("GameManager"));
    }

    [Fact]
    public void Level1PairsPiecesWithTheirSlotsAndWins()
    {
        Program.Begin("Level1");
        int ads = AdsManager.instance.interstitials;
        Play(RedHome);
        Assert.True(O("RedEmpty (1)").GetComponent<EmptyBallBehavior>().isCorrect);
        Assert.False(Shown("YouWin"));
        // Pixel 244 is (244 - 400) / 6 = -26 world units, four units from the Red slot at -30.
        // Blue must not end up at the Red slot's position.
        Play("drag Blue (2) 244 180");
        Assert.NotEqual(At("RedEmpty (1)"), At("Blue (2)"));
        Play(GreenHome, BlueHome);
        AssertWon();
        Assert.Equal(ads + 1, AdsManager.instance.interstitials);
    }

    [Fact]
    public void Level1WrongPieceFillsASlotWithoutMakingItCorrect()
    {
        Program.Begin("Level1");
        // Green is dropped exactly on the Red slot's pixel. It lands there but leaves the slot not
        // correct.
        Play("drag Green (2) 220 180");
        Assert.Equal(At("RedEmpty (1)"), At("Green (2)"));
        Assert.False(O("RedEmpty (1)").GetComponent<EmptyBallBehavior>().isCorrect);
        Assert.False(Shown("YouWin"));
    }

    [Fact]
    public void Level2MatchesByNameAndWins()
    {
        Program.Begin("Level2");
        int ads = AdsManager.instance.interstitials;
        Win();
        AssertWon();
        Assert.Equal(ads + 1, AdsManager.instance.interstitials);
    }

    [Fact]
    public void Level3WinSwitchesTheTimerOffWithoutAnAd()
    {
        Program.Begin("Level3");
        int ads = AdsManager.instance.interstitials;
        Win();
        AssertWon();
        // On Level3 a win also turns the Clock's Timer off, and it asks for no interstitial.
        Assert.False(O("Clock").GetComponent<Timer>().enabled);
        Assert.Equal(ads, AdsManager.instance.interstitials);
    }

    [Fact]
    public void PieceDraggedOffScreenStaysAtTheEdgeAndSlotsAreChecked()
    {
        Program.Begin("Level1");
        Play("drag Red (2) 900 300");
        // Pixel 900 lies past the 800-pixel screen, at (900 - 400) / 6 ≈ 83.3 world units. The
        // piece is expected at the right edge, (800 - 400) / 6 ≈ 66.7.
        Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector2(800, 0)).x, At("Red (2)").x);

        Program.Begin("Level2");
        Play(RedHome);
        int before = output.ToString().Split("emptyColor=Red").Length;
        // Pixel y -100 is (-100 - 300) / 6 ≈ -66.7, below the bottom edge at -50, so the piece is
        // held at -50. "emptyColor=Red" appearing twice more in the output shows the slots were
        // checked twice for this one drag.
        Play("drag Green (2) 400 -100");
        Assert.Equal(-50, At("Green (2)").y);
        Assert.Equal(before + 2, output.ToString().Split("emptyColor=Red").Length);
    }

    [Fact]
    public void ResetPutsPiecesAndMasksBackAndHidesYouWin()
    {
        Program.Begin("Level1");
        var start = At("Red (2)");
        Win();
        Play("click reset");
        Assert.Equal(start, At("Red (2)"));
        Assert.False(Shown("YouWin"));

        Program.Begin("Level2");
        var mask = At("mask1");
        // mask1 is moved and then reset by the same button that resets the coloured pieces.
        Play("drag mask1 100 100", "click reset");
        Assert.Equal(mask, At("mask1"));
    }

    [Fact]
    public void CountdownRunsOutAndTheRoundIsLost()
    {
        Program.Begin("Level1");
        // 1.5 seconds is 96 frames of 1/64 s. The countdown text has a leading space.
        Play("wait 1.5");
        Assert.Equal(" 59", O("countdown").GetComponent<Text>().text);
        Assert.False(Shown("LosePanel"));
        // Sixty more seconds run the 60-second countdown out.
        Play("wait 60");
        Assert.True(Shown("LosePanel") && Shown("sad"));
        Assert.False(Shown("colouredgame") || Shown("emptygame") || Shown("idle"));
        Assert.True(O("Clock").GetComponent<playsound>().enabled);
        // The lose sound plays once on the Clock's AudioSource, and the playsound script has been
        // switched on.
        Assert.Equal(1, Plays("Clock"));
    }

    [Fact]
    public void WinStopsTheCountdown()
    {
        Program.Begin("Level1");
        Win();
        // 61 seconds would run the countdown out if the win had not stopped it.
        Play("wait 61");
        Assert.False(Shown("LosePanel"));
        Assert.Equal(0, Plays("Clock"));
    }

    [Fact]
    public void RetryReloadsTheLevelFresh()
    {
        Program.Begin("Level1");
        // After 62 seconds the lose panel, and with it the retry button, is shown. Clicking retry
        // reloads Level1 with a fresh Timer.
        Play("wait 62", "click retry");
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.False(Shown("LosePanel"));
        Assert.Equal(60, O("Clock").GetComponent<Timer>().timeLeft);
    }

    [Fact]
    public void AdButtonAsksForAnInterstitial()
    {
        Program.Begin("Level1");
        Play("wait 62");
        int ads = AdsManager.instance.interstitials;
        Play("click ads");
        Assert.Equal(ads + 1, AdsManager.instance.interstitials);
    }

    [Fact]
    public void NextLevelSavesItAndLoadsIt()
    {
        Program.Begin("Level1");
        Win();
        Play("click next");
        Assert.True(PlayerPrefs.HasKey("LEVEL2"));
        // Build index 2 is Level2 in the scene list that Begin sets.
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void LevelMenuUnlocksSavedLevelsOnly()
    {
        Program.Begin();
        // Start is clicked once and then Begin goes back to Start. Three seconds let the hidden
        // menu button appear.
        Play("click start");
        Program.Begin();
        Play("wait 3", "click menu");
        Assert.True(O("level1").GetComponent<Button>().interactable);
        Assert.False(Shown("lock1"));
        // Nothing saved LEVEL2 in this test's prefs file, so level2 stays locked, and clicking it
        // leaves the Menu loaded.
        Assert.False(O("level2").GetComponent<Button>().interactable);
        Assert.True(Shown("lock2"));
        Play("click level2");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Play("click level1");
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuButtonLoadsTheMenuByName()
    {
        Program.Begin();
        Play("wait 3", "click menu");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CloseButtonQuits()
    {
        Program.Begin();
        Play("wait 3", "click close");
        // Close reaches Application.Quit, and the handler in Program's static constructor sets the
        // flag.
        Assert.True(Program.quit);
    }

    [Fact]
    public void HazardTouchedByTamerShakesCollapsesAndRecovers()
    {
        Program.Begin("Level2");
        var camera = At("Main Camera");
        var mask = At("mask8");
        // A collision with an object other than the tamer plays no sound and shows no collapse.
        Play("hit danger Red");
        Assert.Equal(0, Plays("danger"));
        Assert.False(Shown("Collapse"));

        // mask8 is moved before the tamer's hit. The check below expects it back at its start
        // afterwards.
        Play("drag mask8 100 100", "hit danger tamer");
        Assert.Equal(1, Plays("danger"));
        Assert.NotEqual(camera, At("Main Camera"));
        Assert.True(Shown("Collapse") && Shown("sad"));
        Assert.False(Shown("idle"));
        Assert.Equal(mask, At("mask8"));
        // One second ends the camera shake. Leaving stops the hazard's animation.
        Play("wait 1", "leave danger tamer");
        Assert.Equal(camera, At("Main Camera"));
        Assert.False(Animating("danger"));
        // Three more seconds bring back the idle face and hide the collapse and sad objects.
        Play("wait 3");
        Assert.True(Shown("idle"));
        Assert.False(Shown("Collapse") || Shown("sad"));
    }

    [Fact]
    public void BumpersAnswerOnlyATamer()
    {
        Program.Begin("Level2");
        Play("hit bumper Red", "hit bumper2 Red");
        Assert.Equal(0, Plays("bumper") + Plays("bumper2"));
        Assert.False(Animating("bumper"));
        Play("hit bumper tamer", "hit bumper2 tamer");
        Assert.Equal(1, Plays("bumper"));
        Assert.Equal(1, Plays("bumper2"));
        Assert.True(Animating("bumper"));
        Play("leave bumper tamer");
        Assert.False(Animating("bumper"));
    }

    [Fact]
    public void ColourTargetsAnimateOnlyForTheirOwnBall()
    {
        Program.Begin("Level2");
        string[] colours = { "Red", "Green", "Orange", "Purple", "Yellow" };
        for (int i = 0; i < colours.Length; i++)
        {
            // colours[(i + 1) % 5] is the next colour round the list, wrapping Yellow to Red, so
            // each target first meets the wrong ball.
            Play($"hit {colours[i]}Target {colours[(i + 1) % colours.Length]}");
            Assert.False(Animating(colours[i] + "Target"));
            Play($"hit {colours[i]}Target {colours[i]}");
            Assert.True(Animating(colours[i] + "Target"));
        }
    }

    [Fact]
    public void GameOverOnceAllSixImagesAreShown()
    {
        Program.Begin("Level3");
        Play("click show1", "click show2", "click show3", "click show4", "click show5");
        Assert.False(Shown("GameOver"));
        Play("click show6");
        Assert.True(Shown("GameOver"));
    }

    [Fact]
    public void TextsAndButtonsAppearAfterTheDelay()
    {
        Program.Begin();
        string[] revealed = { "Arabic", "English", "menu", "close" };
        // At two seconds into the scene nothing is revealed and start is still shown. By three
        // seconds start is hidden and all four are shown.
        Play("wait 2");
        Assert.True(Shown("start"));
        Assert.DoesNotContain(revealed, Shown);
        Play("wait 1");
        Assert.False(Shown("start"));
        Assert.All(revealed, name => Assert.True(Shown(name)));

        Play("click menu");
        Play("wait 2");
        Assert.DoesNotContain(revealed, Shown);
        Play("wait 1");
        Assert.All(revealed, name => Assert.True(Shown(name)));
    }

    [Fact]
    public void EnglishTextIsHiddenAndShownOnItsTimers()
    {
        Program.Begin();
        // The seconds add up: English is hidden at 6, shown by 8, hidden again by 36 and shown
        // again by 68.
        Play("wait 6");
        Assert.False(Shown("English"));
        Play("wait 2");
        Assert.True(Shown("English"));
        Play("wait 28");
        Assert.False(Shown("English"));
        Play("wait 32");
        Assert.True(Shown("English"));
    }

    [Fact]
    public void ArabicLabelIsWrittenOnItsText()
    {
        Program.Begin();
        Play("show");
        // The line printed by show for the hidden Arabic object must carry the label TextCtrl
        // wrote into its Text.
        Assert.Contains("Arabic inactive Transform{position=(0, 0, 0)} Text{text=اللغه العربيه", output.ToString());
    }

    [Fact]
    public void BackgroundScrollsWithTime()
    {
        Program.Begin();
        Play("wait 2");
        // Begin never resets Time.time, so the expected offset follows total game time, not just
        // this test's two seconds.
        Assert.Equal(new Vector2(Time.time * 0.5f, 0), O("background").GetComponent<Renderer>().material.mainTextureOffset);
    }

    [Fact]
    public void LineThatCantBeFollowedIsAnsweredWithOneLine()
    {
        Program.Begin("Level1");
        // Four failures: an unknown word, no object named Nobody, wait with no number, and an
        // object with no Button. Each is answered with exactly one line.
        Play("jump", "drag Nobody 1 2", "wait", "click Red (2)");
        Assert.Equal(4, output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
        Play(RedHome);
        // After the failures the level still plays normally.
        Assert.True(O("RedEmpty (1)").GetComponent<EmptyBallBehavior>().isCorrect);
    }
}
