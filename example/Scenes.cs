// The engine's part: the four scenes, built in code from the objects that the scripts look up or are
// handed. Textures are blank placeholders named after the field they fill; templates stay outside
// the scene and only their copies take part.
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builders that Engine runs when a scene loads. Everything they create joins the scene except what
/// goes through Engine.Template.
/// </summary>
public static class Scenes
{
    // Every body sits on this plane.
    public const float Plane = -476.0171f;

    public static void Register()
    {
        // logo and logo2 build the same scene and differ only in the number handed to
        // tapskip.logo.
        Engine.RegisterScene("logo", () => Logo(1));
        Engine.RegisterScene("logo2", () => Logo(0));
        Engine.RegisterScene("mainmenu", MainMenu);
        Engine.RegisterScene("System", StarSystem);
    }

    static void Logo(int next)
    {
        var go = new GameObject("logo");
        // Textures runs on a fresh component, so it fills every public Texture field.
        Textures(go.AddComponent<logo>());
        go.AddComponent<tapskip>().logo = next;
    }

    static void MainMenu()
    {
        // The identity rotation faces +z, so the background at z 100 and the planet at z 50 are in
        // front of this camera.
        Transform cam = Camera(new Vector3(0, 0, -10), Quaternion.identity);
        cam.gameObject.AddComponent<movecam>();
        var script = new GameObject("mainmenu").AddComponent<mainmenuscript>();
        Textures(script);
        script.cus = new GUISkin();
        script.cam = cam;
        var background = new GameObject("background");
        background.transform.position = new Vector3(0, 0, 100);
        // Parts gives each empty public Transform field of randomsun its own child object under
        // the background.
        Parts(background.AddComponent<randomsun>());
        var planet = new GameObject("planet");
        planet.transform.position = new Vector3(0, 0, 50);
        planet.AddComponent<Renderer>();
        planet.AddComponent<planetrotate>().speed = 0.2f;
    }

    static void StarSystem()
    {
        // Euler(90, 0, 0) turns the camera to face straight down. From y 500 to the plane at y
        // -476.0171, the bodies lie 976.0171 units deep.
        Transform cam = Camera(new Vector3(0, 500, 0), Quaternion.Euler(90, 0, 0));

        var sun = Body("sun", "sun", new Vector3(0, Plane, 0));
        sun.localScale = new Vector3(50, 50, 50);
        // The collider keeps its default radius of 0.5, so with scale 50 its trigger sphere has
        // radius 25.
        sun.gameObject.AddComponent<Collider>();
        var suns = sun.gameObject.AddComponent<suns>();
        // Parts must run before the next lines, which reach into supa and sun2 as the children it
        // created.
        Parts(suns);
        Textures(suns);
        suns.supa.active = false;
        // sun2 becomes a second body tagged sun, 300 units along x on the same plane as the first.
        suns.sun2.tag = "sun";
        suns.sun2.position = new Vector3(300, Plane, 0);

        var well = Body("distort", "Untagged", new Vector3(0, Plane, 0));
        var hud = well.gameObject.AddComponent<distort>();
        well.gameObject.AddComponent<LineRenderer>();
        Textures(hud);
        hud.cus = new GUISkin();
        hud.cam = cam;
        hud.sun = sun;
        // The selector starts far out on the plane, at x 1000 and z 10000.
        hud.nearp = Body("selector", "Untagged", new Vector3(1000, Plane, 10000));

        // fire and dirt are templates kept outside the scene. Only their copies ever take part.
        Transform fire = Engine.Template(new GameObject("fire").transform);
        Transform dirt = Engine.Template(new GameObject("dirt").transform);
        Transform resourceShip = ResourceShip();
        // The fighter template is built first because the warship template holds a reference to
        // it.
        Transform warShip = WarShip(Fighter(fire), fire);
        // Each call builds a new rock template that shares the camera, well, sun, ships, fire and
        // dirt, and differs only in loadscript.
        System.Func<int, Transform> rock = loadscript => Rock(cam, well, sun, resourceShip, warShip, fire, dirt, loadscript);
        // asteroid and second get loadscript 0, while planets and asteroids get loadscript 1.
        Transform asteroid = rock(0), second = rock(0), planets = rock(1), asteroids = rock(1);
        asteroid.GetComponent<planetbehave>().planett = second;
        // asteroid points to second, and the other three rocks point to asteroid.
        foreach (Transform t in new[] { second, planets, asteroids }) t.GetComponent<planetbehave>().planett = asteroid;
        // Of the two loadscript 1 rocks, only asteroids receives preset rolled values.
        Rolled(asteroids.GetComponent<planetbehave>());

        var spawners = new Transform[4];
        // Each offset sits 500 units from the sun along +x, -x, +z or -z. Since the sun's y is
        // Plane, spawn1 lands at (500, Plane, 0).
        var at = new[] { new Vector3(500, 0, 0), new Vector3(-500, 0, 0), new Vector3(0, 0, 500), new Vector3(0, 0, -500) };
        for (int i = 0; i < 4; i++)
        {
            spawners[i] = Body("spawn" + (i + 1), "Untagged", sun.position + at[i]);
            var s = spawners[i].gameObject.AddComponent<spawnscript>();
            // All four spawners copy the asteroid rock template.
            s.rock = asteroid;
            s.sun = sun;
            s.minsize = 5;
            s.maxsize = 15;
            s.maxammount = 2;
            s.spawnrate = 300;
        }
        // The HUD and the saving component are handed the same four spawner transforms.
        hud.spawn1 = spawners[0]; hud.spawn2 = spawners[1]; hud.spawn3 = spawners[2]; hud.spawn4 = spawners[3];

        var holder = new GameObject("menu");
        var game = holder.AddComponent<menu>();
        Textures(game);
        game.cus = new GUISkin();
        game.sun = sun;
        game.cam = cam;
        // menu and saving sit on one object, so they share its lifetime.
        var saves = holder.AddComponent<saving>();
        saves.ast = asteroids;
        saves.asttt = planets;
        saves.sun = sun;
        saves.spawn1 = spawners[0]; saves.spawn2 = spawners[1]; saves.spawn3 = spawners[2]; saves.spawn4 = spawners[3];
    }

    static Transform Camera(Vector3 position, Quaternion rotation)
    {
        var cam = new GameObject("Main Camera");
        cam.transform.position = position;
        cam.transform.rotation = rotation;
        cam.AddComponent<Camera>();
        // The camera's sound plays from the moment it is built, so the objects command shows it as
        // "audio playing".
        cam.AddComponent<AudioSource>().Play();
        return cam.transform;
    }

    static Transform Body(string name, string tag, Vector3 position)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = position;
        return go.transform;
    }

    static Transform Child(Transform parent, string name)
    {
        var go = new GameObject(name);
        go.AddComponent<Renderer>();
        // Position is copied before parenting so the child starts exactly where its parent is.
        go.transform.position = parent.position;
        go.transform.parent = parent;
        return go.transform;
    }

    // A name label that removes itself once the object it follows is gone.
    static Transform Label(Transform parent)
    {
        Transform label = Child(parent, "label");
        label.gameObject.AddComponent<TextMesh>();
        // The label keeps its parent as frigate, the object it follows.
        label.gameObject.AddComponent<textshit>().frigate = parent;
        return label;
    }

    // Fills each empty Texture field with a blank texture named after the field.
    static void Textures(Component c)
    {
        // GetFields returns only public fields, and the type must be exactly Texture. Fields that
        // already hold a value keep it, so only null fields get a placeholder.
        foreach (FieldInfo f in c.GetType().GetFields())
            if (f.FieldType == typeof(Texture) && f.GetValue(c) == null) f.SetValue(c, new Texture { name = f.Name });
    }

    // Fills each empty Transform field with a child object (with a renderer) named after the field.
    static void Parts(Component c)
    {
        // Each new child gets a renderer and sits under c's own transform.
        foreach (FieldInfo f in c.GetType().GetFields())
            if (f.FieldType == typeof(Transform) && f.GetValue(c) == null) f.SetValue(c, Child(c.transform, f.Name));
    }

    static Transform Fighter(Transform fire)
    {
        var go = new GameObject("fighter");
        go.AddComponent<LineRenderer>();
        // The fighter's radius is 5 and the warship's is 10, each multiplied by its largest scale
        // axis.
        go.AddComponent<Collider>().radius = 5;
        var f = go.AddComponent<fighterb>();
        Textures(f);
        f.texture = Child(go.transform, "hull");
        f.fire = fire;
        // Template also takes the hull child out of the scene along with the fighter.
        return Engine.Template(go.transform);
    }

    static Transform WarShip(Transform fighter, Transform fire)
    {
        var go = new GameObject("warship");
        go.AddComponent<LineRenderer>();
        go.AddComponent<Collider>().radius = 10;
        var w = go.AddComponent<wfrigate>();
        Textures(w);
        w.shiptext = Label(go.transform);
        w.texture = Child(go.transform, "hull");
        w.fighter = fighter;
        w.fire = fire;
        return Engine.Template(go.transform);
    }

    static Transform ResourceShip()
    {
        var go = new GameObject("resourceship");
        var r = go.AddComponent<rfrigateb>();
        Textures(r);
        r.shiptext = Label(go.transform);
        r.texture = Child(go.transform, "hull");
        return Engine.Template(go.transform);
    }

    static Transform Rock(Transform cam, Transform well, Transform sun, Transform resourceShip, Transform warShip,
        Transform fire, Transform dirt, int loadscript)
    {
        // Each rock starts at the sun's position, tagged planet.
        Transform t = Body("rock", "planet", sun.position);
        t.gameObject.AddComponent<Collider>();
        t.gameObject.AddComponent<LineRenderer>();
        var p = t.gameObject.AddComponent<planetbehave>();
        Textures(p);
        // Six colors pair with six names. Rolled picks entry 0 of each.
        p.colors = new[] { new Color(1, 0.5f, 0, 1), new Color(0.2f, 0.6f, 1, 1), new Color(0.4f, 1, 0.4f, 1), new Color(1, 0.2f, 0.2f, 1), new Color(0.8f, 0.4f, 1, 1), new Color(1, 1, 0.6f, 1) };
        p.names = new[] { "Terra", "Vega", "Orion", "Kepler", "Nova", "Zeta" };
        p.planet = Child(t, "planet");
        p.ast1 = Child(t, "ast1");
        p.ast2 = Child(t, "ast2");
        p.ast3 = Child(t, "ast3");
        p.textshits = Label(t);
        p.coloplr = Child(t, "resourceline");
        p.coloplr.gameObject.AddComponent<LineRenderer>();
        p.warplr = Child(t, "warline");
        p.warplr.gameObject.AddComponent<LineRenderer>();
        p.frigate1 = resourceShip;
        p.frigate2 = warShip;
        p.fire = fire;
        p.dirt = dirt;
        p.cam = cam;
        p.distort = well;
        p.sun = sun;
        // sun and realsun get the same transform.
        p.realsun = sun;
        p.mtransform = t;
        p.minsize = 5;
        p.maxsize = 15;
        p.loadscript = loadscript;
        return Engine.Template(t);
    }

    // What Start would have rolled for a body it does not roll for (loadscript = 1).
    static void Rolled(planetbehave p)
    {
        p.pcolor = p.colors[0];
        // Adding an int to a string joins them, so this gives "Terra500".
        p.pname = p.names[0] + 500;
        p.astt = 1;
        p.tex = 1;
        p.ptime = 150;
        p.rtime = 200;
        p.inteltime = 750;
        p.resources = 5500;
        p.msundis = 510;
        p.sizes = 10;
        p.motime = 275;
        p.ctp = 8;
    }
}
