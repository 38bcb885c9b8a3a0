/*
 * Spins the object each frame by ax, ay and az degrees per second around its local axes.
 */
using System;
using UnityEngine;

[Serializable]
public class rotateXYZ : MonoBehaviour
{
	public float ax;
	public float ay;
	public float az;

	public virtual void Update () {

     transform.Rotate(ax*Time.deltaTime,ay*Time.deltaTime,az*Time.deltaTime);
	
	
	}
}
