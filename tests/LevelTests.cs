/*
 * Drives the Scene1 level through Game's helpers and checks how the level generator, the pickups
 * and the music behave as distance grows. Most tests bench the player and then feed distances with
 * Game.Travel, so objects react to distance alone. The pickup test keeps the player active so that
 * a pickup can be taken. Game.Start clears PlayerPrefs and seeds Random with 7, so every run draws
 * the same level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void PlatformsWallsAndPickupsLeftBehindMoveAheadWithWallsInTheLanes()
    {
        Game.Start("Scene1");
        Game.Bench();
        float shown = 0;
        for (float d = 0; d < 2000; d += 2)
        {
            Game.Travel(d);
            foreach (GameObject o in new[] { "platform", "wall", "pickup" }.SelectMany(Game.All))
            {
                // No object may trail the travelled distance by 25 or more. At d = 100, every
                // object needs a local z above 75.
                Assert.True(o.transform.localPosition.z + 15 > d - 10, o.name + " left behind");
            }
            foreach (Transform wall in Game.All("wall").Select(o => o.transform))
            {
                // Both edges of each wall must lie within x 0 to 5, with a thousandth of slack for
                // float error.
                Assert.InRange(wall.position.x - wall.localScale.x / 2, -0.001f, 5);
                Assert.InRange(wall.position.x + wall.localScale.x / 2, 0, 5.001f);
            }
            // Adds a tenth of the active pickups at each of the 1000 steps. A mean of 3 active
            // gives 300 / 1000 = 0.3, which is inside 0.2 to 0.47.
            shown += Game.All("pickup").Count(o => o.activeSelf) / 10f;
        }
        Assert.InRange(shown / 1000, 0.2f, 0.47f);
    }

    [Fact]
    public void WallSpacingFollowsTheTotalOfTenLoggedDistances()
    {
        Game.Start("Scene1");
        Transform player = Game.Bench();
        RandomLevelGenerator level = Game.Get<RandomLevelGenerator>("RandomLevelGenerator");
        Transform wall = Game.Get<Transform>("wall");
        // Sets the player 2.5 right of the first wall's right edge, at the wall's z. One frame
        // later, exactly one value, 3, must be logged.
        player.position = new Vector3(wall.position.x + wall.localScale.x / 2 + 2.5f, 1.5f, wall.position.z);
        Game.Do("wait 1");
        Assert.Equal(new List<int> { 3 }, level.wallDistanceValues);
        player.position = new Vector3(2.5f, 1.5f, -1000);
        float d = 0;
        // With only that value logged, the spacing stays in 25 to 29 over the first 200 units.
        while (d < 200)
        {
            Game.Travel(d += 2);
            Assert.InRange(level.zDistanceBetweenWalls, 25, 29);
        }
        foreach ((int total, float min, float max) in new[] { (10, 17f, 21f), (20, 11f, 16f), (28, 5f, 10f), (35, 0f, 0f) })
        {
            float before = level.zDistanceBetweenWalls;
            level.wallDistanceValues.Clear();
            // Splits the total into ten near-equal values. For 28, 28 / 10 = 2 and 28 % 10 = 8,
            // which gives eight 3s and two 2s.
            level.wallDistanceValues.AddRange(Enumerable.Range(0, 10).Select(i => total / 10 + (i < total % 10 ? 1 : 0)));
            while (level.wallDistanceValues.Count > 0)
            {
                Game.Travel(d += 2);
            }
            // The case with max 0 collapses the range to the spacing before it, so a total of 35
            // must leave the spacing unchanged.
            Assert.InRange(level.zDistanceBetweenWalls, max > 0 ? min : before, max > 0 ? max : before);
        }
        // All eleven 1s must be used up within 100 units and must give the same 17 to 21 spacing
        // as a total of 10.
        level.wallDistanceValues.AddRange(Enumerable.Repeat(1, 11));
        for (float end = d + 100; d < end;)
        {
            Game.Travel(d += 2);
        }
        Assert.Empty(level.wallDistanceValues);
        Assert.InRange(level.zDistanceBetweenWalls, 17, 21);
    }

    [Fact]
    public void PickupIsTakenBrightensThePlayerAndPlaysACutSound()
    {
        Game.Start("Scene1");
        Transform player = Game.Get<Transform>("Player");
        Light light = Game.Get<Light>("Player");
        GameObject pickup = Game.All("pickup").First(o => o.activeSelf);
        Light pulse = pickup.GetComponent<Light>();
        float pulseBefore = pulse.intensity;
        float lightBefore = light.intensity;
        // After 60 waits, the pickup's light reads one minus its start value, and the player's
        // light is 0.05 dimmer.
        Game.Do("wait 60");
        Assert.Equal(1 - pulseBefore, pulse.intensity, 2);
        Assert.Equal(lightBefore - 0.05f, light.intensity, 3);

        pickup.transform.position = player.position + new Vector3(0, 0, 0.85f);
        Game.Do("wait 1");
        Assert.False(pickup.activeSelf);
        // Taking the pickup hides it and leaves the player's light 0.35 above its starting value.
        Assert.Equal(lightBefore + 0.35f, light.intensity, 2);
        AudioSource sound = Game.Get<RandomMusicGenerator>("Music").source3;
        Assert.True(sound.isPlaying);
        Game.Do("wait " + ((int)(sound.clip.length * 6) + 2));
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void MusicOverlapsPlaysEveryClipAndStaysMuted()
    {
        Game.Start("Scene1");
        Game.Bench();
        RandomMusicGenerator music = Game.Get<RandomMusicGenerator>("Music");
        AudioSource one = music.source1, two = music.source2;
        Game.Do("wait " + ((int)(one.clip.length * 42) - 2));
        Assert.False(two.isPlaying);
        Game.Do("wait 3");
        Assert.True(two.isPlaying && two.time < 0.1f);
        // Two clicks on the music button leave the music running, because the second source still
        // plays afterwards.
        Game.Do("click 970 710", "click 970 710");
        Game.Do("wait " + (int)(one.clip.length * 42 + 2));
        Assert.True(two.isPlaying);
        var played = new HashSet<AudioClip>();
        for (int i = 0; i < 3600; i++)
        {
            Game.Do("wait 1");
            played.UnionWith(new[] { one, two }.Where(s => s.isPlaying).Select(s => s.clip));
        }
        Assert.Equal(music.sounds.Length, played.Count);

        Game.Do("click 970 710", "wait 1");
        Assert.False(one.isPlaying || two.isPlaying);
        // LoadLevel skips Game.Start's PlayerPrefs reset, so the mute from the single click must
        // survive the reload.
        Application.LoadLevel("Scene1");
        Game.Do("wait 1");
        Assert.False(Game.Get<RandomMusicGenerator>("Music").source1.isPlaying);
        Assert.Equal("muted", Game.Get<GUITexture>("musicButton").texture.name);
    }
}
