using System;
using UnityEngine;

/// <summary>
/// Label that follows a frigate and removes itself once that frigate is destroyed.
/// </summary>
[Serializable]
public class textshit : MonoBehaviour
{
    public Transform frigate;
    public textshit()
    {
    }
    public virtual void Start()
    {
        int yaw;
        int resetYaw;
        int roll;
        Vector3 anglesYaw;
        Vector3 anglesResetYaw;
        Vector3 anglesRoll;
        // The yaw is set to 90 and then back to 0, so the net effect only zeroes the y and z
        // angles.
        yaw = 90;
        anglesYaw = transform.eulerAngles;
        anglesYaw.y = (float)yaw;
        transform.eulerAngles = anglesYaw;
        resetYaw = 0;
        anglesResetYaw = transform.eulerAngles;
        anglesResetYaw.y = (float)resetYaw;
        transform.eulerAngles = anglesResetYaw;
        roll = 0;
        anglesRoll = transform.eulerAngles;
        anglesRoll.z = (float)roll;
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
