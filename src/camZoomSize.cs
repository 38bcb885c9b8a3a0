/*
 * Each frame moves the main camera's orthographicSize part of the way toward the static zoom, at
 * rate camSpeed times deltaTime; Start seeds zoom from the current size.
 */
using System;
using UnityEngine;

[Serializable]
public class camZoomSize : MonoBehaviour
{
	[NonSerialized]
	public static float zoom;
	public float camSpeed = 1.0f;
	private float current;
	private float wanted;

	public virtual void Start () 
	{
		wanted = Camera.main.orthographicSize;
		zoom =Camera.main.orthographicSize;
	}
	
	public virtual void Update ()
	{
		wanted = zoom;
		current = Camera.main.orthographicSize;
		current = Mathf.Lerp(current, wanted , camSpeed * Time.deltaTime);
		Camera.main.orthographicSize = current;
	}
}
