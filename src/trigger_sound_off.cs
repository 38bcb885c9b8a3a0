/*
 * At startup, starts the assigned object's AudioSource playing at zero volume, and sets that
 * volume back to zero whenever a Player-tagged object enters this 3D trigger.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent (typeof(AudioSource))]
public class trigger_sound_off : MonoBehaviour
{
	public virtual void Start () {

	sound_object.GetComponent<AudioSource>().volume = 0;
	sound_object.GetComponent<AudioSource>().Play ();

	}

	public GameObject sound_object;

	public virtual void OnTriggerEnter (Collider other) {

	if (other.gameObject.CompareTag("Player")) {
	sound_object.GetComponent<AudioSource>().volume = 0;
	} //if (other.gameObject.CompareTag("Player")) {
	}
}
