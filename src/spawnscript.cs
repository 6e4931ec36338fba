/*
 * Spawns copies of the rock prefab at random points around this object in bursts, but only while
 * 20 or fewer "planet"-tagged objects exist. spawntimer counts frames; every spawnrate frames it
 * refills ammount, and each later frame spends one unit on a spawn attempt until ammount goes
 * negative.
 */
using System;
using UnityEngine;

[Serializable]
public class spawnscript : MonoBehaviour
{
    public Transform rock;
    public float maxsize;
    public float minsize;
    public float ammount;
    public float size;
    public Transform sun;
    public float ranx;
    public int spawning;
    public int spawntimer;
    public int maxammount;
    public int spawnrate;
    public float ranz;
    public int maxrocks;
    public int currentrocks;
    public int maxplanets;
    public int currentplanets;
    public spawnscript()
    {
        spawning = 1;
        maxrocks = 100;
        maxplanets = 100;
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        if (spawning == 1)
        {
            currentrocks = GameObject.FindGameObjectsWithTag("planet").Length;
            currentplanets = GameObject.FindGameObjectsWithTag("planet2").Length;
            if (currentrocks <= 20)
            {
                spawntimer++;
                if (spawntimer >= spawnrate)
                {
                    ammount = maxammount;
                    spawntimer = 0;
                }
                // After a refill to maxammount this branch runs maxammount + 1 frames in a row
                // (for 3: 3, 2, 1, 0), with one attempt per frame.
                if (!(ammount < 0))
                {
                    size = UnityEngine.Random.Range(minsize, maxsize);
                    // The int overload of Random.Range excludes its maximum, so the x and z
                    // offsets run from -100 to 99.
                    ranx = UnityEngine.Random.Range(-100, 100);
                    ranz = UnityEngine.Random.Range(-100, 100);
                    // maxplanets goes down by one per spawn; from the constructor's 100, at most
                    // 101 rocks are ever created.
                    if (currentrocks <= maxrocks && maxplanets >= 0)
                    {
                        UnityEngine.Object.Instantiate(rock, new Vector3(transform.position.x + ranx, transform.position.y, transform.position.z + ranz), Quaternion.identity);
                        maxplanets--;
                    }
                    ammount -= 1;
                }
            }
        }
    }
    public virtual void Main()
    {
    }
}
