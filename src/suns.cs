/*
 * Reads the chosen star types, background and binary flag from menus.txt under the persistent data
 * path at start, then blanks that file. Each frame Update shows the object pair matching sun1type
 * and, when binary is 1, the pair matching sun2type. It also sets the background texture, shows or
 * hides sun2 and advances a year counter. Once sunhealth is at most 1 and ma is 0, supernova runs
 * every frame: it grows the object until scale passes 4000 and hides all the secondary sun
 * objects.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class suns : MonoBehaviour
{
    public string directory;
    public string save;
    public int sunhealth;
    public int years;
    public int yeartimer;
    public Transform sun1f;
    public Transform sun1f2;
    public int binary;
    public Transform supa;
    public Transform sun2;
    public Transform sun12f;
    public Transform sun12f2;
    public Transform sun13f;
    public Transform sun13f2;
    public Transform sun14f;
    public Transform sun14f2;
    public Transform sun22f;
    public Transform sun22f2;
    public Transform sun23f;
    public Transform sun23f2;
    public Transform sun24f;
    public Transform sun24f2;
    public int sun1type;
    public int fastf;
    public int ma;
    public int sun2type;
    public Transform background;
    public Texture backgroundt1;
    public Texture backgroundt2;
    public int backgroundtype;
    public int scale;
    public int load;
    public suns()
    {
        // These values hold until Start replaces them with paths under
        // Application.persistentDataPath.
        directory = "/savetemp";
        save = "/savetemp/menus.txt";
        sunhealth = 200;
        load = 1;
    }
    public virtual void Start()
    {
        loads();
        // loads runs first and builds its own path, so it never reads these fields.
        directory = Application.persistentDataPath + "/savetemp";
        save = Application.persistentDataPath + "/savetemp/menus.txt";
    }
    public virtual void supernova()
    {
        // scale is an int that starts at 0, so the first call makes it 5; the 800th call reaches
        // 4000, the last size applied.
        scale += 5;
        supa.active = true;
        // Clearing binary also makes Update hide sun2 later in the same frame, because the binary
        // check comes after the supernova call.
        binary = 0;
        sun12f.active = false;
        sun12f2.active = false;
        sun13f.active = false;
        sun13f2.active = false;
        sun14f.active = false;
        sun14f2.active = false;
        sun22f.active = false;
        sun22f2.active = false;
        sun23f.active = false;
        sun23f2.active = false;
        sun24f.active = false;
        sun24f2.active = false;
        // Each axis is written through a copy because localScale returns a Vector3 value; the
        // result is a uniform scale equal to scale.
        if (scale <= 4000)
        {
            Vector3 localScaleX;
            Vector3 localScaleY;
            Vector3 localScaleZ;
            localScaleX = transform.localScale;
            localScaleX.x = scale;
            transform.localScale = localScaleX;
            localScaleY = transform.localScale;
            localScaleY.y = scale;
            transform.localScale = localScaleY;
            localScaleZ = transform.localScale;
            localScaleZ.z = scale;
            transform.localScale = localScaleZ;
        }
    }
    public virtual void loads()
    {
        // File.OpenText throws when the file or folder is missing, and Start then stops before it
        // sets the path fields.
        StreamReader _sr = File.OpenText(Application.persistentDataPath + "/savetemp/menus.txt");
        String _fileData;
        String[] _items;
        _fileData = _sr.ReadToEnd();
        _sr.Close();
        _sr.Dispose();
        // Values sit on every other line: indexes 0, 2, 4 and 6 are parsed and the lines between
        // are skipped, so at least seven lines are needed. int.Parse accepts a trailing carriage
        // return as whitespace.
        _items = _fileData.Split(new char[] { '\n' });
        sun1type = int.Parse(_items[0]);
        sun2type = int.Parse(_items[2]);
        backgroundtype = int.Parse(_items[4]);
        binary = int.Parse(_items[6]);
        savesss();
    }
    public virtual void savesss()
    {
        // Overwrites menus.txt; each WriteLine emits "\n" plus the writer's line terminator, so
        // afterwards the file holds only empty lines and no numbers.
        StreamWriter _sw = new StreamWriter(Application.persistentDataPath + "/savetemp/menus.txt");
        _sw.WriteLine(String.Empty + "\n");
        _sw.WriteLine(String.Empty + "\n");
        _sw.Flush();
        _sw.Close();
    }
    public virtual void Update()
    {
        // A sun1type outside 0 to 2 leaves all three pairs as they were.
        if (sun1type == 0)
        {
            sun12f.active = true;
            sun12f2.active = true;
            sun13f.active = false;
            sun13f2.active = false;
            sun14f.active = false;
            sun14f2.active = false;
        }
        else
            if (sun1type == 1)
            {
                sun12f.active = false;
                sun12f2.active = false;
                sun13f.active = true;
                sun13f2.active = true;
                sun14f.active = false;
                sun14f2.active = false;
            }
            else
                if (sun1type == 2)
                {
                    sun12f.active = false;
                    sun12f2.active = false;
                    sun13f.active = false;
                    sun13f2.active = false;
                    sun14f.active = true;
                    sun14f2.active = true;
                }
        // When binary is not 1 the second sun's pairs keep their last state; only supernova turns
        // them all off.
        if (binary == 1)
            if (sun2type == 0)
            {
                sun22f.active = true;
                sun22f2.active = true;
                sun23f.active = false;
                sun23f2.active = false;
                sun24f.active = false;
                sun24f2.active = false;
            }
            else
                if (sun2type == 1)
                {
                    sun22f.active = false;
                    sun22f2.active = false;
                    sun23f.active = true;
                    sun23f2.active = true;
                    sun24f.active = false;
                    sun24f2.active = false;
                }
                else
                    if (sun2type == 2)
                    {
                        sun22f.active = false;
                        sun22f2.active = false;
                        sun23f.active = false;
                        sun23f2.active = false;
                            sun24f.active = true;
                            sun24f2.active = true;
                    }
        if (backgroundtype == 0)
            background.renderer.material.mainTexture = backgroundt1;
        else
            if (backgroundtype == 1)
                    background.renderer.material.mainTexture = backgroundt2;
        // sunhealth is pinned to 0, so supernova keeps running every frame for as long as ma is 0.
        if (sunhealth <= 1)
        {
            sunhealth = 0;
            if (ma == 0)
                supernova();
        }
        if (binary == 1)
            sun2.active = true;
        else
            if (binary == 0)
                sun2.active = false;
        if (ma == 0)
        {
            yeartimer++;
            // yeartimer counts frames, not seconds: every 10 frames years grows by 1, or by 5 when
            // fastf is nonzero.
            if (yeartimer >= 10)
            {
                if (fastf == 0)
                    years++;
                else
                    years += 5;
                yeartimer = 0;
            }
        }
    }
    public virtual void OnGUI()
    {
    }
    public virtual void Main()
    {
    }
}
