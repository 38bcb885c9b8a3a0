/*
 * Logs "enter" or "exit" when a Player-tagged object enters or leaves this object's 2D trigger;
 * objects with other tags are ignored.
 */
using UnityEngine;

[System.Serializable]
public class trigger_Basic : MonoBehaviour
{
	public virtual void Start () {
	
	}

	public virtual void OnTriggerEnter2D(Collider2D other){
	if (other.gameObject.CompareTag("Player")) {
		Debug.Log("enter");
		} //if (other.gameObject.CompareTag("Player"))
	
	}

	public virtual void OnTriggerExit2D(Collider2D other){
	if (other.gameObject.CompareTag("Player")) {
		Debug.Log("exit");
		} //if (other.gameObject.CompareTag("Player"))
	
	}
}
