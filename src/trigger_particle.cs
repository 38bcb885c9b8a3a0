/*
 * When the Player enters this 3D trigger, spawns the Resources prefab named by particle_ at this
 * position, then destroys this object a tenth of a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class trigger_particle : MonoBehaviour
{
	public string particle_ = "particle_";

	public virtual void OnTriggerEnter (Collider other) {

	if (other.gameObject.CompareTag("Player")) {
		StartCoroutine(end());
		} //if (other.gameObject.CompareTag("Player")) {
	}

	public virtual IEnumerator end(){
		GameObject instance =
		(GameObject)Instantiate(Resources.Load(particle_));
		instance.transform.position = this.transform.position;
		float y = transform.eulerAngles.y;
	    Vector3 p = instance.transform.eulerAngles;
	    instance.transform.eulerAngles = p;
	    // Only the y angle comes from this object; x and z keep the prefab's own rotation.
	    p.y = y;
		instance.transform.eulerAngles = p;
		yield return new WaitForSeconds (0.1f);
		Destroy(this.gameObject);
	}
}
