/*
 * Each frame, moves the object up and forward along its own axes, ten units per second each.
 */
using UnityEngine;
[System.Serializable]
public class movecam : MonoBehaviour{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Scaling by deltaTime keeps speed frame-rate independent.
        transform.Translate(new Vector3(0, 10, 0) * Time.deltaTime);
        transform.Translate(new Vector3(0, 0, 10) * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
