/*
 * Eases the main camera's field of view or orthographic size toward the shared static zoom, which
 * triggers such as trigger_camZoom write. Start seeds zoom from the camera so nothing moves until
 * it changes.
 */
using System;
using UnityEngine;

[Serializable]
public class camZoom : MonoBehaviour
{
	public bool perspectiv;
	[NonSerialized]
	public static float zoom;
	public float camSpeed = 1.0f;
	private float current;
	private float wanted;

	public virtual void Start () 
	{
		if (perspectiv)
		{
		wanted = Camera.main.fieldOfView;
		zoom =Camera.main.fieldOfView;
		}
		else
		{
		wanted = Camera.main.orthographicSize;
		zoom =Camera.main.orthographicSize;
		}
	}
	
	public virtual void Update ()
	{
		if (perspectiv)
		{
		wanted = zoom;
		current = Camera.main.fieldOfView;
		// With camSpeed 1 at 60 fps, each frame closes about a sixtieth of the remaining gap, so
		// the change slows as it nears zoom.
		current = Mathf.Lerp(current, wanted , camSpeed * Time.deltaTime);
		Camera.main.fieldOfView = current;
		}
		else
		{
		wanted = zoom;
		current = Camera.main.orthographicSize;
		current = Mathf.Lerp(current, wanted , camSpeed * Time.deltaTime);
		Camera.main.orthographicSize = current;
		
		}
	}
}
