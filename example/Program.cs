// Does Unity's part: builds one scene in code, as Unity would load it, and runs it at 60 frames a second.
using System;
using UnityEngine;

// Creates an object in the engine's static scene, where GameObject.Find can reach it, at x on the
// x axis.
GameObject Make (string name, float x) {
	GameObject gameObject = new GameObject(name);
	gameObject.transform.position = new Vector3(x, 0, 0);
	return gameObject;
}

GameObject player = Make("Player", 0);
player.tag = "Player";
// The loop below passes the Collider2D with 2D messages and the Collider with the others, so the
// player needs both.
Collider2D body2D = player.AddComponent<Collider2D>();
Collider body = player.AddComponent<Collider>();

GameObject cameraObject = Make("Main Camera", 0);
cameraObject.tag = "MainCamera";
Camera camera = cameraObject.AddComponent<Camera>();
// With perspectiv set, JobTests expect camZoom to ease fieldOfView, leaving orthographicSize to
// camZoomSize.
cameraObject.AddComponent<camZoom>().perspectiv = true;
cameraObject.AddComponent<camZoomSize>();
CameraSmoothFollow2D follow = cameraObject.AddComponent<CameraSmoothFollow2D>();
follow.target = player.transform;
follow.minPositionX = 1;
follow.maxPositionX = 9;

rotateXYZ spinner = Make("Spinner", 0).AddComponent<rotateXYZ>();
spinner.ax = 10;
spinner.ay = 45;

Make("Basic", 1).AddComponent<trigger_Basic>();
trigger_camZoom zoom = Make("Zoom", 2).AddComponent<trigger_camZoom>();
zoom.view_size = 40;
Animator aniAnimator = Make("PlayAni", 4).AddComponent<Animator>();
aniAnimator.gameObject.AddComponent<trigger_playAni>();
trigger_send send = Make("Send", 5).AddComponent<trigger_send>();
send.@object = Make("Receiver", 0);
send.@object.AddComponent<Receiver>();

trigger_bonus bonus = Make("Bonus", 6).AddComponent<trigger_bonus>();
bonus.playAnimation = bonus.playSound = bonus.playParticle = true;
bonus.particleName = "particle_";
bonus.gameObject.AddComponent<SpriteRenderer>();
bonus.gameObject.AddComponent<Collider2D>();
Animator bonusAnimator = bonus.gameObject.AddComponent<Animator>();
AudioSource bonusSound = bonus.gameObject.AddComponent<AudioSource>();
// AudioSource.Play reports isPlaying only when a clip is set, so the bonus and the music each get
// an empty clip.
bonusSound.clip = new AudioClip();

Make("Particle", 7).AddComponent<trigger_particle>();
AudioSource music = Make("Music", 0).AddComponent<AudioSource>();
music.clip = new AudioClip();
trigger_sound_off soundOff = Make("Sound off", 8).AddComponent<trigger_sound_off>();
soundOff.sound_object = music.gameObject;

// Where the player reaches and leaves each trigger's spot, the physics sends the messages: the first five
// triggers are 2D, and only the first three have an exit message.
string[] spots = { "Basic", "Zoom", "PlayAni", "Send", "Bonus", "Particle", "Sound off" };
// Remembers per spot whether the player overlapped it last frame, so a message goes only when that
// changes.
bool[] inside = new bool[spots.Length];

for (int frame = 1; frame <= 300; frame++) {
	// The player moves 1/30 right and 1/100 up per frame; Basic at x 1 counts it inside while the
	// distance is under 0.5, from frame 16 (x 0.53) to frame 44, and sends the exit at frame 45 (x
	// 1.5).
	player.transform.position = new Vector3(frame / 30f, frame / 100f, 0);
	for (int i = 0; i < spots.Length; i++) {
		// Looked up every frame because triggers can leave the scene; a missing one counts as not
		// overlapped.
		GameObject trigger = GameObject.Find(spots[i]);
		bool now = trigger != null && Math.Abs(player.transform.position.x - trigger.transform.position.x) < 0.5f;
		string message = now ? (i < 5 ? "OnTriggerEnter2D" : "OnTriggerEnter") : (i < 3 ? "OnTriggerExit2D" : null);
		if (now != inside[i] && message != null)
			trigger.SendMessage(message, message.EndsWith("2D") ? body2D : body);
		inside[i] = now;
	}
	// Each frame adds 1/60 s, so Time.time is 0.5 at frame 30 and 5 at frame 300.
	Host.Frame(1f / 60);
	// Set once Host.Frame has called Start on every behaviour in the scene.
	if (frame == 1)
		camZoomSize.zoom = 8;
	// Every 30 frames, or every half second of game time: ten lines in all.
	if (frame % 30 == 0) {
		Vector3 view = cameraObject.transform.position, angles = spinner.transform.eulerAngles;
		Console.WriteLine($"t={Time.time:0.0} player x={player.transform.position.x:0.00} camera {view.x:0.00},{view.y:0.00} fov={camera.fieldOfView:0.0} size={camera.orthographicSize:0.00} spinner {angles.x:0},{angles.y:0},{angles.z:0}");
	}
}

Console.WriteLine($"PlayAni animator: {aniAnimator.state}; bonus animator: {bonusAnimator.state}; bonus sound playing: {bonusSound.isPlaying}");
Console.WriteLine($"music playing: {music.isPlaying}, volume {music.volume}");
Console.WriteLine($"still in the scene: Bonus {GameObject.Find("Bonus") != null}, particle clones {GameObject.Find("particle_(Clone)") != null}, Particle {GameObject.Find("Particle") != null}");

// Stands for the game's own script that trigger_send's object holds.
class Receiver : MonoBehaviour
{
	public void DoSomething (float value) {
		Debug.Log("DoSomething " + value);
	}
}
