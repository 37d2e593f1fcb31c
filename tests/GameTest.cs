using System.Linq;
using Rewired;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of the job tests: a fresh engine, the game's default settings, and scene-building helpers.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		EngineHost.Reset();
		_GAME_SETTINGS.touchControll = false;
		_GAME_SETTINGS.isPlayerAroundAnyButton = false;
		_GAME_SETTINGS.playSounds = true;
		_GAME_SETTINGS.playMusic = true;
		_GAME_SETTINGS.playerMaxSpeed = 2f;
		_GAME_SETTINGS.showUnlockAllLevelsButton = false;
		_GAME_SETTINGS.showLevelPicker = false;
		_GAME_SETTINGS.showFPScounter = false;
	}

	protected static Player Pad { get { return ReInput.players.GetPlayer(0); } }

	protected static GameObject Obj(string name, float x = 0, float y = 0, Component parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	protected static T Add<T>(string name, float x = 0, float y = 0, Component parent = null) where T : Component
	{
		return Obj(name, x, y, parent).AddComponent<T>();
	}

	/// <summary>A trigger collider of the given size on the object.</summary>
	protected static T Zone<T>(T c, float width = 1, float height = 1) where T : Component
	{
		var box = c.gameObject.AddComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(width, height);
		return c;
	}

	/// <summary>Moves the object there and runs frames for the given seconds (one frame by default), so trigger contacts begin or end.</summary>
	protected static void At(GameObject go, float x, float y = 0, float seconds = 0.02f)
	{
		go.transform.position = new Vector3(x, y, 0);
		EngineHost.Run(seconds);
	}

	/// <summary>An inactive "prefabs" object: what is built under it stays asleep, as a prefab does.</summary>
	protected static GameObject Holder() { var h = Obj("prefabs"); h.SetActive(false); return h; }

	protected static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>The shared "_MainAudioPlayer" with its AudioSource and clips of the given names.</summary>
	protected static MainAudioPlayer AudioPlayer(params string[] clips)
	{
		var player = Add<MainAudioPlayer>("_MainAudioPlayer");
		player.gameObject.AddComponent<AudioSource>();
		player.audioClips = clips.Select(Clip).ToArray();
		return player;
	}

	/// <summary>The main camera with its shaker, at z -10.</summary>
	protected static Camera MainCamera(float x = 0, float y = 0)
	{
		var cam = Add<Camera>("Main Camera", x, y);
		cam.transform.position = new Vector3(x, y, -10);
		cam.gameObject.AddComponent<CameraEarthquake>();
		return cam;
	}

	/// <summary>A plain "toby" that trigger zones react to: a box collider and a body.</summary>
	protected static GameObject Body(string name = "toby", float x = 0, float y = 0)
	{
		GameObject go = Obj(name, x, y);
		go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		go.AddComponent<Rigidbody2D>();
		return go;
	}

	/// <summary>
	/// The player as the levels hold him: the controller on "toby" with its skeleton, camera target and
	/// ground check, "_GM" with ControllType and Fading, the main camera, and ground under his feet.
	/// </summary>
	protected static PlayerControllerTouchLayer Toby(float x = 0, float y = 0)
	{
		if (Camera.main == null) MainCamera(x, y);
		GameObject gm = Obj("_GM");
		gm.AddComponent<ControllType>();
		gm.AddComponent<Fading>();
		GameObject toby = Obj("toby", x, y);
		toby.SetActive(false);
		toby.AddComponent<AudioSource>();
		Obj("skeleton", x, y, toby.transform).AddComponent<Animator>().gameObject.AddComponent<AudioSource>();
		Obj("cameraTobyFollowObject", x + 1, y + 1, toby.transform).AddComponent<cameraTobyPositioning>();
		var player = toby.AddComponent<PlayerControllerTouchLayer>();
		toby.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 1f);
		player._GM = gm;
		player.skeleton = toby.transform.Find("skeleton").gameObject;
		player.groundCheck = Obj("groundCheck", x, y - 0.5f, toby.transform).transform;
		player.whatIsGround = 1 << 8;
		var ground = Obj("ground", x, y - 1);
		ground.layer = 8;
		ground.AddComponent<BoxCollider2D>().size = new Vector2(100, 1);
		toby.SetActive(true);
		return player;
	}

	protected static Animator Anim(Component c) { return c.transform.Find("skeleton").GetComponent<Animator>(); }
}
