using UnityEngine;

/// <summary>
/// Sets the shared zoom while the Player is inside and restores the value read on entry.
/// </summary>
[System.Serializable]
public class trigger_camZoom : MonoBehaviour
{
	private	float view_sizeStart ;
	public float view_size;

	public virtual void Start () {

	// Read again on entry, as camZoom may start after this.
	view_sizeStart = camZoom.zoom;

	}

	public virtual void OnTriggerEnter2D(Collider2D other){
	if (other.gameObject.CompareTag("Player")) {
		view_sizeStart = camZoom.zoom;
		camZoom.zoom = view_size;
		} //if (other.gameObject.CompareTag("Player"))
	
	}

	public virtual void OnTriggerExit2D(Collider2D other){
	if (other.gameObject.CompareTag("Player")) {
		camZoom.zoom  = view_sizeStart; 
		} //if (other.gameObject.CompareTag("Player"))
	
	}
}
