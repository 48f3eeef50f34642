/*
 * Tests the game end to end through the text host: each test rebuilds the scenes with
 * Program.Start, plays typed commands and checks the returned screen lines and the stored
 * attributes. Assert.Contains on a screen matches whole lines, so a bare object name such as
 * "buttons" or "dialog" means that object is shown with no text and a y of 0.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Typed lines through the host; PlayerPrefs lasts the run, so each test sets what it reads.
public class GameTests
{
    /// <summary>
    /// Same order as BuildStats creates its texts, so the Stats screen lines after the header line
    /// up with this array.
    /// </summary>
    static readonly string[] Keys = { "STRENGTH", "INTELLIGENCE", "CHARM", "PRESSURE", "ART", "LITERATURE", "AGE", "ENERGY" };

    static string[] Play(string line) => Program.Run(line).Split(Environment.NewLine);

    // Enters a name, which loads Main, and starts a new game.
    static string[] NewGame()
    {
        Program.Start();
        Play("type Ann");
        Play("Confirm GetInputFieldValue");
        return Play("Player Init");
    }

    [Fact]
    public void EnteredNameIsSavedAndShownInMain()
    {
        Program.Start();
        Play("type Ann Lee");
        string[] screen = Play("Confirm GetInputFieldValue");
        Assert.Equal("Ann Lee", PlayerPrefs.GetString("name"));
        Assert.Contains("playerName: Ann Lee", screen);
    }

    [Fact]
    public void InitOverwritesEveryAttribute()
    {
        NewGame();
        Play("Player AddAge 9");
        Play("Player Init");
        // AddAge 9 first proves that Init resets values rather than only filling empty ones: AGE
        // returns to 3.
        Assert.Equal(new[] { 10, 10, 10, 0, 0, 0, 3, 2 }, Keys.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void EachAddChangesItsOwnAttributeAndPressureAndEnergyStopAtZero()
    {
        NewGame();
        foreach (string method in new[] { "Strength", "Intelligence", "Charm", "Pressure", "Art", "Literature", "Age", "Energy" })
        {
            Play("Player Add" + method + " 5");
        }
        // Each value is its Init value plus 5, so AGE goes 3 to 8 and ENERGY 2 to 7.
        Assert.Equal(new[] { 15, 15, 15, 5, 5, 5, 8, 7 }, Keys.Select(PlayerPrefs.GetInt));
        // 5 − 20 would be −15, and the test expects both to stop at 0.
        Play("Player AddPressure -20");
        Play("Player AddEnergy -20");
        Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("PRESSURE"), PlayerPrefs.GetInt("ENERGY") });
    }

    [Fact]
    public void HudFollowsStoredValuesAndButtonsShowOnlyWithEnergy()
    {
        Assert.Contains("buttons", NewGame());
        // Setting AGE directly, not through Player, shows that the HUD reads PlayerPrefs on each
        // frame. Energy then goes 2 − 2 = 0, which hides buttons, and +1 shows them again.
        PlayerPrefs.SetInt("AGE", 4);
        string[] screen = Play("Player AddEnergy -2");
        Assert.Contains("age: AGE: 4", screen);
        Assert.Contains("energy: ENERGY: 0", screen);
        Assert.DoesNotContain("buttons", screen);
        Assert.Contains("buttons", Play("Player AddEnergy 1"));
    }

    [Fact]
    public void PanelsAndDialogShowAndHide()
    {
        Assert.DoesNotContain("bookChoice", NewGame());
        Assert.Contains("bookChoice", Play("Objects ShowBookChoice"));
        Assert.DoesNotContain("bookChoice", Play("Objects HideBookChoice"));
        Assert.Contains("TVChoice", Play("Objects ShowTVChoice"));
        Assert.DoesNotContain("TVChoice", Play("Objects HideTVChoice"));
        // The two-word content stays whole because it fills the last parameter.
        string[] screen = Play("Objects newOtherDialog Mother Why not?");
        Assert.Contains("dname: Mother", screen);
        Assert.Contains("dcontent: Why not?", screen);
        Assert.DoesNotContain("dialog", Play("Objects HideDialog"));
        Assert.Contains("dialog", Play("Objects ShowDialog"));
        Assert.Contains("dcontent: Hello", Play("Objects newDialog Hello"));
    }

    // Starts the mother event at AGE 3 + years, PRESSURE 30.
    static void MotherEvent(int years)
    {
        // AGE starts at 3 after Init, so two years gives 5.
        Play("Player AddAge " + years);
        Play("Player AddPressure 30");
        Play("Objects Day2MotherMadCheck");
    }

    [Fact]
    public void MotherEventPlaysAndIntelligence38AlwaysWinsTheArgument()
    {
        NewGame();
        // INTELLIGENCE 10 + 28 = 38.
        Play("Player AddIntelligence 28");
        MotherEvent(2);
        // Thirty frames of waiting plus the frame that Run adds.
        string[] screen = Play("wait 3");
        Assert.Contains("mom", screen);
        Assert.Contains("dname: Narrator", screen);
        Assert.Contains("dname: Mother", Play("wait 3"));
        Assert.DoesNotContain("mom", Play("wait 20"));
        // PRESSURE went 0 + 30 = 30 and is expected to drop to 10 once the event ends.
        Assert.Equal(10, PlayerPrefs.GetInt("PRESSURE"));
    }

    [Fact]
    public void MotherEventStartsAtNoAgeButFive()
    {
        // Ages 4 and 6 on either side of 5 must show no dialog and leave PRESSURE at 30.
        foreach (int years in new[] { 1, 3 })
        {
            NewGame();
            MotherEvent(years);
            Assert.DoesNotContain("dialog", Play("wait 20"));
            Assert.Equal(30, PlayerPrefs.GetInt("PRESSURE"));
        }
    }

    [Fact]
    public void DangbanStandsAt130OnceAgeIsOverSix()
    {
        NewGame();
        // At AGE 6 the line is bare, meaning y is still 0. At AGE 7 it moves.
        Assert.Contains("dangban", Play("Player AddAge 3"));
        Assert.Contains("dangban (y = 130)", Play("Player AddAge 1"));
    }

    [Fact]
    public void ScenesSwitchToStatsAndBack()
    {
        NewGame();
        // The first screen line is always the scene header.
        Assert.Equal("--- Stats", Play("Scenes openStats")[0]);
        Assert.Contains("playerName: Ann", Play("Scenes openMain"));
    }

    [Fact]
    public void StatsShowEachStoredAttribute()
    {
        NewGame();
        for (int i = 0; i < Keys.Length; i++)
        {
            PlayerPrefs.SetInt(Keys[i], 11 + i);
        }
        // Skip(1) drops the header, and each key shows 11 plus its index.
        Assert.Equal(Keys.Select((key, i) => key + ": " + (11 + i)), Play("Scenes openStats").Skip(1).Take(Keys.Length));
    }
}
