/*
 * Runs touch controls and the on-screen HUD for a planet view. Each Update turns the last touch
 * into a world point, drags either a gravity-well marker (this object) or a probe (nearp) to it,
 * and looks for the closest "planet2" object near the probe. OnGUI draws the top and bottom bars,
 * the selected planet's stats, the mode buttons and yes/no dialogs, and writes choices back into
 * planetbehave and spawnscript components. The two methods share state through public fields: ms
 * is the touch mode, cselect and wselect step through pick-then-confirm flows, and showerror picks
 * a message that Update clears after 100 frames. Two-finger pinches move the camera up and down
 * within limits.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class distort : MonoBehaviour
{
    #region Fields

    public int largtime;

    public Transform self;

    public Transform cam;

    public Transform sun;

    /// <summary>
    /// World point under the stored touch, refreshed at the start of each Update from mousex,
    /// mousey and camdiff.
    /// </summary>
    public Vector3 wpos;

    /// <summary>
    /// Vertical gap from this object up to the camera, used as the depth for ScreenToWorldPoint; it
    /// is an int, so fractions are dropped.
    /// </summary>
    public int camdiff;

    public Texture yes;

    public Texture no;

    public int mousex;

    public int mousey;

    /// <summary>
    /// Finger spacing at the last zoom step; a two-finger touch moves the camera only when the new
    /// spacing differs from it.
    /// </summary>
    public int touchd;

    public Texture astroids;

    public int touchdis;

    public int sound = 1;

    public Vector2 touch1;

    public Transform spawn1;

    public Transform spawn2;

    public Transform spawn3;

    public Transform spawn4;

    public Vector2 touch2;

    /// <summary>
    /// Count of touch-began events in selector mode; reaching 2 inside the tmt window centres the
    /// camera on the touch.
    /// </summary>
    public int tmove;

    /// <summary>
    /// Message code read by OnGUI: 1 to 6 pick a text, and 0 shows the selected planet's stats
    /// instead.
    /// </summary>
    public int showerror;

    /// <summary>
    /// Frames the current message has been up; at 100 both it and showerror go back to 0.
    /// </summary>
    public int errortime;

    /// <summary>
    /// Frames since the first tap of a possible double tap; at 10, tmove and tmt reset.
    /// </summary>
    public int tmt;

    /// <summary>
    /// Touch mode: 0 drags this object as the gravity well, and 1 moves the nearp probe to pick
    /// planets and allows double-tap camera moves.
    /// </summary>
    public int ms;

    public Texture resourceb;

    public Texture warb;

    public Texture gravwell;

    public Texture gravwellover;

    public int pmenu;

    public int wmenu;

    /// <summary>
    /// War flow: 0 is idle, 1 waits for a planet to be picked, and 2 confirms the pick held in
    /// wplanet.
    /// </summary>
    public int wselect;

    /// <summary>
    /// Resource flow, with the same steps as wselect; the pick goes into cplanet.
    /// </summary>
    public int cselect;

    public Transform cplanet;

    public Transform wplanet;

    /// <summary>
    /// The player's planet; Update copies its planetbehave values into the sp fields each frame for
    /// OnGUI to show.
    /// </summary>
    public Transform selectedplanet;

    public int spsize;

    public int sppop;

    public int spres;

    /// <summary>
    /// Probe moved under the finger in selector mode; the nearest-planet search measures from it.
    /// </summary>
    public Transform nearp;

    public int spsl;

    public int spwar;

    public int spint;

    public string spwp = String.Empty;

    public string spcp = String.Empty;

    public string spname = String.Empty;

    public int spcol;

    /// <summary>
    /// Result of the last nearest-planet search; Update picks it once it is within 100 units of
    /// nearp.
    /// </summary>
    public Transform nearestct;

    public object gwb;

    public Vector3 pcord;

    public GUISkin cus;

    public int pdis;

    public Rect grect = new Rect(Screen.width, Screen.height / 4, 50, 50);

    public Rect rrect = new Rect(Screen.width, Screen.height / 4, 50, 50);

    public Rect wrect = new Rect(Screen.width, Screen.height / 2, 50, 50);

    public Texture guitop;

    public Texture guibot;

    public float updateInterval = 0.5f;

    private float accum;

    private int frames;

    private float timeleft;
    #endregion

    #region Methods

    public virtual void Start()
    {
        timeleft = updateInterval;
        self = transform;
        // Parks this object far off at x 1000, z 10000, the same spot Update returns it to
        // whenever no finger drags it.
        self.position = new Vector3(1000, self.position.y, 10000);
    }

    public virtual void nearestc()
    {
        // Stores the result so Update can test its distance on the next frame.
        nearestct = nearestcs();
    }

    /// <summary>
    /// Scans every object tagged "planet2" and returns the one with the smallest squared distance
    /// to nearp, or null when none is found. Squared lengths sort in the same order as real
    /// distances, without a square root. On a tie the first one found wins, since only a strictly
    /// smaller value replaces tMin.
    /// </summary>
    public virtual Transform nearestcs()
    {
        if (!RuntimeServices.EqualityOperator(wpos, null)) {
            float dist = Mathf.Infinity;
            GameObject[] taggeds = GameObject.FindGameObjectsWithTag("planet2");
            if (null != taggeds) {
                Transform tMin = null;
                GameObject[] items = taggeds;
                int i = 0;
                for (int len = items.Length; i < len; i++)
                {
                    GameObject item;
                    item = items[i];
                    {
                        Vector3 pos = item.transform.position;
                        float dis = (pos - nearp.position).sqrMagnitude;
                        {
                            if (dis < dist){
                                tMin = item.transform;
                                dist = dis;
                            }
                        }
                    }
                }
                return tMin;
            }
        }
        return null;
    }

    /// <summary>
    /// Unity calls this for each GUI event, so a button acts only in the event in which it is
    /// clicked. The sun must carry a suns component, whose years and sunhealth fill the top bar.
    /// </summary>
    public virtual void OnGUI()
    {
        suns sunscript = (suns) sun.GetComponent(typeof(suns));
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height / 8), guitop);
            GUI.DrawTexture(new Rect(0, Screen.height - Screen.height / 4, Screen.width, Screen.height / 4), guibot);
            GUI.Label(new Rect(Screen.width / 2.15f, 11, 100, 100), "Years: " + sunscript.years);
            GUI.Label(new Rect(Screen.width / 7.6f, 11, 200, 100), "Sun Energy: " + sunscript.sunhealth);
            GUI.skin = cus;
            // First of four bottom buttons, placed at x = 20 + k * Screen.width / 15 for k from 0
            // to 3; this one flips ms between 0 and 1.
            if (GUI.Button(new Rect(20, Screen.height - Screen.height / 9, Screen.width / 10, Screen.height / 10), gravwell))
            {
                if (ms == 0)
                {
                    ms = 1;
                }
                else 
                {
                    if (ms == 1)
                        ms = 0;
                }
            }
            // The mode name shows only while no resource or war pick is under way, because those
            // flows put their own prompt in the same spot.
            if (wselect == 0 && cselect == 0)
            {
                if (ms == 1)
                {
                    GUI.Label(new Rect(Screen.width / 1.47f, 11, 126, 126), ">>> Selector <<< ");
                }
                else 
                {
                    if (ms == 0)
                    {
                        GUI.Label(new Rect(Screen.width / 1.47f, 11, 196, 126), ">>> Gravity Well <<<");
                    }
                }
            }
            // Each showerror code has its own message; Update counts errortime and resets the code
            // to 0 after 100 frames.
            if (showerror == 1)
                GUI.Label(new Rect(Screen.width / 2.5f, Screen.height - (Screen.height / 4.2f), 200, 126), "You cannot select this planet! It is either too intelligent or not intelligent enough!");
            if (showerror == 2)
                GUI.Label(new Rect(Screen.width / 2.6f, Screen.height - (Screen.height / 5), 200, 126), "You cannot select this planet! You must select the main planet first!");
            if (showerror == 3)
                GUI.Label(new Rect(Screen.width / 2.6f, Screen.height - (Screen.height / 5), 200, 126), "Your planet must have an intellegence level of 5 or more to do that!");
            if (showerror == 4)
                GUI.Label(new Rect(Screen.width / 2.6f, Screen.height - (Screen.height / 5), 200, 126), "The planet you want to go at war with isn't intellegent enough!");
            if (showerror == 5)
                GUI.Label(new Rect(Screen.width / 2.6f, Screen.height - (Screen.height / 5), 200, 126), "You must select a valid planet first!");
            if (showerror == 6)
                GUI.Label(new Rect(Screen.width / 2.6f, Screen.height - (Screen.height / 5), 200, 126), "Astroids have been reset to 100!");
            // The stats panel stacks lines upward, 12 pixels apart, from a tenth of the screen
            // above the bottom edge, and it appears only while no message is shown.
            if (showerror == 0 && selectedplanet)
            {
                planetbehave script = (planetbehave) selectedplanet.GetComponent("planetbehave");
                GUI.Label(new Rect((Screen.width / 2.6f), (Screen.height - (Screen.height / 10)), 126, 126), "Name : ");
                // The field starts from spname, which Update copies from pname, and the typed text
                // goes straight back into pname, so an edit survives the next copy; input is
                // capped at 150 characters.
                string planetname = GUI.TextField(new Rect((Screen.width / 2.6f) + 50, (Screen.height - (Screen.height / 10)) - 2, 150, 18), spname, 150);
                script.pname = planetname;
                GUI.Label(new Rect((Screen.width / 2.6f), (Screen.height - (Screen.height / 10)) - 12, 126, 126), "Size : " + spsize);
                GUI.Label(new Rect((Screen.width / 2.6f), (Screen.height - (Screen.height / 10)) - 12 - 12, 256, 126), "Population : " + sppop);
                if (spsl == 1)
                    GUI.Label(new Rect((Screen.width / 2.6f), ((Screen.height - (Screen.height / 10)) - 12) - 12 - 12, 126, 126), "Supports life : Yes");
                else 
                    GUI.Label(new Rect((Screen.width / 2.6f), ((Screen.height - (Screen.height / 10)) - 12) - 12 - 12, 126, 126), "Supports life : No");
                GUI.Label(new Rect((Screen.width / 2.6f), (((Screen.height - (Screen.height / 10)) - 12) - 12) - 12 - 12, 126, 126), "Life intelligence :" + spint);
                GUI.Label(new Rect((Screen.width / 2.6f), ((((Screen.height - (Screen.height / 10)) - 12) - 12) - 12) - 12 - 12, 256, 126), "Resources :" + spres);
            }
            if (cselect == 1)
                GUI.Label(new Rect(Screen.width / 1.6f, 8, 150, 126), "Select a planet to collect resources from it");
            if (wselect == 1)
                GUI.Label(new Rect(Screen.width / 1.6f, 8, 150, 126), "Select a planet to go to war with it");
            // Confirm step of the resource flow, reached after Update has stored a picked planet
            // in cplanet.
            if (cselect == 2)
            {
                GUI.Label(new Rect(Screen.width / 1.6f, 8, 200, 126), "Are you sure you want to gather resources?");
                if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 - (Screen.height / 5), Screen.width / 2, Screen.height / 5), yes))
                {
                    if (selectedplanet && cplanet)
                    {
                        planetbehave selected = (planetbehave) selectedplanet.GetComponent("planetbehave");
                        planetbehave target = (planetbehave) cplanet.GetComponent("planetbehave");
                        // Only a planet with intel 4 or less can be gathered from, and it becomes
                        // the selected planet's colop. Either way cselect returns to 0, while a
                        // missing planet leaves the dialog open and shows message 2.
                        if (target.intel <= 4)
                        {
                            cselect = 0;
                            selected.colop = cplanet;
                        }
                        else 
                            showerror = 1;
                        cselect = 0;
                    }
                    else 
                        showerror = 2;
                }
                if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2, Screen.width / 2, Screen.height / 5), no))
                {
                    cselect = 0;
                }
            }
            // Confirm step of the war flow; here a rejected target leaves wselect at 2 until No is
            // pressed.
            if (wselect == 2)
            {
                GUI.Label(new Rect(Screen.width / 1.6f, 8, 200, 126), "Are you sure you want to go to war with this planet?");
                if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2 - (Screen.height / 5), Screen.width / 2, Screen.height / 5), yes))
                {
                    if (selectedplanet && wplanet)
                    {
                        planetbehave attacker = (planetbehave) selectedplanet.GetComponent("planetbehave");
                        planetbehave defender = (planetbehave) wplanet.GetComponent("planetbehave");
                        // War needs a defender with intel 5 or more. Each planet's pwar then
                        // points at the other, and enemy is set to 1 on the selected planet and 0
                        // on the target.
                        if (defender.intel >= 5)
                        {
                            attacker.pwar = wplanet;
                            defender.pwar = selectedplanet;
                            defender.enemy = 0;
                            attacker.enemy = 1;
                            wselect = 0;
                        }
                        else 
                            showerror = 4;
                    }
                    else 
                        showerror = 2;
                }
                if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2, Screen.width / 2, Screen.height / 5), no))
                {
                    wselect = 0;
                }
            }
            // Fetched before the buttons; the resource and war buttons read it only after checking
            // selectedplanet.
            planetbehave resourcescript = null;
            if (selectedplanet != null)
                resourcescript = (planetbehave) selectedplanet.GetComponent("planetbehave");
            // Sets maxplanets to 100 on the spawnscript of all four spawn points and shows message
            // 6.
            if (GUI.Button(new Rect(20 + Screen.width / 15 * 3, Screen.height - (Screen.height / 9), Screen.width / 10, Screen.height / 10), astroids))
            {
                spawnscript sp1 = (spawnscript) spawn1.GetComponent("spawnscript");
                spawnscript sp2 = (spawnscript) spawn2.GetComponent("spawnscript");
                spawnscript sp3 = (spawnscript) spawn3.GetComponent("spawnscript");
                spawnscript sp4 = (spawnscript) spawn4.GetComponent("spawnscript");
                sp1.maxplanets = 100;
                sp2.maxplanets = 100;
                sp3.maxplanets = 100;
                sp4.maxplanets = 100;
                showerror = 6;
            }
            // Starts the resource flow. It needs a selected planet (message 5 otherwise) with
            // intel 5 or more (message 3 otherwise), and it switches ms to 1 so the next touch
            // moves the probe to pick the target.
            if (GUI.Button(new Rect(20 + Screen.width / 15, Screen.height - (Screen.height / 9), Screen.width / 10, Screen.height / 10), resourceb))
            {
                if (selectedplanet != null)
                {
                    if (resourcescript.intel >= 5)
                    {
                        wselect = 0;
                        cselect = 1;
                        ms = 1;
                    }
                    else 
                        showerror = 3;
                }
                else 
                    showerror = 5;
            }
            // Starts the war flow with the same checks as the resource button, and clears cselect
            // so only one flow runs.
            if (GUI.Button(new Rect(20 + Screen.width / 15 + Screen.width / 15, Screen.height - (Screen.height / 9), Screen.width / 10, Screen.height / 10), warb))
            {
                if (selectedplanet != null)
                {
                    if (resourcescript.intel >= 5)
                    {
                        wselect = 1;
                        cselect = 0;
                        ms = 1;
                    }
                    else 
                        showerror = 3;
                }
                else 
                    showerror = 5;
            }
        }
    }

    public virtual void Update()
    {
        // Uses the mousex and mousey stored by the previous Update's touch loop, so the world
        // point trails the finger by one frame; camdiff is likewise the previous frame's value.
        wpos = cam.camera.ScreenToWorldPoint(new Vector3(mousex, mousey, camdiff));
        if (sound == 1)
        {
        }
        // Counts frames while any message is up; 100 frames clears it, about 1.7 seconds at 60
        // fps.
        if (showerror != 0)
            errortime++;
        if (errortime >= 100)
        {
            errortime = 0;
            showerror = 0;
        }
        // Turns the search result into a pick once nearp is within 100 units. With no flow running
        // it becomes the selected planet; in step 1 of a flow it becomes the target and moves that
        // flow to its confirm step.
        if (nearestct)
        {
            pdis = (int) Vector3.Distance(nearp.position, nearestct.position);
            if (pdis <= 100)
            {
                if ((cselect == 0 && wselect == 0))
                {
                    selectedplanet = nearestct;
                }
                else 
                {
                    if (cselect == 1)
                    {
                        cplanet = nearestct;
                        cselect = 2;
                    }
                    else 
                    {
                        if (wselect == 1)
                        {
                            wplanet = nearestct;
                            wselect = 2;
                        }
                    }
                }
            }
        }
        if (RuntimeServices.EqualityOperator(selectedplanet, typeof(MissingComponentException)))
            selectedplanet = null;
        // Copies the selected planet's values into the sp fields each frame, so OnGUI reads plain
        // fields.
        if (selectedplanet)
        {
            planetbehave script = (planetbehave) selectedplanet.GetComponent("planetbehave");
            spname = script.pname;
            Transform planetSun = script.sun;
            spsize = script.sizes;
            sppop = script.life;
            spcol = script.colonizeing;
            spsl = script.slife;
            spwar = script.atwar;
            spint = script.intel;
            spres = script.resources;
            // Draws a line from the selected planet to its own sun. script.sun must be set, or
            // planetSun.position fails.
            LineRenderer line = (LineRenderer) GetComponent(typeof(LineRenderer));
            line.SetPosition(0, selectedplanet.position);
            line.SetPosition(1, planetSun.position);
        }
        // With nothing selected, both ends of the line sit on the sun, so no line is visible.
        if (!selectedplanet)
        {
            LineRenderer line = (LineRenderer) GetComponent(typeof(LineRenderer));
            line.SetPosition(0, sun.position);
            line.SetPosition(1, sun.position);
        }
        // Recomputed after the camera may have moved this frame, and used by the next Update as
        // the ScreenToWorldPoint depth.
        camdiff = (int) (cam.camera.transform.position.y - transform.position.y);
        // Double-tap window: after a first tap, tmt counts frames and the tap count is dropped at
        // 10. For example, two taps 6 frames apart bring tmove to 2 in the second tap's Update,
        // and the camera moves.
        if (tmove >= 1)
        {
            tmt++;
            if (tmt >= 10)
            {
                tmove = 0;
                tmt = 0;
            }
        }
        int i = 0;
        Touch[] touches = Input.touches;
        // Each touch overwrites mousex and mousey, so with several fingers the last one listed
        // sets the point used next frame.
        for (int len = touches.Length; i < len; i++)
        {
            Touch n;
            n = touches[i];
            mousex = (int) n.position.x;
            mousey = (int) n.position.y;
            // Single-finger handling: mode 1 counts taps for the camera jump, mode 0 drags this
            // object, and lifting the finger parks both this object and nearp back at x 1000, z
            // 10000.
            if (Input.touchCount == 1)
            {
                if (n.phase == TouchPhase.Began && ms == 1)
                {
                    tmove++;
                    if (tmove >= 2)
                    {
                        // Only x and z follow the touch point, so the camera keeps its height.
                        Vector3 camPos = cam.position;
                        camPos.x = wpos.x;
                        cam.position = camPos;
                        camPos = cam.position;
                        camPos.z = wpos.z;
                        cam.position = camPos;
                        tmove = 0;
                        tmt = 0;
                    }
                }
                if (n.phase != TouchPhase.Ended)
                {
                    if (ms == 0)
                    {
                        {
                            Vector3 selfPos = self.position;
                            selfPos.x = wpos.x;
                            self.position = selfPos;
                            selfPos = self.position;
                            selfPos.z = wpos.z;
                            self.position = selfPos;
                        }
                    }
                }
                else 
                    self.position = new Vector3(1000, self.position.y, 10000);
                if (n.phase != TouchPhase.Ended)
                {
                    if (ms == 1)
                    {
                        {
                            // The probe takes the touch point's x and z at this object's height,
                            // and nearestct is cleared and searched again on every frame the
                            // finger stays down.
                            Vector3 nearPos = nearp.position;
                            nearPos.x = wpos.x;
                            nearp.position = nearPos;
                            nearPos = nearp.position;
                            nearPos.z = wpos.z;
                            nearp.position = nearPos;
                            nearPos = nearp.position;
                            nearPos.y = self.position.y;
                            nearp.position = nearPos;
                            nearestct = null;
                            nearestc();
                        }
                    }
                }
                else 
                    nearp.position = new Vector3(1000, self.position.y, 10000);
            }
            // Two fingers park the gravity well and zoom. Spreading lowers the camera's y by
            // touchdis / 15, in integer division, so 300 pixels gives 20 units; pinching raises it
            // by the same amount.
            if (Input.touchCount >= 2)
            {
                self.position = new Vector3(1000, self.position.y, 10000);
                touch1 = Input.GetTouch(0).position;
                touch2 = Input.GetTouch(1).position;
                touchdis = (int) Vector2.Distance(touch1, touch2);
                // The loop visits every touch, so with two fingers this runs twice per frame; the
                // second pass finds touchd equal to touchdis and does nothing, unless the first
                // pass took a limit branch.
                if (touchdis > touchd)
                {
                    // At y -250 or lower, a spread no longer lowers the camera; it lifts it by
                    // touchdis / 15 and leaves touchd unchanged.
                    if (!(cam.camera.transform.position.y < -250))
                    {
                        touchd = touchdis;
                        Vector3 zoomPos = cam.camera.transform.position;
                        zoomPos.y = cam.camera.transform.position.y - (touchdis / 15);
                        cam.camera.transform.position = zoomPos;
                    }
                    else 
                    {
                        if (!(cam.camera.transform.position.y > -250))
                        {
                            Vector3 zoomPos = cam.camera.transform.position;
                            zoomPos.y = cam.camera.transform.position.y + (touchdis / 15);
                            cam.camera.transform.position = zoomPos;
                        }
                    }
                }
                if (touchdis < touchd)
                {
                    // At y 2000 or higher, a pinch lowers the camera by touchdis / 10 instead,
                    // again without updating touchd.
                    if (!(cam.camera.transform.position.y > 2000))
                    {
                        touchd = touchdis;
                        Vector3 zoomPos = cam.camera.transform.position;
                        zoomPos.y = cam.camera.transform.position.y + (touchdis / 15);
                        cam.camera.transform.position = zoomPos;
                    }
                    else 
                    {
                        if (!(cam.camera.transform.position.y < 2000))
                        {
                            Vector3 zoomPos = cam.camera.transform.position;
                            zoomPos.y = cam.camera.transform.position.y - (touchdis / 10);
                            cam.camera.transform.position = zoomPos;
                        }
                    }
                }
            }
        }
    }

    public virtual void Main()
    {
    }
    #endregion
}
