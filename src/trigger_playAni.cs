using UnityEngine;

/// <summary>
/// Plays explo_on on entry and explo_idle on exit; both states must exist in the Animator.
/// </summary>
[System.Serializable]
public class trigger_playAni : MonoBehaviour
{
	public Animator _animator;


	/// <summary>
	/// Replaces any Animator assigned in the inspector with this object's own.
	/// </summary>
	public virtual void Start () {
		//play animation
	    _animator = GetComponent<Animator>();

	}

	public virtual void OnTriggerEnter2D(Collider2D other){
	if (other.gameObject.CompareTag("Player")) {
		//play animation
		_animator.Play("explo_on");
	
		//all ok
		Debug.Log("enter");
		} //if (other.gameObject.CompareTag("Player"))
	
	}


	public virtual void OnTriggerExit2D(Collider2D other){
	if (other.gameObject.CompareTag("Player")) {
		//play animation
		_animator.Play("explo_idle");
	
		//all ok
		Debug.Log("exit");
		} //if (other.gameObject.CompareTag("Player"))
	
	}
}
