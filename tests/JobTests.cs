using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's static scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Keeps the last value DoSomething got, so the send test can read what trigger_send passed.
/// </summary>
public class Receiver : MonoBehaviour
{
	public float value;

	public void DoSomething (float value) {
		this.value = value;
	}
}

public class JobTests
{
	private readonly StringWriter log = new StringWriter();
	private readonly GameObject player;

	public JobTests () {
		// Every test gets a new instance, but the scene, the coroutines and Time.time are static
		// and would otherwise carry over from the previous test.
		Host.Clear();
		// Debug.Log writes to Console, so the log asserts see only what scripts logged;
		// SendMessage reports a missing handler on Console.Error, which stays out of this log.
		Console.SetOut(log);
		player = Add<Collider>("Player").gameObject;
		player.tag = "Player";
		player.AddComponent<Collider2D>();
	}

	private static T Add<T> (string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	private static Camera AddCamera (bool perspectiv) {
		Camera camera = Add<Camera>("Main Camera");
		camera.gameObject.tag = "MainCamera";
		camera.gameObject.AddComponent<camZoom>().perspectiv = perspectiv;
		return camera;
	}

	/// <summary>
	/// Each frame lasts 0.1 s, so Run(30) is 3 s of game time.
	/// </summary>
	private static void Run (int frames) {
		for (int i = 0; i < frames; i++)
			Host.Frame(0.1f);
	}

	/// <summary>
	/// Calls the handler directly, outside any frame, passing the Collider2D for 2D messages and
	/// the Collider otherwise; exceptions from the handler reach the caller unwrapped.
	/// </summary>
	private static void Send (Component trigger, string message, GameObject other) {
		trigger.gameObject.SendMessage(message, message.EndsWith("2D") ? other.GetComponent<Collider2D>() : other.GetComponent<Collider>());
	}

	private static trigger_bonus AddBonus (string particleName) {
		trigger_bonus bonus = Add<trigger_bonus>("Bonus");
		bonus.particleName = particleName;
		bonus.playParticle = particleName != null;
		bonus.transform.eulerAngles = new Vector3(0, 90, 0);
		bonus.gameObject.AddComponent<Collider2D>();
		bonus.gameObject.AddComponent<SpriteRenderer>();
		bonus.gameObject.AddComponent<Animator>();
		bonus.gameObject.AddComponent<AudioSource>().clip = new AudioClip();
		return bonus;
	}

	[Fact]
	public void Follow_eases_y_always_and_x_only_strictly_inside_the_limits () {
		// maxPositionX is 5 and the player sits exactly at x 5, so x is expected to stay at 0
		// while y eases to 3; at x 4 it should move without jumping and reach 4 within 30 more
		// frames.
		CameraSmoothFollow2D follow = Add<CameraSmoothFollow2D>("Main Camera");
		follow.target = player.transform;
		follow.maxPositionX = 5;
		player.transform.position = new Vector3(5, 3, 0);
		Run(30);
		Assert.Equal(0, follow.transform.position.x);
		Assert.Equal(3, follow.transform.position.y, 2);
		player.transform.position = new Vector3(4, 3, 0);
		Run(1);
		Assert.InRange(follow.transform.position.x, 0.1f, 3.9f);
		Run(30);
		Assert.Equal(4, follow.transform.position.x, 2);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void CamZoom_eases_the_field_of_view_or_the_orthographic_size_toward_zoom (bool perspectiv) {
		Camera camera = AddCamera(perspectiv);
		Run(1);
		float start = camZoom.zoom;
		// Before any change, zoom is expected to equal the Camera default it eases: 60 for
		// fieldOfView, 5 for orthographicSize.
		Assert.Equal(perspectiv ? 60 : 5, start);
		camZoom.zoom = start / 2;
		Host.Frame(0.5f);
		// One 0.5 s frame is expected to go halfway: 60 toward 30 gives 45, or 5 toward 2.5 gives
		// 3.75; the other value stays at its default.
		Assert.Equal(perspectiv ? (45, 5) : (60, 3.75f), (camera.fieldOfView, camera.orthographicSize));
	}

	[Fact]
	public void CamZoomSize_eases_the_orthographic_size_toward_its_own_zoom () {
		Camera camera = AddCamera(true);
		camera.gameObject.AddComponent<camZoomSize>();
		Run(1);
		camZoomSize.zoom = 10;
		Host.Frame(0.5f);
		// Halfway from the default size 5 toward 10 in the 0.5 s frame gives 7.5.
		Assert.Equal(7.5f, camera.orthographicSize);
	}

	[Fact]
	public void RotateXYZ_turns_by_degrees_per_second () {
		rotateXYZ spinner = Add<rotateXYZ>("Spinner");
		spinner.ax = 10;
		spinner.ay = 20;
		spinner.az = 40;
		Host.Frame(0.5f);
		Assert.Equal(new Vector3(5, 10, 20), spinner.transform.eulerAngles);
	}

	[Fact]
	public void Basic_logs_the_player_entering_and_leaving () {
		trigger_Basic trigger = Add<trigger_Basic>("Trigger");
		Send(trigger, "OnTriggerEnter2D", player);
		Send(trigger, "OnTriggerExit2D", player);
		Assert.Equal("enter\nexit\n", log.ToString());
	}

	[Fact]
	public void Bonus_plays_once_and_is_destroyed_after_the_animation () {
		trigger_bonus bonus = AddBonus(null);
		bonus.playAnimation = true;
		bonus.playSound = true;
		Run(1);
		Send(bonus, "OnTriggerEnter2D", player);
		Assert.Equal("explo_on", bonus.GetComponent<Animator>().state);
		Assert.True(bonus.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(-1000, bonus.GetComponent<Collider2D>().offset.y);
		Run(5);
		Assert.NotNull(GameObject.Find("Bonus"));
		// The object is still there after 0.5 s of frames and gone after 1.1 s; a destroyed object
		// leaves the scene only at the end of a frame.
		Run(6);
		Assert.Null(GameObject.Find("Bonus"));
	}

	[Fact]
	public void Bonus_particle_without_animation_hides_the_sprite_and_removes_its_clone () {
		trigger_bonus bonus = AddBonus("missing");
		Run(1);
		// No Resources/missing.prefab exists beside the build, and Object.Instantiate throws
		// ArgumentException for a null original; the test expects that exception and the offset
		// still at 0.
		Assert.Throws<ArgumentException>(() => Send(bonus, "OnTriggerEnter2D", player));
		Assert.Equal(0, bonus.GetComponent<Collider2D>().offset.y);
		bonus.particleName = "particle_";
		Send(bonus, "OnTriggerEnter2D", player);
		Assert.Equal(90, GameObject.Find("particle_(Clone)").transform.eulerAngles.y);
		Assert.False(bonus.GetComponent<SpriteRenderer>().enabled);
		Run(21);
		Assert.Null(GameObject.Find("particle_(Clone)"));
		Assert.NotNull(GameObject.Find("Bonus"));
	}

	[Fact]
	public void CamZoom_trigger_sets_the_zoom_and_restores_it_on_exit () {
		trigger_camZoom trigger = Add<trigger_camZoom>("Zoom");
		Camera camera = AddCamera(true);
		trigger.view_size = 30;
		Run(1);
		Send(trigger, "OnTriggerEnter2D", player);
		// The entry is expected to set zoom to view_size 30, so the 0.5 s frame takes the field of
		// view from 60 halfway to 45.
		Host.Frame(0.5f);
		Assert.Equal(45, camera.fieldOfView);
		Send(trigger, "OnTriggerExit2D", player);
		Assert.Equal(60, camZoom.zoom);
	}

	[Fact]
	public void Particle_trigger_spawns_the_prefab_and_removes_itself () {
		trigger_particle trigger = Add<trigger_particle>("Particle");
		trigger.transform.position = new Vector3(1, 2, 3);
		trigger.transform.eulerAngles = new Vector3(0, 45, 0);
		Send(trigger, "OnTriggerEnter", player);
		Transform clone = GameObject.Find("particle_(Clone)").transform;
		Assert.Equal((new Vector3(1, 2, 3), 45f), (clone.position, clone.eulerAngles.y));
		Run(2);
		Assert.Null(GameObject.Find("Particle"));
	}

	[Fact]
	public void PlayAni_plays_explo_on_and_explo_idle () {
		Animator animator = Add<Animator>("Ani");
		trigger_playAni trigger = animator.gameObject.AddComponent<trigger_playAni>();
		Run(1);
		Send(trigger, "OnTriggerEnter2D", player);
		Assert.Equal("explo_on", animator.state);
		Send(trigger, "OnTriggerExit2D", player);
		Assert.Equal("explo_idle", animator.state);
	}

	[Fact]
	public void Send_trigger_sends_DoSomething_with_wert () {
		trigger_send trigger = Add<trigger_send>("Send");
		trigger.@object = Add<Receiver>("Receiver").gameObject;
		Send(trigger, "OnTriggerEnter2D", player);
		Assert.Equal(0.5f, trigger.@object.GetComponent<Receiver>().value);
	}

	[Fact]
	public void Sound_off_starts_silent_and_mutes_on_entry () {
		AudioSource sound = Add<AudioSource>("Sound");
		sound.clip = new AudioClip();
		trigger_sound_off trigger = Add<trigger_sound_off>("Sound off");
		trigger.sound_object = sound.gameObject;
		Run(1);
		Assert.Equal((true, 0f), (sound.isPlaying, sound.volume));
		// Raised to 1 so that muting on entry shows as a change.
		sound.volume = 1;
		Send(trigger, "OnTriggerEnter", player);
		Assert.Equal(0, sound.volume);
	}

	[Fact]
	public void A_collider_not_tagged_Player_changes_nothing () {
		// The enemy keeps the default tag Untagged but has both collider kinds, so every handler
		// gets a real collider to reject.
		GameObject enemy = Add<Collider>("Enemy").gameObject;
		enemy.AddComponent<Collider2D>();
		AddCamera(true);
		trigger_sound_off soundOff = Add<trigger_sound_off>("Sound off");
		soundOff.sound_object = Add<AudioSource>("Sound").gameObject;
		Component[] triggers = { Add<trigger_Basic>("Basic"), Add<trigger_camZoom>("Zoom"), Add<trigger_playAni>("Ani"), Add<trigger_send>("Send"), Add<trigger_bonus>("Bonus"), Add<trigger_particle>("Particle"), soundOff };
		Run(1);
		AudioSource sound = soundOff.sound_object.GetComponent<AudioSource>();
		sound.volume = 1;
		camZoom.zoom = 20;
		foreach (Component trigger in triggers)
			foreach (string message in new[] { "OnTriggerExit2D", "OnTriggerEnter2D", "OnTriggerEnter" })
				Send(trigger, message, enemy);
		// Two frames give effects that happen later, such as end-of-frame removal, a chance to
		// show.
		Run(2);
		Assert.Equal("", log.ToString());
		Assert.Equal((20f, 1f), (camZoom.zoom, sound.volume));
		Assert.NotNull(GameObject.Find("Particle"));
	}
}
