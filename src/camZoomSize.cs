using System;
using UnityEngine;

/// <summary>
/// Orthographic-only variant; its zoom is separate from camZoom.zoom.
/// </summary>
[Serializable]
public class camZoomSize : MonoBehaviour
{
	[NonSerialized]
	public static float zoom;
	public float camSpeed = 1.0f;
	private float current;
	private float wanded;

	public virtual void Start () 
	{
		wanded = Camera.main.orthographicSize;
		zoom =Camera.main.orthographicSize;
	}
	
	public virtual void Update ()
	{
		wanded = zoom;
		current = Camera.main.orthographicSize;
		// Frame-rate dependent easing toward zoom, never quite reaching it.
		current = Mathf.Lerp(current, wanded , camSpeed * Time.deltaTime);
		Camera.main.orthographicSize = current;
	}
}
