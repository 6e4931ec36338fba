/*
 * Spins the object about its local forward axis by speed degrees every frame, so the spin rate
 * depends on the frame rate.
 */
using UnityEngine;

[System.Serializable]
public class planetrotate : MonoBehaviour
{
	public float speed;
	
	public virtual void Start()
	{}
	 
	public virtual void Update()
	{
		transform.Rotate(Vector3.forward*speed);
	}
}
