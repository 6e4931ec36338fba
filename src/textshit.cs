/*
 * Fixes this text object's orientation at start, then destroys the object once its frigate
 * reference is null or destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class textshit : MonoBehaviour
{
    public Transform frigate;
    public textshit()
    {
    }
    public virtual void Start()
    {
        Vector3 anglesYaw;
        Vector3 anglesResetYaw;
        Vector3 anglesRoll;
        // The net effect is yaw and roll of 0 with pitch kept as read, since the 90 degree yaw is
        // overwritten before any frame renders.
        anglesYaw = transform.eulerAngles;
        anglesYaw.y = 90;
        transform.eulerAngles = anglesYaw;
        anglesResetYaw = transform.eulerAngles;
        anglesResetYaw.y = 0;
        transform.eulerAngles = anglesResetYaw;
        anglesRoll = transform.eulerAngles;
        anglesRoll.z = 0;
        transform.eulerAngles = anglesRoll;
    }
    public virtual void Update()
    {
        if (!frigate)
            Destroy(gameObject);
    }
    public virtual void Main()
    {
    }
}
