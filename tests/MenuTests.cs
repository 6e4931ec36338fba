/*
 * Splash screens, main menu screens, the tutorial, new-system choices, credits, music and the
 * animated menu background. Each test loads a scene, drives it with taps, keys and frame counts,
 * and then checks the scene name, the screen dump, the objects dump or the files in the test's
 * data folder. From the taps used here, 400,270 is Start, 500,270 accepts the tutorial and 300,270
 * declines it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SplashGoesOnAfterATapPastFrame30OrAtFrame150()
    {
        Engine.Load("logo");
        Do("frames 20", "tap 400 240");
        Assert.Equal("logo", Engine.SceneName);
        Assert.Contains("texture logot at 0,0 800x480", Screen());
        // The tap at frame 20 is ignored, while one after 30 frames moves the splash on to logo2.
        Do("frames 10", "tap 400 240");
        Assert.Equal("logo2", Engine.SceneName);
        Do("frames 148");
        Assert.Equal("logo2", Engine.SceneName);
        Do("frames 1");
        // Untouched, logo2 stays through 148 frames and gives way to mainmenu on the next one.
        Assert.Equal("mainmenu", Engine.SceneName);
    }

    [Fact]
    public void MainMenuButtonsOpenTheirScreensAndEscapeQuits()
    {
        MainMenu();
        Do("tap 400 270", "frames 1");
        Assert.Contains("Would you like to do the tutorial?", Screen());
        MainMenu();
        Do("tap 400 350", "frames 1");
        Assert.Contains("\"Slot: 1\"", Screen());
        Do("tap 700 450", "frames 1");
        Assert.Contains("button load", Screen());
        // Escape on the main menu ends play: Do returns false and the engine records a quit
        // request.
        Assert.False(Do("key escape"));
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TutorialShowsFifteenSlidesThenIsNotAskedAgain()
    {
        MainMenu();
        Do("tap 400 270", "frames 1", "tap 500 270");
        Assert.Contains("texture slide1 at 0,0", Screen());
        // Escape during the slides goes back to the tutorial question, and accepting again
        // restarts the slides.
        Do("key escape", "frames 1");
        Assert.Contains("Would you like to do the tutorial?", Screen());
        Do("tap 500 270");
        for (int i = 2; i <= 15; i++)
        {
            Do("tap 400 240");
            Assert.Contains("texture slide" + i + " at 0,0", Screen());
        }
        // tutorialdone.txt is only written after the last slide is tapped past, not while slides
        // are showing.
        Assert.False(File.Exists(Path.Combine(Data, "save/tutorialdone.txt")));
        Do("tap 400 240", "frames 1");
        Assert.Contains("button start at 200,420", Screen());
        Assert.Equal("1", File.ReadAllLines(Path.Combine(Data, "save/tutorialdone.txt"))[0]);

        MainMenu();
        Do("tap 400 270", "frames 1");
        // Once the file says 1, Start skips the question and goes straight to the system setup
        // screen.
        Assert.DoesNotContain("tutorial", Screen());
        Assert.Contains("button start at 200,420", Screen());
    }

    [Fact]
    public void DecliningTheTutorialIsRemembered()
    {
        MainMenu();
        Do("tap 400 270", "frames 1", "tap 300 270");
        // Declining writes the same file at once and opens setup with the default sun type.
        Assert.True(File.Exists(Path.Combine(Data, "save/tutorialdone.txt")));
        Assert.Contains("\"Sun 1 type : Normal sun\"", Screen());
    }

    [Fact]
    public void NewSystemChoicesAreShownAndCarriedIntoTheGame()
    {
        MainMenu();
        Do("tap 400 270", "frames 1", "tap 300 270");
        Do("tap 270 90", "tap 690 105", "tap 465 150", "tap 540 290", "frames 1");
        string screen = Screen();
        Assert.Contains("\"Sun 1 type : White dwarf\"", screen);
        Assert.Contains("\"Binary : Yes\"", screen);
        Assert.Contains("\"Sun 2 type : Red giant\"", screen);
        Assert.Contains("texture arrowright at 527,330 44x40 faded", screen);
        // Removing \r and requiring \n right after 44x40 shows that the 527,270 arrow has no
        // "faded" mark, unlike the one at 527,330.
        Assert.Contains("texture arrowright at 527,270 44x40\n", screen.Replace("\r", ""));

        Do("tap 400 440");
        // Start writes savetemp/menus.txt, whose first seven lines must be exactly these values
        // and blank lines, in this order.
        Assert.Equal(new[] { "2", "", "1", "", "1", "", "1" },
            File.ReadAllText(Path.Combine(Data, "savetemp/menus.txt")).Split('\n').Take(7));
        Do("frames 1");
        Assert.Equal("System", Engine.SceneName);
        var sun = Find<suns>("sun");
        Assert.True(sun.sun14f.active && !sun.sun12f.active && !sun.sun13f.active);
        Assert.True(sun.sun23f.active && !sun.sun22f.active && !sun.sun24f.active);
        Assert.Contains("sun2 [sun]", Objects("sun"));
        // In the System scene the choices show as which sun objects are active, a second object
        // tagged sun, and the backgroundt2 texture.
        Assert.Equal("backgroundt2", sun.background.renderer.material.mainTexture.name);
    }

    [Fact]
    public void CreditsShowAndGoBack()
    {
        MainMenu();
        Do("tap 400 430", "frames 1");
        Assert.Contains("\"Programmer : Alex Doe\"", Screen());
        Do("tap 700 450", "frames 1");
        // Tapping back at 700,450 removes the credit lines and brings the team button back.
        Assert.DoesNotContain("Programmer", Screen());
        Assert.Contains("button team", Screen());
    }

    [Fact]
    public void MusicButtonStopsAndStartsTheCameraAudio()
    {
        MainMenu();
        // The camera audio's state appears in the Untagged objects dump as playing or stopped.
        Assert.Contains("audio playing", Objects("Untagged"));
        Do("tap 760 450", "frames 1");
        Assert.Contains("audio stopped", Objects("Untagged"));
        Assert.Contains("button musicon", Screen());
        Do("tap 760 450");
        Assert.Contains("audio playing", Objects("Untagged"));
    }

    [Fact]
    public void MenuBackgroundSwitchesStarsDriftsAndSpins()
    {
        MainMenu();
        var stars = Find<randomsun>("background");
        Transform cam = GameObject.Find("Main Camera").transform, planet = GameObject.Find("planet").transform;
        Vector3 camAt = cam.position;
        Quaternion spin = planet.rotation;
        Do("frames 60");
        Assert.True(cam.position.y > camAt.y && cam.position.z > camAt.z);
        // Over 60 frames the camera rises and moves forward, and the planet's z rotation changes.
        Assert.NotEqual(spin.z, planet.rotation.z);

        var seen = new System.Collections.Generic.HashSet<string>();
        for (int roll = 0; roll < 6; roll++)
        {
            // Putting changetimer at 1999 makes the next frame draw new values, so each of the six
            // rolls gives a fresh combination.
            stars.changetimer = 1999;
            Do("frames 1");
            bool second = stars.binary >= 5;
            Assert.Equal(second && stars.suntype >= 5, stars.sun1.active);
            Assert.Equal(second && stars.suntype < 5, stars.sun2.active);
            Assert.Equal(stars.selftype >= 6 && stars.selftype <= 10, stars.sun4.active);
            Assert.Equal(stars.selftype >= 11, stars.sun5.active);
            // Example: binary 7, suntype 3 and selftype 8 give sun2 and sun4 active, with sun1,
            // sun5 and sun3f1 off. sun3 is on in every roll.
            Assert.Equal(stars.selftype <= 5, stars.sun3f1.active);
            Assert.True(stars.sun3.active);
            seen.Add(stars.binary + "/" + stars.suntype + "/" + stars.selftype);
        }
        // With seed 7, at least two of the six rolls must differ.
        Assert.True(seen.Count > 1);
    }
}
