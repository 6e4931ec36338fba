// The engine's part at play time: turns typed commands into frames and touches, and prints what the
// game shows. Coordinates are screen pixels from the top-left corner.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class Player
{
    /// <summary>
    /// Fingers that are down, in the order they went down. Move, Lift and Set take an index into
    /// this list, and a finger stays here until a frame has seen it as Ended.
    /// </summary>
    readonly List<Touch> fingers = new List<Touch>();
    readonly TextWriter output;

    public Player(TextWriter output) { this.output = output; }

    // Registers the scenes and loads the first one.
    public static void Begin()
    {
        Scenes.Register();
        Engine.Load("logo");
    }

    // Runs one command; false once the game has ended.
    public bool Run(string line)
    {
        // Runs of spaces are dropped, so a blank line runs no frame and returns true without
        // checking for a quit.
        string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return true;
        switch (a[0])
        {
            case "frames":
                // "frames 3" runs up to three frames and stops early once a frame has asked to
                // quit.
                for (int i = int.Parse(a[1]); i > 0 && !Engine.QuitRequested; i--) Frame();
                break;
            case "tap":
                Down(Point(a, 1));
                Frame();
                // The last finger in the list is the one just put down, so a tap lifts only its
                // own finger. The press and the release fall in two separate frames, which a
                // button needs before it reports a click.
                Lift(fingers.Count - 1);
                Frame();
                break;
            case "hold":
                Down(Point(a, 1));
                Frame();
                break;
            case "move":
                // A move with no finger down puts one down with Began instead, so a drag can start
                // with "move".
                if (fingers.Count == 0) Down(Point(a, 1));
                else Move(0, Point(a, 1));
                Frame();
                break;
            case "pinch":
                // With fewer than two fingers, any single finger is dropped and two go down at
                // a[1],a[2] and a[3],a[4]. Later pinches move the same two fingers.
                if (fingers.Count < 2)
                {
                    fingers.Clear();
                    Down(Point(a, 1));
                    Down(Point(a, 3));
                }
                else
                {
                    Move(0, Point(a, 1));
                    Move(1, Point(a, 3));
                }
                Frame();
                break;
            case "lift":
                // Fingers are only marked Ended here. Frame removes them after the engine has seen
                // the release.
                for (int i = 0; i < fingers.Count; i++) Lift(i);
                Frame();
                break;
            case "key":
                Frame(a.Length > 1 && a[1] == "escape");
                break;
            case "type":
                // The text is cut from the raw line so inner spaces survive: "type my name" gives
                // "my name". The 5 is "type" plus one space.
                Frame(false, line.Substring(line.IndexOf("type", StringComparison.Ordinal) + 5));
                break;
            case "screen":
                output.WriteLine("scene " + Engine.SceneName + ", frame " + Engine.FrameCount);
                foreach (string d in Engine.Drawn) output.WriteLine("  " + d);
                break;
            case "objects":
                Objects(a.Length > 1 ? a[1] : null);
                break;
            case "quit":
                return false;
            default:
                output.WriteLine("unknown command: " + a[0]);
                break;
        }
        return !Engine.QuitRequested;
    }

    /// <summary>
    /// After the engine reads the touches, ended fingers are removed and the rest become
    /// Stationary. Without this, a Began or Moved phase would repeat in every later frame.
    /// </summary>
    void Frame(bool escape = false, string typed = null)
    {
        Engine.Frame(fingers.ToArray(), escape, typed);
        fingers.RemoveAll(t => t.phase == TouchPhase.Ended);
        for (int i = 0; i < fingers.Count; i++) Set(i, TouchPhase.Stationary, fingers[i].position);
    }

    static Vector2 Point(string[] a, int at)
    {
        // Commands count y down from the top, but touches count up from the bottom. With a height
        // of 480, "tap 100 80" gives (100, 400).
        return new Vector2(float.Parse(a[at]), Screen.height - float.Parse(a[at + 1]));
    }

    void Down(Vector2 p)
    {
        // The id is the list length at the moment the finger goes down.
        fingers.Add(new Touch { fingerId = fingers.Count, phase = TouchPhase.Began, position = p });
    }
    void Move(int i, Vector2 p) { Set(i, TouchPhase.Moved, p); }
    void Lift(int i) { Set(i, TouchPhase.Ended, fingers[i].position); }
    void Set(int i, TouchPhase phase, Vector2 p)
    {
        // Touch is a struct, so the element is copied, changed and stored back.
        Touch t = fingers[i];
        t.phase = phase;
        t.position = p;
        fingers[i] = t;
    }

    void Objects(string tag)
    {
        GameObject[] scene = Engine.SceneObjects.ToArray();
        // Screen positions use the first camera found among the active scene objects.
        Camera cam = scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        foreach (GameObject g in scene)
        {
            if (tag != null && g.tag != tag) continue;
            Transform t = g.transform;
            string line = g.name + " [" + g.tag + "] at " + t.position + " scale " + t.localScale;
            if (cam != null)
            {
                Vector3 s = cam.WorldToScreenPoint(t.position);
                // s.z > 0 means the point is in front of the camera. y is flipped back so the
                // output matches command coordinates.
                line += s.z > 0 ? string.Format(" screen {0:0},{1:0}", s.x, Screen.height - s.y) : " screen -";
            }
            var audio = g.GetComponent<AudioSource>();
            if (audio != null) line += audio.isPlaying ? " audio playing" : " audio stopped";
            output.WriteLine(line);
        }
    }
}
