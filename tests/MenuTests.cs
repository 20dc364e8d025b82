/*
 * Tests of scene 0. The splash is still showing at frame 241 and is gone by frame 261, leaving the
 * main menu. Play shows the controls and then loads the game between 390 and 410 frames later.
 * Exit does nothing until the main menu shows.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashGoesToTheMenuAndPlayShowsTheControlsThenLoadsTheGame()
    {
        Play.Load(0);
        GUI_Logic gui = Scenes.Menu;
        Play.Frames(240);
        Assert.True(gui.Splash.activeSelf);
        Play.Frames(20);
        Assert.False(gui.Splash.activeSelf);
        Assert.True(gui.MainMenu.activeSelf);

        Program.Click("Play");
        Assert.False(gui.MainMenu.activeSelf);
        Assert.True(gui.Control.activeSelf);
        Play.Frames(390);
        // At this point the menu scene still exists and no player has been built yet.
        Assert.True(gui && !Scenes.Player);
        Play.Frames(20);
        Assert.False(gui);
        Assert.True(Scenes.Player);
    }

    [Fact]
    public void ExitOnTheMainMenuQuits()
    {
        Play.Load(0);
        Program.Click("Exit");
        // The first click comes while the splash hides the menu, so the game does not quit.
        Assert.False(Engine.quit);
        Play.Frames(260);
        Program.Click("Exit");
        Assert.True(Engine.quit);
    }
}
