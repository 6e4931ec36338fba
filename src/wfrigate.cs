/*
 * Drives one warship each frame. It tags the ship by side and copies its home planet's name and
 * colour onto the ship and its label. It fights the nearest opposing ship and the nearest
 * "planet"-tagged object, drains its target planet, restocks fighters near home and steers. The
 * nearest-ship and nearest-planet lookups run through InvokeRepeating, every one and every two
 * seconds, and Update reads their cached results. The ship moves only while all three movable
 * flags are 1, and the run flag switches it between attacking and heading home. It is destroyed
 * with a fire effect at zero health, when its home or target planet is gone, or on touching a
 * "planet" trigger.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class wfrigate : MonoBehaviour
{
    public int intel;
    public Transform tplanet;
    public Transform hplanet;
    public int health;
    public int fighters;
    public int movable1;
    public int movable2;
    public int movable3;
    public int enemy;
    public int healthtimer;
    public int pop;
    public Transform nearestfrigate;
    public Transform nearestastroid;
    public int move;
    public int currentfighters;
    public int firerate;
    public int gethome;
    public Transform self;
    public Color tcolor;
    public Transform shiptext;
    public Texture mat1;
    public Texture mat2;
    public Transform texture;
    public string hpname;
    public Transform fighter;
    public Transform fighter2;
    public Transform fire;
    public int fight;
    public int random;
    public object faitag;
    public int firetime;
    public int run;
    public wfrigate()
    {
        health = 100;
        hpname = String.Empty;
        fight = 1;
    }
    public virtual void Start()
    {
        // Range(50, 100) with ints yields 50 to 99; with intel 5 and a roll of 60, health becomes
        // 100 + 300 = 400.
        random = UnityEngine.Random.Range(50, 100);
        health += random * intel;
        // Once detached, the label keeps its own rotation, and Update copies only the ship's
        // position onto it each frame.
        shiptext.parent = null;
        // Update overwrites firerate with 5 every frame, so this value lasts only until the first
        // Update.
        firerate = intel;
        self = transform;
        movable1 = 1;
        movable2 = 1;
        movable3 = 1;
        // Update only reads nearestfrigate and nearestastroid, and both stay null until these
        // invoked methods first run.
        InvokeRepeating("nearestf", 0, 1);
        InvokeRepeating("nearesta", 0, 2);
    }
    public virtual void nearestf()
    {
        nearestfrigate = nearestfr();
    }
    public virtual void nearesta()
    {
        nearestastroid = nearestas();
    }
    public virtual Transform nearestfr()
    {
        float distance;
        distance = float.PositiveInfinity;
        // A ship searches the opposite side's tag, because Update tags ships with enemy 1 as
        // "enemy" and all others as "friendly".
        if (enemy == 0)
            faitag = GameObject.FindGameObjectsWithTag("enemy");
        else
            faitag = GameObject.FindGameObjectsWithTag("friendly");
        if (RuntimeServices.ToBool(faitag))
        {
            Transform tMin;
            tMin = null;
            GameObject candidate;
            IEnumerator enumerator;
            enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(faitag);
            while (enumerator.MoveNext())
            {
                object current = enumerator.Current;
                if (!(current is GameObject))
                    current = RuntimeServices.Coerce(current, typeof(GameObject));
                candidate = (GameObject)current;
                Vector3 diff;
                float curDistance;
                diff = candidate.transform.position;
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator, candidate);
                curDistance = (diff - self.position).sqrMagnitude;
                // Squared distance orders candidates the same way real distance does without a
                // square root; the strict comparison keeps the first of two equally near
                // candidates.
                if (!(curDistance >= distance))
                {
                    tMin = candidate.transform;
                    UnityScript.Lang.UnityRuntimeServices.Update(enumerator, candidate);
                    distance = curDistance;
                }
            }
            return tMin;
        }
        else
            return null;
    }
    public virtual Transform nearestas()
    {
        float distance;
        GameObject[] gos;
        Transform tMin;
        GameObject candidate;
        int index;
        distance = float.PositiveInfinity;
        gos = GameObject.FindGameObjectsWithTag("planet");
        if (gos != null)
        {
            // FindGameObjectsWithTag returns an empty array when nothing matches, and the loop
            // then leaves tMin null.
            tMin = null;
            index = 0;
            while (index < gos.Length)
            {
                candidate = gos[index];
                Vector3 diff;
                float curDistance;
                diff = candidate.transform.position;
                curDistance = (diff - self.position).sqrMagnitude;
                if (!(curDistance >= distance))
                {
                    tMin = candidate.transform;
                    distance = curDistance;
                }
                index++;
            }
            return tMin;
        }
        else
            return null;
    }
    public virtual void Update()
    {
        planetbehave homePlanet;
        wfrigate frigateScript;
        fighterb fighterScript;
        LineRenderer line;
        planetbehave targetPlanet;
        planetbehave asteroid;
        Quaternion rotation;
        Quaternion toEnemy;
        Quaternion toHome;
        // The tag is reapplied every frame, so changing enemy at run time moves the ship into the
        // other side's searches.
        if (enemy == 1)
            tag = "enemy";
        else
            tag = "friendly";
        shiptext.position = self.position;
        if (hplanet)
        {
            homePlanet = (planetbehave)hplanet.GetComponent("planetbehave");
            Color shipColor;
            Color textureColor;
            shiptext.GetComponent<TextMesh>().text = homePlanet.pname;
            // Destroy is deferred to the end of the frame, so the rest of Update still runs after
            // every Destroy call in this method.
            if (homePlanet.intel < 5)
                Destroy(gameObject);
            if (homePlanet.intel == 0)
                Destroy(gameObject);
            // The planet colour is applied with alpha forced to 1: intel 5 to 7 also sets mat1, 8
            // and above sets mat2, and lower intel changes no material.
            tcolor = homePlanet.pcolor;
            if (intel >= 5 && intel <= 7)
            {
                tcolor.a = 1;
                shiptext.renderer.material.color = tcolor;
                shipColor = shiptext.renderer.material.color;
                shipColor.a = 1;
                shiptext.renderer.material.color = shipColor;
                texture.renderer.material.color = tcolor;
                textureColor = texture.renderer.material.color;
                textureColor.a = 1;
                texture.renderer.material.color = textureColor;
                texture.renderer.material.mainTexture = mat1;
            }
            else
                if (intel >= 8)
                {
                    tcolor.a = 1;
                    shiptext.renderer.material.color = tcolor;
                    shipColor = shiptext.renderer.material.color;
                    shipColor.a = 1;
                    shiptext.renderer.material.color = shipColor;
                    texture.renderer.material.color = tcolor;
                    textureColor = texture.renderer.material.color;
                    textureColor.a = 1;
                    texture.renderer.material.color = textureColor;
                    texture.renderer.material.mainTexture = mat2;
                }
        }
        if (hplanet == null)
            Destroy(gameObject);
        if (hplanet != null)
        {
            homePlanet = (planetbehave)hplanet.GetComponent("planetbehave");
            // A home planet with no pwar clears tplanet, and the check below then spawns fire and
            // destroys the ship.
            if (homePlanet.pwar == null)
                tplanet = null;
        }
        // firetime counts frames, so with firerate 5 a shot lands every fifth frame; ship fire and
        // planet fire share firetime, so with both targets in range it advances by two per frame.
        firerate = 5;
        if (fighter2)
        {
            // The launched fighter receives these settings every frame, so later changes to intel,
            // colour or side reach it too.
            fighterScript = (fighterb)fighter2.GetComponent("fighterb");
            fighterScript.intel = intel;
            fighterScript.homeship = self;
            fighterScript.tcolor = tcolor;
            fighterScript.enemy = enemy;
        }
        if (nearestfrigate && hplanet)
        {
            float ndis;
                ndis = Vector3.Distance(nearestfrigate.position, hplanet.position);
            // gethome is 1 while the nearest opposing ship is within 100 of the home planet, and
            // steering then heads for that ship instead of the target planet.
            if (!(ndis > 100))
                gethome = 1;
            else
                gethome = 0;
            float dis;
            dis = Vector3.Distance(nearestfrigate.position, self.position);
            // Within 200 the ship engages. Between 200 and 250 move keeps its last value, and only
            // at 250 or more is it cleared.
            if (!(dis > 200))
            {
                move = 1;
                firetime++;
                if (firetime >= firerate)
                {
                    firetime = 0;
                    if (nearestfrigate.GetComponent("wfrigate"))
                    {
                        frigateScript = (wfrigate)nearestfrigate.GetComponent("wfrigate");
                        // With intel 6 a shot takes 120 from a frigate, while a fighterb loses 2 *
                        // intel, which is 12.
                        frigateScript.health -= 20 * intel;
                    }
                    else
                        if (nearestfrigate.GetComponent("fighterb"))
                        {
                            fighterScript = (fighterb)nearestfrigate.GetComponent("fighterb");
                            fighterScript.health -= 2 * intel;
                        }
                }
                // Only one launched fighter exists at a time: a launch sets fight to 0, and fight
                // returns to 1 only once fighter2 is gone; each launch uses up one of fighters.
                if (fight == 1)
                {
                    if (fighters >= 1)
                    {
                        fighter2 = (Transform)Instantiate(fighter, self.position, self.rotation);
                        fight--;
                        fighters--;
                        currentfighters++;
                    }
                }
                else
                    if (fight == 0 && !fighter2)
                        fight = 1;
            }
            else
                if (!(dis < 250))
                    move = 0;
            // movable1 is 0 within 200, which blocks all steering, so a chase with move at 1
            // happens only in the 200 to 250 band.
            if (!(dis > 200))
                movable1 = 0;
            else
                movable1 = 1;
        }
        else
        {
            // With no opponent (or no home) left, neither the chase toward home nor the fight goes on.
            gethome = 0;
            move = 0;
        }
        if (!tplanet)
        {
            Instantiate(fire, self.position, self.rotation);
            Destroy(gameObject);
        }
        line = (LineRenderer)GetComponent(typeof(LineRenderer));
        if (tplanet)
        {
            targetPlanet = (planetbehave)tplanet.GetComponent("planetbehave");
            float distance;
            distance = Vector3.Distance(tplanet.position, self.position);
            // Within 50 the ship stops and takes 100000 * intel from the planet's life each frame;
            // while life is at most 5000 and the planet's intel is at least 1, that intel drops by
            // one each frame.
            if (!(distance > 50))
            {
                movable3 = 0;
                targetPlanet.life -= 100000 * intel;
                if (targetPlanet.life <= 5000 && targetPlanet.intel >= 1)
                    targetPlanet.intel--;
                // The line is drawn from planet to ship during the drain; otherwise it collapses
                // to a zero-length segment at the ship.
                line.SetPosition(0, tplanet.position);
                line.SetPosition(1, self.position);
            }
            else
            {
                movable3 = 1;
                line.SetPosition(0, self.position);
                line.SetPosition(1, self.position);
            }
        }
        else
        {
            movable3 = 1;
            line.SetPosition(0, self.position);
            line.SetPosition(1, self.position);
        }
        if (nearestastroid)
        {
            float distance;
            distance = Vector3.Distance(nearestastroid.position, self.position);
            // Within 100 of the nearest "planet"-tagged object the ship stops and fires 20 * intel
            // at its health on the shared timer.
            if (!(distance > 100))
            {
                firetime++;
                if (firetime >= firerate)
                {
                    firetime = 0;
                    asteroid = (planetbehave)nearestastroid.GetComponent("planetbehave");
                    asteroid.health -= 20 * intel;
                }
                movable2 = 0;
            }
            else
                movable2 = 1;
        }
        if (hplanet)
        {
            float phomedis;
            phomedis = Vector3.Distance(hplanet.position, self.position);
            // Near home (within 40) and not running, fighters grows by one per frame; with intel 5
            // it reaches 10, and the check below sets run in that same frame.
            if (run == 0 && !(phomedis > 40))
                if (fighters <= 2 * intel)
                    fighters++;
            if (fighters >= 2 * intel)
                run = 1;
        }
        // run stays 1 until every fighter has been launched, and while it is 1 the ship steers
        // only toward home.
        if (run == 1)
            if (fighters <= 0)
                run = 0;
        if (health <= 0)
        {
            Instantiate(fire, self.position, self.rotation);
            Destroy(gameObject);
        }
        if (!hplanet)
        {
            Destroy(gameObject);
            Instantiate(fire, self.position, self.rotation);
        }
        if (hplanet)
        {
            homePlanet = (planetbehave)hplanet.GetComponent(typeof(planetbehave));
            transform.name = String.Empty + homePlanet.pname;
        }
        // The flags are cleared by being near an opposing ship (200), a "planet"-tagged object
        // (100) or the target planet (50), and any one of them holds the ship still.
        if (movable1 == 1 && movable2 == 1 && movable3 == 1)
            if (run == 0)
            {
                // The branches exclude each other through move and gethome: the target planet when
                // idle, the ship near home when gethome is 1, and otherwise the engaged ship when
                // move is 1.
                if (tplanet && move == 0 && gethome == 0)
                {
                    rotation = Quaternion.LookRotation(tplanet.position - self.position);
                    // A slerp factor of deltaTime * 50 is about 0.83 at 60 frames per second, so
                    // the heading almost snaps to the goal; the ship moves 500 units per second
                    // along its local forward axis.
                    self.rotation = Quaternion.Slerp(self.rotation, rotation, Time.deltaTime * 50);
                    self.Translate(Vector3.forward * 500 * Time.deltaTime);
                }
                else
                    if (gethome == 1)
                    {
                        toEnemy = Quaternion.LookRotation(nearestfrigate.position - self.position);
                        self.rotation = Quaternion.Slerp(self.rotation, toEnemy, Time.deltaTime * 50);
                        self.Translate(Vector3.forward * 500 * Time.deltaTime);
                    }
                if (move == 1 && gethome == 0)
                {
                    toEnemy = Quaternion.LookRotation(nearestfrigate.position - self.position);
                    self.rotation = Quaternion.Slerp(self.rotation, toEnemy, Time.deltaTime * 50);
                    self.Translate(Vector3.forward * 500 * Time.deltaTime);
                }
            }
            else
                if (hplanet)
                {
                    toHome = Quaternion.LookRotation(hplanet.position - self.position);
                    self.rotation = Quaternion.Slerp(self.rotation, toHome, Time.deltaTime * 50);
                    self.Translate(Vector3.forward * 500 * Time.deltaTime);
                }
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        // Contact with any "planet"-tagged collider destroys the ship and leaves a fire effect.
        if (other.gameObject.tag == "planet")
        {
            Destroy(gameObject);
            Instantiate(fire, self.position, self.rotation);
        }
    }
    public virtual void Main()
    {
    }
}
