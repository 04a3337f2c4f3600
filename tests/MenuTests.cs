/*
 * Checks the menu scenes by feeding clicks, keys, gaze and button lines through Game.Do and then
 * reading the loaded scene or the shown textures. Each test starts its scene through Game.Start,
 * which clears stored prefs first.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    static bool Shown(string button)
    {
        // Hidden buttons sit at a screen y of zero or below, so a positive y counts as shown.
        return Game.Get<GUITexture>(button).GetScreenRect().y > 0;
    }

    [Fact]
    public void StartMenuButtonsChangeSceneAndTheQuitBoxAsks()
    {
        Game.Start("StartScene");
        Game.Do("click 512 460", "wait 1");
        Assert.Equal("highscores", Game.Scene);
        Game.Do("click 512 115", "wait 1", "click 512 345", "wait 1");
        Assert.Equal("controls", Game.Scene);
        Game.Do("click 512 115", "wait 1", "click 512 230");
        Assert.True(Shown("yesButton") && Shown("noButton"));
        // While the quit box is open, the click at 512 576 must not start the run, and 660 115
        // closes the box.
        Game.Do("click 512 576", "click 660 115");
        Assert.Equal("StartScene", Game.Scene);
        Assert.False(Shown("yesButton") || Shown("noButton"));
        Game.Do("click 512 576");
        Assert.Contains("box loading (0, 0, 1024, 768)", GUI.drawn);
        Game.Do("wait 1");
        Assert.Equal("Scene1", Game.Scene);

        Game.Start("StartScene");
        Game.Do("click 512 230", "click 360 115");
        Assert.True(Application.quit);
    }

    [Fact]
    public void GuiMenuStartsTheRun()
    {
        Game.Start("MenuScene");
        Game.Do("click 600 468", "wait 1");
        Assert.Equal("Scene1", Game.Scene);
    }

    [Fact]
    public void LookPanelFollowsTheGazeAndStartsTheRun()
    {
        Game.Start("LookScene");
        Material panel = Game.Get<Renderer>("panel").material;
        Game.Do("look 0.5 0.5");
        Assert.Equal("pressToBegin", panel.mainTexture.name);
        // Looking away and pressing space shows lookHere and keeps the scene. Looking at -1 1 and
        // pressing space starts the run.
        Game.Do("look 5 5", "key space 1", "wait 1");
        Assert.Equal("lookHere", panel.mainTexture.name);
        Assert.Equal("LookScene", Game.Scene);
        Game.Do("look -1 1", "key space 1", "wait 1");
        Assert.Equal("Scene1", Game.Scene);

        Game.Start("LookScene");
        Game.Do("button Start", "wait 1");
        Assert.Equal("Scene1", Game.Scene);
    }
}
