/*
 * Covers levels 15 to 18 the same way: scenes built by hand, a stepped engine host, and
 * before-and-after runs that bracket each timing. Sounding creates objects that carry an
 * AudioSource, and Sounds builds a player with eight clips named s0 to s7, so a played clip's name
 * shows which index was asked for. Cart wires a mine cart while its object is inactive, so the
 * fields are set before the cart component starts up. Several tests use PlayerPrefs and scene
 * reloads, so their order of steps matters.
 */
using UnityEngine;
using Xunit;

public class Levels15to18Tests : GameTest
{
	/// <summary>
	/// Adds an AudioSource on a new object first and then T on the same object, so T can find its
	/// source.
	/// </summary>
	static T Sounding<T>(string name, float x = 0, float y = 0, Component parent = null) where T : Component
	{
		return Add<AudioSource>(name, x, y, parent).gameObject.AddComponent<T>();
	}

	static MainAudioPlayer Sounds() { return AudioPlayer("s0", "s1", "s2", "s3", "s4", "s5", "s6", "s7"); }

	/// <summary>
	/// The object stays inactive until all fields are set; both wheels are one body and both spark
	/// slots one emitter, so either side reads the same values.
	/// </summary>
	static L16_cartController Cart(GameObject toby, float x)
	{
		var go = Obj("mineCart", x);
		go.SetActive(false);
		go.AddComponent<Rigidbody2D>().isKinematic = true;
		var cart = go.AddComponent<L16_cartController>();
		cart.toby = toby;
		cart.wheel1 = cart.wheel2 = Add<Rigidbody2D>("wheel", x, 0, go.transform);
		cart.sparks1 = cart.sparks2 = go.AddComponent<ParticleEmitter>();
		cart._brakeSoundPlayer = Sounding<L16_brakeSoundPlayer>("brake");
		go.SetActive(true);
		return cart;
	}

	/// <summary>
	/// Passes when the two points are within 3 decimal places of each other; Vector3 arguments
	/// narrow to Vector2.
	/// </summary>
	static void Near(Vector2 want, Vector2 got) { Assert.Equal(0, Vector2.Distance(want, got), 3); }

	[Fact]
	public void J77_L15CheckpointAcrossReload()
	{
		// Reloads L15 and rebuilds the prefs object, each call standing for a restart of the
		// level.
		L15_PlayerPrefs Scene()
		{
			Application.LoadLevel("L15");
			EngineHost.Tick();
			var p = Add<L15_PlayerPrefs>("PlayerPrefs");
			p.toby = Body(); p.mineCart = Obj("mineCart");
			return p;
		}
		// Adds a checkpoint zone at x with a player spawn at (x + 1, 1) and a cart spawn at (x +
		// 3, 1); cart chooses whether the cart moves as well.
		void Checkpoint(float x, bool cart)
		{
			var d = Zone(Add<L15_PlayerPrefsDestroyer>("checkpoint", x), 2, 2);
			d.spawner = Obj("spawn", x + 1, 1).transform; d.mineCartSpawner = Obj("cartSpawn", x + 3, 1).transform;
			d.changePositonAfterRestart = true; d.moveCartToo = cart;
		}
		Scene();
		Checkpoint(0, true);
		EngineHost.Tick();
		var s = Scene();
		Checkpoint(1, false);
		EngineHost.Tick();
		// After the reload the player and cart stand at the first checkpoint's spawns, and the
		// cart flag is cleared once used.
		Near(new Vector2(1, 1), s.toby.transform.position);
		Near(new Vector2(3, 1), s.mineCart.transform.position);
		Assert.Equal(0, PlayerPrefs.GetInt("changeMineCartPositionAfterLoad"));
		s = Scene(); // he entered the second checkpoint, which moves him only
		EngineHost.Tick();
		Near(new Vector2(2, 1), s.toby.transform.position);
		// The second checkpoint moves only the player, to (2, 1); the cart keeps its place at the
		// origin.
		Near(Vector3.zero, s.mineCart.transform.position);
		PlayerPrefs.SetInt("changePositionAfterLoad", 1);
		// Adding the delete component resets the saved position flag straight away.
		Add<L21_prefsDeletePos>("prefsDelete");
		Assert.Equal(0, PlayerPrefs.GetInt("changePositionAfterLoad"));
	}

	[Fact]
	public void J78_L15CollapsingBridge()
	{
		Animator Part(float x, string state)
		{
			var b = Zone(Add<L15_bridgePartAnimController>("bridgePart", x), 2, 1);
			b.bridgePartAnimator = b.gameObject.AddComponent<Animator>();
			b.bridgePartAnimator.Play(state);
			return b.bridgePartAnimator;
		}
		Animator a = Part(0, "L15_bridgePart_idle"), fallen = Part(1, "L15_bridgePart_fall");
		Body();
		EngineHost.Tick();
		// The idle part starts shaking between 0.16 s and 0.22 s after the player arrives, and
		// falls within about 0.8 s more; a part already falling gets neither flag.
		EngineHost.Run(0.16f);
		Assert.False(a.GetBool("shake"));
		EngineHost.Run(0.06f);
		Assert.True(a.GetBool("shake") && !a.GetBool("fall"));
		EngineHost.Run(0.8f);
		Assert.True(a.GetBool("fall"));
		Assert.False(fallen.GetBool("shake") || fallen.GetBool("fall"));
		a.SendMessage("RespawnBridgePart");
		Assert.True(a.GetBool("respawn"));
	}

	[Fact]
	public void J79_L15CableCarRespawn()
	{
		GameObject prefab = Obj("cabin", 0, 0, Obj("prefabs").transform), spawner = Obj("cabinSpawner", 10, 5);
		Transform origin = Obj("origin", 12, 6, spawner.transform).transform;
		GameObject car = Obj("cabin", 12, 6, spawner.transform), toby = Body("toby", 12, 6);
		Animator anim = Add<Animator>("skeleton", 12, 6, toby.transform);
		anim.SetBool("isPushing", true);
		toby.transform.parent = car.transform;
		toby.GetComponent<Rigidbody2D>().velocity = new Vector2(1, 0);
		// Deactivating the prefab's parent keeps the prefab itself out of the live scene while it
		// is cloned.
		prefab.transform.parent.gameObject.SetActive(false);
		spawner.SetActive(false);
		var r = spawner.AddComponent<L15_cabinCarRespawn>();
		r.toby = toby.transform; r.cabinCar = car; r.cabinCarPrefab = prefab; r.origin = origin;
		spawner.SetActive(true);
		// With a 1 s delay nothing happens at 0.96 s; by 1.06 s the push flag is off, the player
		// is unparented and stopped, and the old cabin is gone.
		r.SendMessage("RespawnCabin", 1f);
		EngineHost.Run(0.96f);
		Assert.True(anim.GetBool("isPushing"));
		EngineHost.Run(0.1f);
		Assert.True(!anim.GetBool("isPushing") && toby.transform.parent == null && car == null);
		Assert.Equal(Vector2.zero, toby.GetComponent<Rigidbody2D>().velocity);
		Transform fresh = spawner.transform.Find("cabin(Clone)");
		Near(origin.position, fresh.position);
		// A second respawn with no delay replaces the fresh cabin too; the spawner then holds
		// origin plus one cabin.
		r.RespawnCabin(0);
		EngineHost.Tick();
		Assert.True(fresh == null);
		Assert.Equal(2, spawner.transform.childCount);
	}

	[Fact]
	public void J80_L15PressAndSlowGate()
	{
		MainCamera();
		var dust = Add<TimedCamShakeDust>("dust");
		dust.camShake = true;
		// Equal min and max make the shake gap fixed at 5 s.
		dust.delayBetweenShakesMin = dust.delayBetweenShakesMax = 5;
		var press = Sounding<L15_pressController>("press", 10, 2, Obj("pressRoot", 10, 2).transform);
		press.pressSpeed = 3; press.timedCamShake = dust;
		var pa = press.GetComponent<AudioSource>();
		press.SendMessage("RunPress");
		EngineHost.Run(2.1f);
		// After 2.1 s the press sits at local (6, 0) with volume 1, and has switched the dust's
		// shake off.
		Assert.Equal(new Vector3(6, 0, 0), press.transform.localPosition);
		Assert.True(pa.volume == 1 && !dust.camShake);
		press.SendMessage("ResetPosition");
		// Resetting holds it at x = 6 for 0.9 s; by 1.1 s it is home at zero and silent.
		EngineHost.Run(0.9f);
		Assert.Equal(6f, press.transform.localPosition.x, 3);
		EngineHost.Run(0.2f);
		Assert.True(press.transform.localPosition == Vector3.zero && pa.volume == 0);

		var gate = Obj("gate", 0, -2);
		gate.SetActive(false);
		var ga = gate.AddComponent<AudioSource>();
		var g = gate.AddComponent<L15_slowGateController>();
		g.gatePosA = Obj("posA", 0, -2).transform; g.gatePosB = Obj("posB", 0, 1).transform; g.gateSpeedUp = 3; g.gateSpeedDown = 1;
		gate.SetActive(true);
		EngineHost.Tick(2);
		Assert.Equal(0f, ga.volume); // at rest below local y 0
		// Opening plays at volume 0.7 and pitch 1.1; 50 ticks bring the gate to y = 1.
		g.GateOpen();
		Assert.Equal(0.7f, ga.volume); Assert.Equal(1.1f, ga.pitch);
		EngineHost.Tick(50);
		Assert.Equal(1f, gate.transform.localPosition.y, 3);
		EngineHost.Run(1.1f);
		// The gate then sinks back to posA on its own and falls silent.
		Assert.Equal(-2f, gate.transform.localPosition.y, 3); Assert.Equal(0f, ga.volume);
		g.GateOpen();
		EngineHost.Run(0.5f);
		// Closing plays at volume 1 and pitch 0.9. After 0.5 s up at speed 3 the gate is at -2 +
		// 1.5 = -0.5, and 1 s down at speed 1 takes it to -1.5.
		g.GateClose();
		Assert.Equal(1f, ga.volume); Assert.Equal(0.9f, ga.pitch);
		EngineHost.Run(1);
		Assert.Equal(-1.5f, gate.transform.localPosition.y, 2); // slower down
		EngineHost.Run(0.6f);
		Assert.Equal(-2f, gate.transform.localPosition.y, 3); Assert.Equal(0f, ga.volume);
	}

	[Fact]
	public void J81_L15LockPuzzle()
	{
		var toby = Toby();
		var tobyAudio = Anim(toby).GetComponent<AudioSource>();
		GameObject ui = Obj("touchUI"), panel = Obj("L15_puzzle", 0, 20);
		panel.SetActive(false);
		var puzzle = panel.AddComponent<L15_puzzle>();
		L15_puzzleKolecko Dial(float x)
		{
			var d = Sounding<L15_puzzleKolecko>("dial", x, 20, panel.transform);
			d.puzzleController = puzzle; d.rotSpeed = 50;
			return d;
		}
		L15_puzzleKolecko d1 = puzzle.kolecko1 = Dial(-1), d2 = puzzle.kolecko2 = Dial(1);
		puzzle.kolicky = new L15_puzzleKolicek[18];
		for (int i = 0; i < 18; i++) (puzzle.kolicky[i] = Add<L15_puzzleKolicek>("bolt", i, 21, panel.transform)).moveSpeed = 50;
		var shower = Zone(Add<L15_puzzleShower>("puzzleShower"), 2, 2);
		shower.puzzle = panel.transform; shower.UIControls = new[] { ui };
		var slide = Sounding<L15_puzzlePosuvnik>("slide", 0, 19, panel.transform);
		slide.puzzleController = puzzle; slide.L15_puzzle = panel; slide.moveSpeed = 50;
		slide.objectsToSendMessage = new[] { shower.gameObject }; slide.messagesToSend = new[] { "HidePuzzlePanel" };
		panel.SetActive(true);
		EngineHost.Tick();
		Assert.Equal(Vector3.zero, panel.transform.localPosition);
		// The panel sits at local zero, and the player, its audio and the touch UI are off while
		// it is open.
		Assert.False(toby.enabled || tobyAudio.enabled || ui.activeSelf);
		slide.PushButton();
		// Each click or push moves a dial on by one, so three clicks take dial 1 from 1 to 4 and
		// four pushes take dial 2 from 1 to 5.
		for (int i = 0; i < 3; i++) d1.SendMessage("OnLeftClick");
		for (int i = 0; i < 4; i++) d2.PushButton();
		Assert.False(puzzle.unlocked); // dials at 4 and 5
		// The fifth push on dial 2 unlocks: the dials and all 18 bolts snap to their open poses.
		d2.PushButton();
		EngineHost.Tick();
		Assert.True(puzzle.unlocked && slide.transform.localPosition.x == 0);
		Assert.True(d1.transform.rotation == Quaternion.Euler(0, 0, 180) && d2.transform.rotation == Quaternion.Euler(0, 0, 300));
		Assert.All(puzzle.kolicky, k => Assert.Equal(1.12f, k.transform.localPosition.y, 3));
		d1.SendMessage("OnLeftClick");
		// Once unlocked, a click no longer moves dial 1.
		Assert.Equal(4, d1.position);
		slide.SendMessage("OnLeftClick");
		EngineHost.Tick();
		// Clicking the slide moves it to x = 2.3; after 0.5 s the panel hides and the player,
		// audio and UI come back.
		Assert.True(panel.activeSelf && Mathf.Abs(slide.transform.localPosition.x - 2.3f) < 1e-3f);
		EngineHost.Run(0.5f);
		Assert.False(panel.activeSelf);
		Assert.True(toby.enabled && tobyAudio.enabled && ui.activeSelf);
	}

	[Fact]
	public void J82_L15SpikesKillAndRespawn()
	{
		var toby = Toby();
		Obj("spawner", 10, 2);
		var sounds = Sounds();
		var spike = Zone(Sounding<L15_spike>("spike"), 1, 1);
		spike.camShake = true; spike.camShakeStrength = 0.3f;
		// values holds 3, so the spike asks the audio player for clip index 3, seen below as s3.
		spike.objectsToSendMessage = new[] { sounds.gameObject }; spike.messagesToSend = new[] { "PlaySound" }; spike.values = new[] { 3f };
		var anim = Anim(toby);
		EngineHost.Tick();
		Assert.True(sounds.GetComponent<AudioSource>().played[0].name == "s3" && anim.GetBool("Death"));
		Assert.NotEqual(new Vector3(0, 0, -10), Camera.main.transform.position);
		toby.transform.position = new Vector3(3, 0, 0); EngineHost.Tick();
		toby.transform.position = Vector3.zero; EngineHost.Tick();
		// Leaving and stepping back on while dying must not kill the player a second time.
		Assert.Single(spike.GetComponent<AudioSource>().played); // no second death while dying
		EngineHost.Run(1.42f);
		// The screen stays clear until 1.42 s, turns opaque by 1.52 s, and the respawn flag
		// follows about 0.16 s later.
		Assert.Equal(0f, GUI.color.a);
		EngineHost.Run(0.1f);
		Assert.True(GUI.color.a == 1 && !anim.GetBool("respawn"));
		EngineHost.Run(0.16f);
		Assert.True(anim.GetBool("respawn"));
		Near(Vector3.zero, toby.transform.position);
		EngineHost.Run(0.2f);
		// The player is moved to the spawner at (10, 2) about 0.2 s after the respawn flag.
		Near(new Vector2(10, 2), toby.transform.position);
		EngineHost.Run(1.7f);
		Assert.Equal(1f, GUI.color.a);
		// The fade back out starts between 1.7 s and 1.8 s after the move.
		EngineHost.Run(0.1f);
		Assert.True(GUI.color.a < 1);
	}

	[Fact]
	public void J83_L16MineCartRide()
	{
		var toby = Toby();
		toby.tag = "Player";
		var follow = Camera.main.gameObject.AddComponent<Camera2DFollow>();
		follow.target = toby.transform.Find("cameraTobyFollowObject");
		var sounds = Sounds();
		var played = sounds.GetComponent<AudioSource>().played;
		var cart = Cart(toby.gameObject, 3);
		GameObject cartGo = cart.gameObject;
		var body = cart.GetComponent<Rigidbody2D>();
		cart.mainCamera = follow; cart._mainAudioPlayer = sounds;
		cart.stepOutPosition = Obj("stepOut", 5, 0, cartGo.transform).transform;
		Zone(Add<L16_stepIntoChecker>("stepIn"), 1, 1).mineCart = cart;
		var end = Zone(Add<L16_StepOutOfTheCartTrigger>("end", 20, 0), 1, 1);
		end.objectToSendMessage = cartGo; end.messageToSend = "StepOutOfTheCart"; end.delay = 0.5f;
		var atEnd = end.gameObject.AddComponent<L16_stepOutOfAtTheEnd>();
		atEnd.stepOutPosition = cart.stepOutPosition; atEnd.newPos = new Vector2(-2, 1);
		EngineHost.Tick();
		// Stepping into the cart plays s6, points the camera at the cart and disables the player,
		// placing him at (2.04, 0) in a cart at x = 3.
		Assert.True(played[0].name == "s6" && follow.target == cartGo.transform && !toby.enabled);
		Near(new Vector2(2.04f, 0), toby.transform.position);
		body.velocity = new Vector2(1, 0);
		Pad.PressButton("Jump"); EngineHost.Tick();
		// While the cart moves at 1 unit/s, Jump leaves him inside.
		Assert.Same(cartGo.transform, toby.transform.parent); // too fast to step out
		body.velocity = Vector2.zero;
		Pad.PressButton("Jump"); EngineHost.Tick();
		// At rest, Jump plays s7, frees the player and puts him at the step-out point (5, 0).
		Assert.True(played[1].name == "s7" && toby.enabled && toby.transform.parent == null);
		Near(new Vector2(5, 0), toby.transform.position);
		// ride again to the end: out at the moved step-out point
		toby.transform.position = Vector3.zero; EngineHost.Tick();
		cartGo.transform.position = new Vector3(21, 0, 0); EngineHost.Tick();
		Assert.Same(cartGo.transform, toby.transform.parent);
		EngineHost.Run(0.5f);
		// The end trigger moves the step-out point to the cart plus newPos: 21 + (-2, 1) gives
		// (19, 1), applied after the 0.5 s delay.
		Near(new Vector2(19, 1), toby.transform.position);
	}

	[Fact]
	public void J84_L16CartBrakesAndRumble()
	{
		Obj("_GM").AddComponent<ControllType>();
		var toby = Body();
		Add<Animator>("skeleton", 0, 0, toby.transform);
		var cart = Cart(toby, 0);
		cart.isPlayerInCart = true; cart.brakeForce = 5;
		var brake = cart._brakeSoundPlayer.GetComponent<AudioSource>();
		Zone(Add<L16_IsBreakingAllowed>("brakeZone", 10, 0), 2, 2).cartController = cart;
		Pad.SetAxis("Move Horizontal", -1);
		EngineHost.Tick(2);
		// The sum of volume and drag tests both at once: outside the zone, braking gives none of
		// either.
		Assert.Equal(0f, brake.volume + cart.wheel1.angularDrag);
		toby.transform.position = new Vector3(10, 0, 0);
		EngineHost.Tick(2);
		// In the zone a full brake gives a sum of 6; at -0.4 the axis is too weak to brake.
		Assert.Equal(6f, brake.volume + cart.wheel1.angularDrag);
		Pad.SetAxis("Move Horizontal", -0.4f);
		EngineHost.Tick(2);
		Assert.Equal(0f, brake.volume + cart.wheel2.angularDrag);

		var r = Sounding<L16_audioVolumeDistanceMineCart>("rumble", 13, 0);
		r.toby = toby;
		var rumble = r.GetComponent<AudioSource>();
		EngineHost.Tick();
		// The rumble is 0.4 with the player 3 units away at x = 10, and 0.7 at 1 unit away.
		Assert.Equal(0.4f, rumble.volume, 3);
		toby.transform.position = new Vector3(12, 0, 0); EngineHost.Tick();
		Assert.Equal(0.7f, rumble.volume, 3);
	}

	[Fact]
	public void J85_L17SeesawPlankDrops()
	{
		var plank = Add<Rigidbody2D>("plosina");
		plank.isKinematic = true;
		plank.gameObject.AddComponent<L17_houpackaPlosina>();
		EngineHost.Tick();
		plank.SendMessage("ReleasePlosina");
		// ReleasePlosina keeps the plank kinematic until 0.26 s and frees it by 0.32 s.
		EngineHost.Run(0.26f);
		Assert.True(plank.isKinematic);
		EngineHost.Run(0.06f);
		Assert.False(plank.isKinematic);
	}

	[Fact]
	public void J86_L18Saws()
	{
		GameObject prefabs = Holder();
		var saw = Add<L18_015_sawMover>("saw", 0, 0, prefabs.transform);
		saw.moveSpeed = 2;
		var a = Add<L18_sawSpawner>("sawSpawner", 10, 2);
		a.sawPF = saw.transform; a.respawnDelay = 1;
		var b = Add<L18_sawSpawner>("sawSpawner2", -10, 2);
		b.sawPF = saw.transform; b.randomDelay = true; b.randMin = b.randMax = 0.5f;
		// No saw appears in the first 2 s.
		EngineHost.Run(2);
		Assert.Equal(0, a.transform.childCount + b.transform.childCount);
		EngineHost.Tick(2);
		Transform first = a.transform.GetChild(0);
		// Spawner a, to the right, mirrors its saws to x scale -1; they move at 2 units/s.
		Assert.Equal(-1f, first.localScale.x);
		float x = first.position.x;
		EngineHost.Run(1);
		Assert.Equal(x + 2, first.position.x, 3);
		// Spawner a adds one saw per second and b one every 0.5 s; after 4 s more the first saw is
		// gone and a holds 5.
		Assert.True(a.transform.childCount == 2 && b.transform.childCount == 3);
		EngineHost.Run(4);
		Assert.True(first == null && a.transform.childCount == 5);
	}

	[Fact]
	public void J87_L18Seesaw()
	{
		var h = Sounding<L18_017_houpackaController>("houpacka");
		var a = h.GetComponent<AudioSource>();
		EngineHost.Tick();
		Assert.Equal(1f, a.volume);
		EngineHost.Run(1.04f);
		// The seesaw tilts to 15 degrees in about 1 s with sound, then falls silent.
		Assert.True(h.transform.rotation == Quaternion.Euler(0, 0, 15) && a.volume == 0);
		h.MoveHoupacka();
		EngineHost.Run(1);
		Assert.True(h.transform.rotation == Quaternion.identity && a.volume == 1); // 15 degrees a second
		EngineHost.Run(0.6f);
		// The next move passes 0 after 1 s at 15 degrees a second and stops at -8 within 0.6 s; 23
		// degrees back up take about 1.53 s.
		Assert.True(h.transform.rotation == Quaternion.Euler(0, 0, -8) && a.volume == 0);
		h.MoveHoupacka();
		EngineHost.Run(1.6f);
		Assert.Equal(Quaternion.Euler(0, 0, 15), h.transform.rotation);
	}

	[Fact]
	public void J88_L18BatteringRamHitSound()
	{
		var sounds = Sounds();
		var played = sounds.GetComponent<AudioSource>().played;
		var body = Add<Rigidbody2D>("beranidlo");
		body.gameObject.AddComponent<L18_beranidloSoundPlayer>()._mainAudioPlayer = sounds;
		void Speed(float v) { body.velocity = new Vector2(v, 0); EngineHost.Tick(); }
		Speed(1); Speed(0.5f);
		Assert.Empty(played); // slowing at or below 1.1 is no hit
		// The drop from 3 to -2.5 plays s6; the next change in the same second adds nothing, and
		// after 1 s the 2 to 1.5 drop plays again.
		Speed(3); Speed(-2.5f); Speed(2);
		Assert.Equal("s6", Assert.Single(played).name);
		EngineHost.Run(1);
		Speed(1.5f);
		Assert.Equal(2, played.Count);
	}
}
