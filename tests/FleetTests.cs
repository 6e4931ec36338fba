/*
 * Two-planet fleet scenarios driven through the game's own taps. Pair clears the spawners and any
 * bodies, places two pinned planets 1500 apart with the given intelligence, then taps 50,450
 * before any selecting. A test then picks a home planet with Select, presses a menu button, picks
 * the other planet and confirms with a tap at 400,190. It then checks the links the planets hold
 * (colop, pwar), the ships found by name or tag a few frames later, and counts after long runs of
 * frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Inheriting Play gives each test a fresh engine, its own data folder and seed 7, so the frame
/// counts below give the same result on every run.
/// </summary>
public class FleetTests : Play
{
    // Selector mode with two pinned planets far apart, outside the zone where life grows.
    (planetbehave, planetbehave) Pair(int intelA, int intelB)
    {
        NewSystem();
        Quiet();
        planetbehave a = Planet(-750, 0, intelA), b = Planet(750, 0, intelB);
        Pin(a);
        Pin(b);
        // Select only picks a body after this tap and these 10 frames, so Pair must come before
        // any Select in a test.
        Do("tap 50 450", "frames 10");
        return (a, b);
    }

    [Fact]
    public void AResourceShipMinesTheTargetAndUnloadsAtHome()
    {
        // Home gets intelligence 5, the lowest that gathering accepts (see the message checked in
        // the last test), and the target gets 0.
        var (home, target) = Pair(5, 0);
        home.life = 100000;
        home.inteltime = int.MaxValue;
        target.life = 0;
        // Home starts at 0 and the target at 100, so the sums checked below can be traced back to
        // these two numbers.
        home.resources = 0;
        target.resources = 100;
        Select(home);
        Do("tap 115 450", "frames 10");
        Assert.Contains("\"Select a planet to collect resources from it\"", Screen());
        Select(target);
        Assert.Contains("\"Are you sure you want to gather resources?\"", Screen());
        Do("tap 400 190");
        // Confirming links home to its target through colop and leaves distort's selectedplanet on
        // home.
        Assert.Same(target.transform, home.colop);
        Assert.Same(home.transform, Find<distort>("distort").selectedplanet);

        Do("frames 2");
        // The ship only exists once a couple of frames have passed after confirming, and it is
        // found by its clone name.
        var ship = GameObject.Find("resourceship(Clone)").GetComponent<rfrigateb>();
        Assert.Same(home.transform, ship.home);
        Do("frames 250");
        Assert.True(ship.resources > 0);
        // Whatever the ship carries came from the target: a ship holding 20 leaves the target at
        // 80.
        Assert.Equal(100 - ship.resources, target.resources);
        Do("frames 1200");
        Assert.Equal(0, target.resources);
        // After 1200 more frames the target is empty, and home, which started at 0, holds at least
        // the 100 that was taken.
        Assert.True(home.resources >= 100);
    }

    [Fact]
    public void PlanetsAtWarSendShipsThatFightAndLaunchFighters()
    {
        var (a, b) = Pair(6, 6);
        Select(a);
        Do("tap 165 450", "frames 10");
        Assert.Contains("\"Select a planet to go to war with it\"", Screen());
        Select(b);
        Assert.Contains("\"Are you sure you want to go to war with this planet?\"", Screen());
        Do("tap 400 190");
        // War is mutual: each planet's pwar points at the other.
        Assert.Same(b.transform, a.pwar);
        Assert.Same(a.transform, b.pwar);
        Assert.Same(a.transform, Find<distort>("distort").selectedplanet);

        Do("frames 2");
        // Single throws unless exactly one ship has each tag. The enemy-tagged ship must show a's
        // name and the friendly one b's.
        var ships = new[] { "enemy", "friendly" }.Select(t => GameObject.FindGameObjectsWithTag(t).Single().GetComponent<wfrigate>()).ToArray();
        Assert.Equal(new[] { a.pname, b.pname }, ships.Select(s => s.shiptext.GetComponent<TextMesh>().text));
        int[] health = ships.Select(s => s.health).ToArray();
        bool launched = false;
        // A fighter seen in any of these 175 frames counts, so one that is already gone by the
        // last frame still passes.
        for (int i = 0; i < 175; i++)
        {
            Do("frames 1");
            launched |= Engine.SceneObjects.Any(g => g.GetComponent<fighterb>() != null);
        }
        Assert.True(launched);
        Assert.True(ships[0].health < health[0] && ships[1].health < health[1]);
        Do("frames 75");
        // After 250 frames in all, at least one of the two ships tests false, as a destroyed Unity
        // object does.
        Assert.Contains(ships, s => !s);
        Assert.Contains("fire(Clone)", Objects("Untagged"));
        // Every remaining textshit must still have its frigate, so no label outlives its ship.
        Assert.DoesNotContain(Engine.SceneObjects, g => g.GetComponent<textshit>() != null && !g.GetComponent<textshit>().frigate);
    }

    [Fact]
    public void WarShipsChaseAnEnemyJustOutOfRangeAndFlyOnOnceNoneIsLeft()
    {
        var (a, b) = Pair(6, 6);
        Select(a);
        Do("tap 165 450", "frames 10");
        Select(b);
        Do("tap 400 190", "frames 61");
        wfrigate mine = a.frigater2.GetComponent<wfrigate>(), theirs = b.frigater2.GetComponent<wfrigate>();
        // The ships start 100 apart. One frame later the enemy jumps to 225 away (525 − 300), and
        // three frames on they must be under 200 apart, so mine went after it.
        mine.transform.position = new Vector3(0, Scenes.Plane, 300);
        theirs.transform.position = new Vector3(0, Scenes.Plane, 400);
        Do("frames 1");
        theirs.transform.position = new Vector3(0, Scenes.Plane, 525);
        Do("frames 3");
        Assert.True(Vector3.Distance(mine.transform.position, theirs.transform.position) < 200);

        theirs.transform.position = a.transform.position + new Vector3(0, 0, 60);
        mine.transform.position = new Vector3(0, Scenes.Plane, -300);
        Do("frames 1");
        // With the enemy placed 60 from a's planet and mine 300 away on the other side, one frame
        // sets gethome to 1.
        Assert.Equal(1, mine.gethome);
        // The enemy near home goes and its planet sends no other: the ship flies on to its target.
        b.pwar = null;
        UnityEngine.Object.Destroy(theirs.gameObject);
        Do("frames 240");
        Assert.True(mine);
        Assert.True(b.life <= 0);
    }

    [Fact]
    public void ShipsAtTheTargetBombardItsPopulationAndIntelligence()
    {
        var (a, b) = Pair(6, 6);
        b.life = 1000000;
        // No taps here: setting pwar and enemy by hand starts the attack. The target's million
        // life still has to reach 0 within 250 frames.
        a.pwar = b.transform;
        a.enemy = 1;
        Do("frames 250");
        Assert.True(b.life <= 0);
        Assert.True(b.intel < 6);
    }

    [Fact]
    public void GatheringAndWarNeedTheRightIntelligence()
    {
        // The extra home at intelligence 6 is the one allowed to act. low, at 3, is refused
        // gathering outright, and clever, at 6, is refused as a gathering target.
        var (low, clever) = Pair(3, 6);
        planetbehave home = Planet(-400, 300, 6);
        Pin(home);
        Select(low);
        Do("tap 115 450", "frames 1");
        Assert.Contains("\"Your planet must have an intellegence level of 5 or more to do that!\"", Screen());

        Do("frames 100");
        Select(home);
        Do("tap 115 450", "frames 10");
        Select(clever);
        Do("tap 400 190", "frames 1");
        Assert.Contains("\"You cannot select this planet! It is either too intelligent or not intelligent enough!\"", Screen());
        // A refused target leaves colop unset.
        Assert.False(home.colop);

        Do("frames 100");
        Select(home);
        Do("tap 165 450", "frames 10");
        Select(low);
        Do("tap 400 190", "frames 1");
        string screen = Screen();
        Assert.Contains("\"The planet you want to go at war with isn't intellegent enough!\"", screen);
        // The refusal appears while the confirmation question is still on screen, and pwar stays
        // unset.
        Assert.Contains("Are you sure you want to go to war", screen);
        Assert.False(home.pwar);
    }
}
