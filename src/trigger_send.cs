/*
 * When the Player enters the 2D trigger, calls DoSomething with wert on each script on the
 * assigned object.
 */
using UnityEngine;




//send message to object

[System.Serializable]
public class trigger_send : MonoBehaviour
{
	public GameObject @object;
	public float wert = 0.5f;

	public virtual void OnTriggerEnter2D(Collider2D other){
	if (other.gameObject.CompareTag("Player")) {
		@object.SendMessage("DoSomething",wert);
		Debug.Log("hgfgfhg");
		}
	
	}
}
