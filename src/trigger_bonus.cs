using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One-shot pickup: reacts once to the Player, then hides and destroys itself.
/// </summary>
[System.Serializable]
public class trigger_bonus : MonoBehaviour
{
	public bool playAnimation;
	public float aniDuration = 1.0f;
	public bool playSound;
	public bool playParticle;
	public string particleName;

	private AudioClip sound;
	private Animator _animator;
	private AudioSource _audio;
	private SpriteRenderer _sprite;
	private Collider2D _trigger;
	private int timeToDestroy = 2;
	private GameObject PS;


	public virtual void Start () {
		_sprite=this.GetComponent<SpriteRenderer>();
		_trigger=GetComponent<Collider2D>();
		//play animation
		if (playAnimation)
	    _animator = GetComponent<Animator>();
		//play sound
		if (playSound)
		_audio = GetComponent<AudioSource>();
		if (playSound)
		_sprite=GetComponent<SpriteRenderer>();
		// Keeps the clip so Play uses it; timeToDestroy becomes 0.
		if (playSound){
		sound = _audio.clip;
		timeToDestroy=0;}
	}

	public virtual void OnTriggerEnter2D(Collider2D other){
	if (other.gameObject.CompareTag("Player")) {
		Debug.Log("enter");
		//play animation
		if (playAnimation)
		_animator.Play("explo_on");
		//play sound
		 if (playSound){
		_audio.clip = sound;
	    _audio.Play();}
		//instance particle
		if (playParticle){
		// With no animation, the sprite is hidden here so only particles show.
		if (playAnimation==false)
		_sprite.enabled = false;
		// particleName must name a prefab under a Resources folder.
		PS =
		(GameObject)Instantiate(Resources.Load(particleName));
		PS.transform.position=this.transform.position;
		float y = transform.eulerAngles.y;
	    Vector3 p = PS.transform.eulerAngles;
	    // Only Y rotation is copied from this object; X and Z stay as spawned.
	    PS.transform.eulerAngles = p;
	    p.y = y;
		PS.transform.eulerAngles = p;
		}//if (playParticle)
		//move trigger collider out of sight
		Vector2 newtriggerOffSet = _trigger.offset;
		// Moving the collider far down stops repeat triggers while the coroutine runs.
		newtriggerOffSet.y = -1000f;
		_trigger.offset = newtriggerOffSet;
		StartCoroutine(end());
	
		//all ok
		Debug.Log("enter");
		} //if (other.gameObject.CompareTag("Player"))
	
	}

	/// <summary>
	/// Waits for the animation before destroying; its particle clone is destroyed after two
	/// seconds.
	/// </summary>
	public virtual IEnumerator end(){

	if (playAnimation){
		yield return new WaitForSeconds (aniDuration);
		Destroy (this.gameObject);}
		if (playSound && playAnimation==false)
		_sprite.enabled = false;
		if (playParticle){
		yield return new WaitForSeconds (2);
		Destroy (PS);}
	

	}
}
