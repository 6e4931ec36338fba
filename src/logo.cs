/*
 * Fills the whole screen with the logot texture on every GUI pass; Start, Update and Main do
 * nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class logo : MonoBehaviour
{
    #region Fields

    public Texture logot;
    #endregion

    #region Methods

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), logot);
    }

    public virtual void Main()
    {
    }
    #endregion
}
