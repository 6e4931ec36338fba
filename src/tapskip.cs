/*
 * Leaves a splash scene after a short delay: from frame 30 on, any touch that begins loads the
 * next scene, and at frame 150 it loads it anyway.
 */
using System;
using UnityEngine;

[Serializable]
public class tapskip : MonoBehaviour
{
    public int logo;
    public int time;
    public tapskip()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        time++;
        if (time >= 30)
        {
            int _i;
            _i = 0;
            while (_i < Input.touches.Length)
            {
                // A logo of 0 picks "mainmenu" and any other value picks "logo2"; time counts
                // frames, not seconds.
                if (Input.touches[_i].phase == TouchPhase.Began)
                    if (logo == 0)
                        Application.LoadLevel("mainmenu");
                    else
                        Application.LoadLevel("logo2");
                _i++;
            }
        }
        if (time >= 150)
            if (logo == 0)
                Application.LoadLevel("mainmenu");
            else
                Application.LoadLevel("logo2");
    }
    public virtual void Main()
    {
    }
}
