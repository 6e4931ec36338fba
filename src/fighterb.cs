/*
 * Drives one fighter in a space battle: every two seconds it finds the closest object on the
 * opposing tag, and each frame it fights that target, chases it, or flies home to its frigate and
 * docks. Its side comes from enemy, which also sets its own tag so opponents can find it, and
 * intel sets its texture, fire rate and damage. It damages fighterb and wfrigate components by
 * lowering their health. It is destroyed when its own health reaches 0, when it has no home ship,
 * or when it touches a "planet"-tagged trigger.
 */
using System;
using Boo.Lang.Runtime;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class fighterb : MonoBehaviour
{
    #region Fields

    public int intel;

    /// <summary>
    /// Side flag: 1 tags this fighter "enemy" and makes it hunt "friendly" objects, and 0 does the
    /// reverse.
    /// </summary>
    public int enemy;

    public Transform tship;

    public int health = 200;

    public Transform homeship;

    public Transform fire;

    /// <summary>
    /// 1 while the fighter may chase; it is 0 for frames in which the target is within the firing
    /// range of 50.
    /// </summary>
    public int movable1 = 1;

    public Transform texture;

    /// <summary>
    /// Frames since the last shot; a shot fires when this reaches 200 - intel * 10.
    /// </summary>
    public int firetime;

    public Color tcolor;

    public Texture Tex1;

    public Texture Tex2;

    public Texture Tex3;

    public Transform self;

    public object faitag;
    #endregion

    #region Methods

    public virtual void Start()
    {
        self = transform;
        // Starts the target search at once and repeats it every 2 seconds rather than every frame.
        InvokeRepeating("nearestf", 0, 2);
    }

    public virtual void nearestf()
    {
        tship = nearestfr();
    }

    /// <summary>
    /// Returns the nearest object on the opposing tag by squared distance, or null if none is
    /// found.
    /// </summary>
    public virtual Transform nearestfr()
    {
        float dist = Mathf.Infinity;
        if (enemy == 0)
            faitag = GameObject.FindGameObjectsWithTag("enemy");
        else 
            faitag = GameObject.FindGameObjectsWithTag("friendly");
        if (RuntimeServices.ToBool(faitag))
        {
            Transform tMin = null;
            IEnumerator iterator = UnityRuntimeServices.GetEnumerator(faitag);
            while (iterator.MoveNext())
            {
                object current = iterator.Current;
                GameObject item;
                if (!(current is GameObject))
                    current = RuntimeServices.Coerce(current, typeof(GameObject));
                item = (GameObject) current;
                {
                    Vector3 pos = item.transform.position;
                    UnityRuntimeServices.Update(iterator, item);
                    float dis = (pos - self.position).sqrMagnitude;
                    {
                        if (dis < dist){
                            tMin = item.transform;
                            UnityRuntimeServices.Update(iterator, item);
                            dist = dis;
                        }
                    }
                }
            }
            return tMin;
        }
        return null;
    }

    public virtual void Update()
    {
        // The tag is rewritten each frame, so a change to enemy reaches the other side's next
        // search.
        if (enemy == 1)
            self.tag = "enemy";
        else 
            self.tag = "friendly";
        // Intel tiers pick the texture: 5 to 6 use Tex1, 7 to 8 use Tex2, and 9 and up use Tex3;
        // below 5, texture and color are left alone. The material color comes from tcolor with
        // alpha forced to 1.
        if (intel >= 5 && intel <= 6)
        {
            texture.renderer.material.mainTexture = Tex1;
            texture.renderer.material.color = tcolor;
            tcolor.a = 1;
            Color col = texture.renderer.material.color;
            col.a = 1;
            texture.renderer.material.color = col;
        }
        else 
        {
            if (intel >= 7 && intel <= 8)
            {
                texture.renderer.material.mainTexture = Tex2;
                texture.renderer.material.color = tcolor;
                tcolor.a = 1;
                Color col = texture.renderer.material.color;
                col.a = 1;
                texture.renderer.material.color = col;
            }
            else 
            {
                if (intel >= 9)
                {
                    texture.renderer.material.mainTexture = Tex3;
                    texture.renderer.material.color = tcolor;
                    tcolor.a = 1;
                    Color col = texture.renderer.material.color;
                    col.a = 1;
                    texture.renderer.material.color = col;
                }
            }
        }
        LineRenderer lasers = (LineRenderer) GetComponent(typeof(LineRenderer));
        // Destroy takes effect only at the end of the frame, so Update returns here: a dead
        // fighter neither docks, fires nor explodes twice.
        if (health <= 0)
        {
            Instantiate(fire, self.position, self.rotation);
            Destroy(gameObject);
            return;
        }
        if (homeship)
        {
            if (tship)
            {
                float dis = Vector3.Distance(tship.position, self.position);
                // Within 50 units it turns to face the target and stops; Slerp by Time.deltaTime *
                // 50 (0.83 at 60 fps) reaches the aim within a frame or two.
                if (dis <= 50)
                {
                    Quaternion aim = Quaternion.LookRotation(tship.position - self.position);
                    self.rotation = Quaternion.Slerp(self.rotation, aim, Time.deltaTime * 50);
                    movable1 = 0;
                    firetime++;
                    // Fire rate and damage grow with intel. At intel 5 a shot comes every 150
                    // frames and takes 10 health from a fighter (20 shots for one at 200) or 100
                    // from a frigate. At intel 9 a shot comes every 110 frames and takes 18 or
                    // 180.
                    if (firetime >= 200 - intel * 10)
                    {
                        firetime = 0;
                        lasers.SetPosition(0, self.position);
                        lasers.SetPosition(1, tship.position);
                        if (tship.GetComponent("fighterb"))
                        {
                            fighterb targetFighter = (fighterb) tship.GetComponent("fighterb");
                            targetFighter.health = targetFighter.health - (2 * intel);
                        }
                        else 
                        {
                            if (tship.GetComponent("wfrigate"))
                            {
                                wfrigate targetFrigate = (wfrigate) tship.GetComponent("wfrigate");
                                targetFrigate.health = targetFrigate.health - (20 * intel);
                            }
                        }
                    }
                    else 
                    {
                        // Between shots the laser's two ends meet at the fighter, so each beam
                        // shows for a single frame.
                        lasers.SetPosition(0, self.position);
                        lasers.SetPosition(1, self.position);
                    }
                }
                else 
                {
                    movable1 = 1;
                    lasers.SetPosition(0, self.position);
                    lasers.SetPosition(1, self.position);
                }
                if (movable1 == 1)
                {
                    // Between 50 and 500 units it chases at 500 units per second; a farther target
                    // is left alone and the fighter holds still.
                    if (dis <= 500)
                    {
                        Quaternion chase = Quaternion.LookRotation(tship.position - self.position);
                        self.rotation = Quaternion.Slerp(self.rotation, chase, Time.deltaTime * 50);
                        self.Translate(Vector3.forward * 500 * Time.deltaTime);
                    }
                }
            }
            else 
            {
                movable1 = 1;
                lasers.SetPosition(0, self.position);
                lasers.SetPosition(1, self.position);
                // With no target it flies home at the same speed. Within 40 units it docks, moving
                // one fighter from the frigate's currentfighters back to its fighters count, and
                // it is removed.
                Quaternion toHome = Quaternion.LookRotation(homeship.position - self.position);
                self.rotation = Quaternion.Slerp(self.rotation, toHome, Time.deltaTime * 50);
                self.Translate(Vector3.forward * 500 * Time.deltaTime);
                float homeDis = Vector3.Distance(self.position, homeship.position);
                if (homeDis <= 40)
                {
                    wfrigate frigate = (wfrigate) homeship.GetComponent("wfrigate");
                    frigate.currentfighters = frigate.currentfighters - 1;
                    frigate.fighters = frigate.fighters + 1;
                    Destroy(gameObject);
                }
            }
        }
        else 
        {
            // A fighter whose home ship is gone is destroyed and leaves a fire effect.
            Destroy(gameObject);
            Instantiate(fire, self.position, self.rotation);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Touching any "planet"-tagged trigger destroys the fighter and spawns the fire effect
        // where it was.
        if (other.gameObject.tag == "planet")
        {
            Destroy(gameObject);
            Instantiate(fire, self.position, self.rotation);
        }
    }

    public virtual void Main()
    {
    }
    #endregion
}
