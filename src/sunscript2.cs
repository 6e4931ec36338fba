/*
 * Holds a Transform in its sun field; every lifecycle method is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class sunscript2 : MonoBehaviour
{
    public Transform sun;
    public sunscript2()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void Main()
    {
    }
}
