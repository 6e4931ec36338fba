/*
 * Drives a whole solar-system scene through scripted input and frame steps, then checks the game
 * rules: sun ageing and supernova, asteroid spawners, absorption and shattering of bodies, life
 * and intelligence growth, orbits, and the HUD and camera controls. Each test starts from
 * NewSystem, often calls Quiet, builds bodies with Body or Planet and pins some of them with Pin.
 * It then issues commands through Do, such as "frames n", "tap x y", "hold", "lift", "pinch" and
 * "type", before asserting on component fields or on the text returned by Screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SystemTests : Play
{
    [Fact]
    public void SunAgesShowsItsEnergyAndGoesSupernova()
    {
        NewSystem();
        var sun = Find<suns>("sun");
        int years = sun.years;
        Do("frames 100");
        // A hundred frames must add ten years before any tap, one year per ten frames.
        Assert.Equal(years + 10, sun.years);
        string screen = Screen();
        Assert.Contains("label \"Years: " + sun.years + "\"", screen);
        Assert.Contains("label \"Sun Energy: " + sun.sunhealth + "\"", screen);

        // After this tap the same hundred frames must add fifty years, five times the earlier
        // rate.
        Do("tap 740 450");
        years = sun.years;
        Do("frames 100");
        Assert.Equal(years + 50, sun.years);

        // Energy of 1 must reach 0 within three frames, and at 0 the supa object is switched on.
        sun.sunhealth = 1;
        Do("frames 3");
        Assert.True(sun.supa.gameObject.active);
        Assert.Equal(0, sun.sunhealth);
        float scale = sun.transform.localScale.x;
        // Ten frames must grow the x scale by exactly 50, so 5 per frame.
        Do("frames 10");
        Assert.Equal(scale + 50, sun.transform.localScale.x);
    }

    [Fact]
    public void SpawnersSendWavesWhileTwentyOrFewerAsteroidsExist()
    {
        NewSystem();
        var spawner = Find<spawnscript>("spawn1");
        Do("frames 1");
        int budget = spawner.maxplanets;
        // One spawn interval must take maxammount plus one from the budget; the single frame
        // before it fixes the budget read as the starting point.
        Do("frames " + spawner.spawnrate);
        Assert.Equal(budget - (spawner.maxammount + 1), spawner.maxplanets);
        Assert.True(Bodies("planet").Length > 4);

        // Places 21 size-5 bodies in a row at x 2000, 2040 up to 2800, more than twenty, so a full
        // interval plus ten frames must leave the budget unchanged.
        for (int i = 0; i < 21; i++) Body(2000 + 40 * i, 2000, 5);
        budget = spawner.maxplanets;
        Do("frames " + (spawner.spawnrate + 10));
        Assert.Equal(budget, spawner.maxplanets);

        // This tap must reset all four spawners to 100 and post the confirmation text.
        Do("tap 220 450", "frames 1");
        Assert.All(Enumerable.Range(1, 4), i => Assert.Equal(100, Find<spawnscript>("spawn" + i).maxplanets));
        Assert.Contains("\"Astroids have been reset to 100!\"", Screen());
    }

    [Fact]
    public void ALargerBodyAbsorbsASmallerOneAndBecomesANamedPlanet()
    {
        NewSystem();
        Quiet();
        planetbehave small = Body(0, 300, 5), large = Body(0, 400, 10);
        Pin(small);
        Pin(large);
        large.transform.position = small.transform.position;
        // One collision short of ctp, so the single overlap brings the count to ctp and the body
        // becomes planet2 with its name label shown.
        large.collisions = large.ctp - 1;
        int resources = small.resources + large.resources;
        Do("frames 3");
        Assert.False(small);
        Assert.Equal(large.ctp, large.collisions);
        Assert.Equal(resources, large.resources);
        Assert.Equal("planet2", large.tag);
        Assert.True(large.textshits.gameObject.active);
        Assert.Equal(large.pname, large.textshits.GetComponent<TextMesh>().text);
        Assert.Contains("dirt(Clone)", Objects("Untagged"));

        // A small body is absorbed by one larger than 25, too.
        planetbehave rock = Body(0, -300, 10), giant = Body(0, -400, 30);
        Pin(rock);
        Pin(giant);
        giant.transform.position = rock.transform.position;
        Do("frames 3");
        Assert.False(rock);
        // A size-10 rock adds 10/6 under integer division, so the giant goes from 30 to 31.
        Assert.Equal(30 + 10 / 6, giant.sizes);
    }

    [Fact]
    public void LifeGrowsOnlyInTheZoneDrainsResourcesAndRaisesIntelligence()
    {
        NewSystem();
        Quiet();
        planetbehave inside = Body(450, 0, 10), outside = Body(-800, 0, 10);
        Pin(inside);
        Pin(outside);
        outside.life = 50;
        // With ptimer two short of ptime, the two frames fire one life step: the inside body gains
        // life, while the outside body loses one life per frame, 50 down to 48.
        inside.ptimer = inside.ptime - 2;
        Do("frames 2");
        Assert.Equal(1, inside.slife);
        Assert.Equal(1, inside.life);
        Assert.Equal(0, outside.slife);
        Assert.Equal(48, outside.life);

        // With life at 2000 and both timers one frame from firing, a single frame must spend one
        // resource and raise intel to 1.
        inside.life = 2000;
        inside.rtimer = inside.rtime - 1;
        inside.inteltimer = inside.inteltime - 1;
        int resources = inside.resources;
        Do("frames 1");
        Assert.Equal(resources - 1, inside.resources);
        Assert.Equal(1, inside.intel);
    }

    [Fact]
    public void CollidingPlanetsShatterAndBodiesHittingTheSunCostItEnergy()
    {
        NewSystem();
        Quiet();
        // Planets of one size that touch and part do not collide later, when one has grown.
        planetbehave p = Planet(-300, -300, 0), q = Planet(-300, -400, 0);
        p.sizes = q.sizes = 30;
        p.np = q.np = 0;
        Pin(p);
        Pin(q);
        // Ten units apart in z the equal planets overlap; the move to 200 separates them, and
        // growing q to 40 afterwards must not set off a collision.
        q.transform.position = p.transform.position + new Vector3(0, 0, 10);
        Do("frames 2");
        q.transform.position = p.transform.position + new Vector3(0, 0, 200);
        Do("frames 2");
        q.sizes = 40;
        Do("frames 3");
        Assert.True(p && q);

        planetbehave small = Planet(0, 300, 0), large = Planet(0, 400, 0), survivor = Planet(-750, 0, 0);
        small.sizes = 30;
        large.sizes = 40;
        small.np = 0;
        Pin(small);
        Pin(large);
        Do("frames 1");
        // Dropping the size-40 planet onto the size-30 one destroys both and their labels, while
        // the far survivor keeps its label; the range of 6 to 11 allows for the pieces left
        // behind.
        large.transform.position = small.transform.position;
        Do("frames 3");
        Assert.False(small);
        Assert.False(large);
        Assert.False(small.textshits);
        Assert.False(large.textshits);
        Assert.True(survivor.textshits);
        Assert.Equal(survivor.pname, survivor.textshits.GetComponent<TextMesh>().text);
        Assert.InRange(Bodies("planet").Length, 6, 11);

        var sun = Find<suns>("sun");
        planetbehave falling = Body(0, -300, 8);
        falling.transform.position = sun.transform.position;
        Do("frames 2");
        Assert.False(falling);
        // A size-8 body falling into the sun must cost 16 energy, twice its size here, leaving
        // 184.
        Assert.Equal(200 - 16, sun.sunhealth);
        Assert.Contains("fire(Clone)", Objects("Untagged"));
    }

    [Fact]
    public void BodiesOrbitTheNearestSunFollowTheWellAndDuplicateNamesGetDigits()
    {
        NewSystem();
        Quiet();
        var sun = Find<suns>("sun");
        planetbehave body = Body(400, 0, 10);
        // With msundis at 100, after 30 frames the body must orbit this sun with a heading whose x
        // is below -0.5.
        body.msundis = 100;
        Do("frames 30");
        Assert.Same(sun.transform, body.sun);
        Vector3 heading = body.transform.rotation * Vector3.forward;
        Assert.True(heading.x < -0.5f);

        // Setting binary must hand the body to sun2 within 130 frames.
        sun.binary = 1;
        Do("frames 130");
        Assert.Same(sun.sun2, body.sun);

        planetbehave pulled = Body(-400, 300, 10);
        // Holding 100 units below the body in z for 30 frames turns its heading toward -z; lift
        // releases the hold before the next check.
        Do("hold " + At(pulled.transform.position + new Vector3(0, 0, -100)), "frames 30");
        heading = pulled.transform.rotation * Vector3.forward;
        Assert.True(heading.z < -0.5f);
        Do("lift");

        planetbehave a = Planet(-450, 0, 0), b = Planet(-450, 200, 0);
        // After b takes a's name, one frame must make the names differ, the longer one starting
        // with the shorter.
        b.pname = a.pname;
        Do("frames 1");
        Assert.NotEqual(a.pname, b.pname);
        Assert.StartsWith(a.pname.Length < b.pname.Length ? a.pname : b.pname, a.pname.Length < b.pname.Length ? b.pname : a.pname);
    }

    [Fact]
    public void HudSwitchesWellAndSelectorAndShowsTheSelectedPlanet()
    {
        NewSystem();
        Quiet();
        var hud = Find<distort>("distort");
        Assert.Contains("\">>> Gravity Well <<<\"", Screen());
        // Holding at 600 240 brings the HUD to about x 470, z 0; lifting moves it to z 10000.
        Do("hold 600 240", "frames 2");
        Assert.InRange(hud.transform.position.x, 465, 475);
        Assert.InRange(hud.transform.position.z, -5, 5);
        Do("lift");
        Assert.Equal(10000, hud.transform.position.z);

        planetbehave p = Planet(-400, 0, 3);
        Pin(p);
        // Tapping 50 450 switches to Selector mode; the camera and rename tests use the same tap
        // and wait.
        Do("tap 50 450", "frames 10");
        Assert.Contains("\">>> Selector <<< \"", Screen());
        Select(p);
        Assert.Same(p.transform, hud.selectedplanet);
        string screen = Screen();
        Assert.Contains("textfield \"" + p.pname + "\"", screen);
        Assert.Contains("\"Size : 10\"", screen);
        Assert.Contains("\"Population : ", screen);
        Assert.Contains("\"Supports life : Yes\"", screen);
        Assert.Contains("\"Life intelligence :" + p.intel + "\"", screen);
        Assert.Contains("\"Resources :" + p.resources + "\"", screen);
        // The line must run from the selected planet to the sun.
        var line = hud.GetComponent<LineRenderer>();
        Assert.Equal(p.transform.position, line.GetPosition(0));
        Assert.Equal(GameObject.Find("sun").transform.position, line.GetPosition(1));
    }

    [Fact]
    public void DoubleTapMovesTheCameraAndPinchZooms()
    {
        NewSystem();
        Do("tap 50 450", "frames 10");
        Transform cam = GameObject.Find("Main Camera").transform;
        // Two taps at one point move the camera to about x 470, z 0, the same spot the held well
        // reached.
        Do("tap 600 240", "tap 600 240");
        Assert.InRange(cam.position.x, 465, 475);
        Assert.InRange(cam.position.z, -5, 5);
        Do("pinch 300 240 500 240");
        // Fingers 200 apart lower the camera by 200/15, which is 13 in integer division, giving
        // 487; the next pinch with fingers 100 apart raises it by 100/15, which is 6, to 493.
        Assert.Equal(500 - 200 / 15, cam.position.y);
        Do("pinch 350 240 450 240");
        Assert.Equal(500 - 200 / 15 + 100 / 15, cam.position.y);
    }

    [Fact]
    public void ErrorMessagesShowForAHundredFrames()
    {
        NewSystem();
        // Tapping 115 450 with nothing selected shows the error; it must still be on screen after
        // 99 frames and gone after the 100th.
        Do("tap 115 450", "frames 99");
        Assert.Contains("\"You must select a valid planet first!\"", Screen());
        Do("frames 1");
        Assert.DoesNotContain("You must select", Screen());
    }

    [Fact]
    public void TypingIntoTheNameFieldRenamesTheSelectedPlanet()
    {
        NewSystem();
        Quiet();
        planetbehave p = Planet(-400, 0, 0);
        Pin(p);
        Do("tap 50 450", "frames 10");
        Select(p);
        // Tapping 430 439 hits the name field, and the typed text must reach pname after one
        // frame.
        Do("tap 430 439", "type Terra", "frames 1");
        Assert.Equal("Terra", p.pname);
        Assert.Contains("textfield \"Terra\"", Screen());
    }
}
