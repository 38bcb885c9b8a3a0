/*
 * Smoothly follows a target after movement each frame: y always eases toward it, while x eases
 * only while the target's x lies strictly between the two limits.
 */
using UnityEngine;

[System.Serializable]
public class CameraSmoothFollow2D : MonoBehaviour
{
	
	public Transform target;
	public float smoothTime = 0.3f;
	public float minPositionX;
	public float maxPositionX;
	
	private Transform thisTransform;
	private Vector2 velocity;
	
	public virtual void Start() {
		thisTransform = this.transform;
	}
	
	
	public virtual void LateUpdate() {
		// At exactly minPositionX or maxPositionX, or beyond, x holds still, and velocity.x keeps
		// its last value until following resumes.
		if (target.position.x > minPositionX && target.position.x < maxPositionX ) {
			float newPositionX = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
			thisTransform.position = new Vector3 (newPositionX,thisTransform.position.y,thisTransform.position.z);
		}
		
		float newPositionY = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
		thisTransform.position = new Vector3 (thisTransform.position.x,newPositionY,thisTransform.position.z);
	}
}
