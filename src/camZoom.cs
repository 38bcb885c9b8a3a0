using System;
using UnityEngine;

/// <summary>
/// Eases the main camera toward the shared static zoom, as field of view or orthographic size.
/// </summary>
[Serializable]
public class camZoom : MonoBehaviour
{
	public bool perspectiv;
	[NonSerialized]
	public static float zoom;
	public float camSpeed = 1.0f;
	private float current;
	private float wanded;

	public virtual void Start () 
	{
		if (perspectiv)
		{
		wanded = Camera.main.fieldOfView;
		// Seeds zoom from the camera so nothing jumps before a trigger sets it.
		zoom =Camera.main.fieldOfView;
		}
		else
		{
		wanded = Camera.main.orthographicSize;
		zoom =Camera.main.orthographicSize;
		}
	}
	
	public virtual void Update ()
	{
		if (perspectiv)
		{
		wanded = zoom;
		current = Camera.main.fieldOfView;
		// Moves a camSpeed*deltaTime fraction of the gap each frame, e.g. 1*0.016 closes about
		// 1.6%.
		current = Mathf.Lerp(current, wanded , camSpeed * Time.deltaTime);
		Camera.main.fieldOfView = current;
		}
		else
		{
		wanded = zoom;
		current = Camera.main.orthographicSize;
		current = Mathf.Lerp(current, wanded , camSpeed * Time.deltaTime);
		Camera.main.orthographicSize = current;
		
		}
	}
}
