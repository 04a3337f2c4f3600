/*
 * Plays runs in Scene1 and checks steering, the end of a run, scoring, the highscore table, speed
 * steps and the play-data file. The score and highscore tests end runs through EndRunAt. The score
 * comes out as the final z divided by ten and rounded down: 123 gives 12, and 90 * 10 + 5 = 905
 * gives 90.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RunTests
{
    /// <summary>Puts the player at z with a wall just ahead, and runs until the run ends.</summary>
    static void EndRunAt(float z)
    {
        Game.Get<Transform>("Player").position = new Vector3(2.5f, 1.5f, z);
        // The wall goes 1.2 ahead in the player's lane at x 2.5. The loop then waits one step at a
        // time until the scene leaves Scene1.
        Game.Get<Transform>("wall").position = new Vector3(2.5f, 3, z + 1.2f);
        while (Game.Scene == "Scene1")
        {
            Game.Do("wait 1");
        }
    }

    [Fact]
    public void PlayerAdvancesSteersAndEndsTheRunAtAWallOrOffTheSide()
    {
        Game.Start("Scene1");
        Transform player = Game.Get<Transform>("Player");
        // Thirty waits bring the player to z 6.5 to 7, and pressing d moves it from x 2.5 to 3.5.
        Game.Do("wait 30", "key d 10");
        Assert.InRange(player.position.z, 6.5f, 7);
        Assert.Equal(3.5f, player.position.x, 3);
        Game.Do("key a 10", "touch 100 100 10", "axis Horizontal -1 10");
        Assert.Equal(0.7f, player.position.x, 3);
        EndRunAt(123);
        Assert.Equal("ScoreScene", Game.Scene);
        Assert.Equal(12, PlayerPrefs.GetInt("score"));
        Assert.Equal("12", Game.Get<GUIText>("score").text);

        Game.Start("Scene1");
        player = Game.Get<Transform>("Player");
        // Holding a drives the player off the side. After that, d no longer moves it, and the run
        // ends within 120 waits.
        Game.Do("key a 30");
        float fellAt = player.position.x;
        Game.Do("key d 10");
        Assert.Equal(fellAt, player.position.x);
        Game.Do("wait 120");
        Assert.Equal("ScoreScene", Game.Scene);
    }

    [Fact]
    public void HighscoreTableShiftsAndTheScoreScreenSaysSo()
    {
        // Each row gives the score, the expected table and whether a new highscore is shown,
        // starting from 80, 60, 40. A score of 40 ties the third entry and changes nothing.
        int[][] cases =
        {
            new[] { 90, 90, 80, 60, 1 },
            new[] { 70, 80, 70, 60, 1 },
            new[] { 50, 80, 60, 50, 1 },
            new[] { 40, 80, 60, 40, 0 },
        };
        foreach (int[] c in cases)
        {
            Game.Start("Scene1");
            PlayerPrefs.SetInt("score1", 80);
            PlayerPrefs.SetInt("score2", 60);
            PlayerPrefs.SetInt("score3", 40);
            EndRunAt(c[0] * 10 + 5);
            Assert.Equal(new[] { c[1], c[2], c[3] }, new[] { PlayerPrefs.GetInt("score1"), PlayerPrefs.GetInt("score2"), PlayerPrefs.GetInt("score3") });
            Assert.Equal(c[4] == 1 ? "new highscore" : "try again", Game.Get<GUIText>("newHighscore").text);
            Assert.Equal(0, PlayerPrefs.GetInt("NewHighscore"));
        }
    }

    [Fact]
    public void HighscoresScreenListsTheScoresAndDClearsThem()
    {
        Game.Start("highscores");
        Assert.Equal("1: ---", Game.Get<GUIText>("score1").text);
        PlayerPrefs.SetInt("score1", 12);
        PlayerPrefs.SetInt("score2", 5);
        // Leaving the screen and coming back rereads the prefs. The unset third score shows as
        // ---.
        Game.Do("click 512 115", "click 512 460", "wait 1");
        Assert.Equal(new[] { "1: 12", "2: 5", "3: ---" }, new[] { Game.Get<GUIText>("score1").text, Game.Get<GUIText>("score2").text, Game.Get<GUIText>("score3").text });
        Game.Do("key d 1");
        Assert.Equal(0, PlayerPrefs.GetInt("score1"));
    }

    [Fact]
    public void SpeedStepsUpInItsDistanceWindows()
    {
        Game.Start("Scene1");
        PlayerScript player = Game.Get<PlayerScript>("Player");
        // The speed stays at 14 from z 120 to 170 and then rises in steps. Reloading the scene
        // resets it to 10.
        foreach ((float z, float speed) in new[] { (120f, 14f), (170f, 14f), (220f, 17f), (1410f, 36f), (1660f, 36.5f) })
        {
            player.transform.position = new Vector3(2.5f, 10, z);
            Game.Do("wait 2");
            Assert.Equal(speed, player.actualSpeed);
        }
        Application.LoadLevel("Scene1");
        Game.Do("wait 1");
        Assert.Equal(10, Game.Get<PlayerScript>("Player").actualSpeed);
    }

    [Fact]
    public void PlayDataIsWrittenDuringTheRun()
    {
        File.Delete("playData.txt");
        Game.Start("Scene1");
        Assert.StartsWith("Test", File.ReadAllText("playData.txt"));
    }
}
