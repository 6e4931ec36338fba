/*
 * In-game menu bar, saving, loading and screenshots, each checked by tapping buttons and then
 * reading the screen dump or the files written into the test's own data folder. SaveFile maps a
 * name to Data/save/name.txt, and SlotTwo lists the seven files that make up save slot 2.
 * SlotTwoShows finds the "Slot: 2" title in the screen dump and returns the line drawn under it,
 * which says whether the slot is full.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameMenuTests : Play
{
    /// <summary>
    /// Order matters: the test on partial slots writes every file except the first, then adds that
    /// first file last.
    /// </summary>
    static readonly string[] SlotTwo = { "astroids2", "planets2", "spawn12", "spawn22", "spawn32", "spawn42", "sun2" };

    string SaveFile(string name) { return Path.Combine(Data, "save", name + ".txt"); }

    // The line drawn under slot 2's title: whether that slot is full or empty.
    string SlotTwoShows()
    {
        string[] screen = Screen().Split('\n');
        // If no line holds the title, FindIndex gives -1, and the first line of the screen is
        // returned instead.
        return screen[System.Array.FindIndex(screen, l => l.Contains("\"Slot: 2\"")) + 1];
    }

    [Fact]
    public void PlanetColourSavedAsTextReadsBackToTheSameColour()
    {
        NewSystem();
        Quiet();
        planetbehave p = Planet(450, 0, 0);
        p.pcolor = new Color(1, 0.5f, 0.25f, 1);
        var saves = Find<saving>("menu");
        saves.savepaths();
        saves.save();
        // The test relies on the tenth line (index 9) of planets.txt being this planet's colour,
        // written with three decimals, as Color.ToString does.
        string colour = File.ReadAllText(SaveFile("planets")).Split('\n')[9];
        Assert.Equal("RGBA(1.000, 0.500, 0.250, 1.000)", colour);
        // 0.5 and 0.25 print exactly as 0.500 and 0.250, so parsing them back gives the same
        // floats, and the default struct equality on Color matches.
        Assert.Equal(p.pcolor, saves.ParseColor(colour));
    }

    [Fact]
    public void MusicButtonInGameStopsAndStartsTheCameraAudio()
    {
        NewSystem();
        var audio = Find<AudioSource>("Main Camera");
        // A tap on 620,450 stops the camera's audio by the next frame. Tapping again restarts it
        // at once, with no frame needed.
        Do("tap 620 450", "frames 1");
        Assert.False(audio.isPlaying);
        Assert.Contains("button musicon", Screen());
        Do("tap 620 450");
        Assert.True(audio.isPlaying);
    }

    [Fact]
    public void GameMenuPausesFastForwardsAndQuits()
    {
        NewSystem();
        var sun = Find<suns>("sun");
        Do("frames 1");
        Assert.Equal(1 / 60f, Time.deltaTime, 5);
        Do("tap 740 450", "frames 1");
        // Fast forward doubles the frame step from 1/60 to 2/60, so 60 frames move Time.time on by
        // 2 seconds (60 × 2/60).
        Assert.Equal(2 / 60f, Time.deltaTime, 5);
        float time = Time.time;
        Do("frames 60");
        Assert.Equal(time + 2, Time.time, 3);

        Do("tap 560 450", "frames 1");
        Assert.Contains("texture backgroundt", Screen());
        int years = sun.years;
        time = Time.time;
        Do("frames 30");
        Assert.Equal(years, sun.years);
        // While the menu is open, neither the sun's years nor Time.time move for 30 frames.
        // Tapping 400,190 resumes at the same fast-forward step.
        Assert.Equal(time, Time.time);
        Do("tap 400 190", "frames 10");
        Assert.True(sun.years > years);
        Assert.Equal(2 / 60f, Time.deltaTime, 5);

        planetbehave body = Bodies("planet").First();
        body.addspeed = 50;
        Do("tap 740 450", "frames 1");
        // Turning fast forward off brings an addspeed of 50 back into −2..2, and the step back to
        // 1/60.
        Assert.InRange(body.addspeed, -2, 2);
        Assert.Equal(1 / 60f, Time.deltaTime, 5);

        Do("tap 560 450", "tap 400 330");
        Assert.Contains("button yes", Screen());
        Do("tap 400 190");
        Assert.Equal("mainmenu", Engine.SceneName);
        // Quitting through the menu's 400,330 button and then yes loads mainmenu with timeScale
        // back at 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SavingWritesTheChosenSlotsSevenFiles()
    {
        NewSystem();
        Do("tap 560 450", "tap 400 260", "frames 1");
        // A fresh data folder has no saves, so all three slots read empty.
        Assert.Equal(3, Screen().Split('\n').Count(l => l.Contains("This slot is empty!")));
        Do("tap 390 230", "tap 400 190", "frames 1");
        Assert.All(SlotTwo, f => Assert.True(File.Exists(SaveFile(f)), f));
        Assert.False(File.Exists(SaveFile("sun")));
        // Files carry the slot's number: sun2 is written and plain sun is not, and sun2's first
        // line is sunhealth as text.
        Assert.Equal(Find<suns>("sun").sunhealth + "", File.ReadAllLines(SaveFile("sun2"))[0]);

        Do("tap 400 260", "frames 1");
        Assert.Contains("A file exists in this slot!", SlotTwoShows());
    }

    [Fact]
    public void LoadingAFullSlotRebuildsTheSavedSystem()
    {
        NewSystem();
        Quiet();
        planetbehave a = Planet(-450, 0, 6), b = Planet(450, 0, 6);
        planetbehave rock = Body(0, -450, 7);
        a.pname = "Alpha";
        b.pname = "Beta";
        a.pcolor = new Color(0.2f, 0.6f, 1, 1);
        a.resources = 4321;
        a.pwar = b.transform;
        b.pwar = a.transform;
        Do("frames 1");
        var sun = Find<suns>("sun");
        sun.sunhealth = 150;
        Find<spawnscript>("spawn3").maxplanets = 42;
        var saves = Find<saving>("menu");
        saves.saveslot = 1;
        // With saveslot 1 and savingtimer at 1000, the next frame writes this system into what the
        // load screen shows as slot 2.
        saves.savingtimer = 1000;
        Do("frames 1");
        // The rock's name is read now, because the object is gone once the main menu loads.
        string rockName = rock.name;

        MainMenu();
        Do("tap 400 350", "frames 1");
        Assert.Contains("A file exists in this slot!", SlotTwoShows());
        Do("tap 390 230", "frames 3");
        Assert.Equal("System", Engine.SceneName);

        planetbehave alpha = Bodies("planet2").Single(p => p.pname == "Alpha");
        Assert.Equal(new Color(0.2f, 0.6f, 1, 1), alpha.pcolor);
        Assert.Equal(6, alpha.intel);
        // Loaded resources may have dropped by up to 500 from the saved 4321 by the time of the
        // check.
        Assert.InRange(alpha.resources, 3821, 4321);
        // The war link comes back as a reference to the loaded Beta planet.
        Assert.Equal("Beta", alpha.pwar.GetComponent<planetbehave>().pname);
        Assert.Contains(Bodies("planet"), p => p.name == rockName);
        Assert.True(Find<suns>("sun").sunhealth <= 150);
        Assert.Equal(42, Find<spawnscript>("spawn3").maxplanets);
    }

    [Fact]
    public void ASlotCountsAsFullOnlyWithAllSevenFiles()
    {
        Directory.CreateDirectory(Path.Combine(Data, "save"));
        // Six of the seven files, every one but astroids2, exist and are empty.
        foreach (string f in SlotTwo.Skip(1)) File.WriteAllText(SaveFile(f), "");
        MainMenu();
        Do("tap 400 350", "frames 1");
        Assert.Contains("This slot is empty!", SlotTwoShows());
        Do("tap 390 230", "frames 2");
        // Choosing an incomplete slot stays on the main menu.
        Assert.Equal("mainmenu", Engine.SceneName);

        File.WriteAllText(SaveFile(SlotTwo[0]), "");
        Do("frames 1");
        // One frame after the seventh file appears, the open screen already shows the slot full,
        // without reopening it.
        Assert.Contains("A file exists in this slot!", SlotTwoShows());
    }

    [Fact]
    public void ScreenshotsTakeTheNextFreeNumber()
    {
        NewSystem();
        Do("tap 685 450", "frames 1");
        byte[] jpeg = File.ReadAllBytes(Path.Combine(Data, "screenshot-0.jpg"));
        var image = new BitMiracle.LibJpeg.JpegImage(new MemoryStream(jpeg));
        Assert.Equal(800, image.Width);
        // The first screenshot is screenshot-0.jpg, a real 800×480 JPEG that LibJpeg can decode.
        Assert.Equal(480, image.Height);
        File.WriteAllBytes(Path.Combine(Data, "screenshot-1.jpg"), new byte[0]);
        Do("frames 2", "tap 685 450", "frames 1");
        // An existing screenshot-1 file, even an empty one, is skipped, so the next shot becomes
        // number 2.
        Assert.True(File.Exists(Path.Combine(Data, "screenshot-2.jpg")));
    }
}
