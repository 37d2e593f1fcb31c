/*
 * Drives the level 7 to 14 scripts through a stepped engine host and checks positions, sounds,
 * animator flags and camera shake against time. Each test builds its scene from bare objects,
 * wires the component's public fields by hand, then advances time with EngineHost.Tick or
 * EngineHost.Run. Timings are pinned by pairs of runs on either side of the expected moment:
 * Run(0.95f) then Run(0.1f) means the event falls between 0.95 s and 1.05 s. The lerp checks use
 * 0.02 s steps, so 0.2 s is 10 steps.
 */
using System;
using UnityEngine;
using Xunit;

public class Levels07to14Tests : GameTest
{
	/// <summary>
	/// Passes when a lies in the closed range e ± tol; the default 0.02 allows for one step of
	/// drift in the timed checks.
	/// </summary>
	static void Near(float e, float a, float tol = 0.02f) { Assert.InRange(a, e - tol, e + tol); }
	/// <summary>How far the shaker has pushed the main camera off its rest at (0,0).</summary>
	static float CamOff() { Vector3 p = Camera.main.transform.position; return Mathf.Abs(p.x) + Mathf.Abs(p.y); }

	[Fact]
	public void J61_SandstormWind()
	{
		// The player must exist before the storm runs, because the second storm sets its
		// isOnSwingPlatform flag, checked below.
		PlayerControllerTouchLayer toby = Toby();
		Transform storms = Obj("sandStorm").transform;
		var holder = Holder();
		Obj("storm", 0, 0, holder.transform).AddComponent<L07_sandStormParent>();
		// The spawner's own position (5, 2) becomes the spawn point of each storm, as the position
		// check two lines down shows.
		var sp = Add<AudioSource>("spawner", 5, 2).gameObject.AddComponent<L07_sandStormSpawner>();
		sp.stormPrefab = holder.transform.Find("storm");
		EngineHost.Tick(2);
		Assert.Equal(1, storms.childCount);
		Assert.Equal(new Vector3(5, 2, 0), storms.GetChild(0).position);
		// Gravity stays untouched for the first 5 s of a storm and turns to a -3 sideways push
		// between 4.95 s and 5.05 s.
		EngineHost.Run(4.95f);
		Assert.Equal(0f, Physics2D.gravity.x);
		EngineHost.Run(0.1f);
		Assert.Equal(new Vector2(-3, -9.81f), Physics2D.gravity);
		Assert.Equal(0.8f, sp.GetComponent<AudioSource>().volume);
		// The wind and its 0.8 volume last 10 s, after which gravity and volume go back to rest.
		EngineHost.Run(10);
		Assert.Equal(new Vector2(0, -9.81f), Physics2D.gravity);
		Assert.Equal(0f, sp.GetComponent<AudioSource>().volume);
		// The next storm comes about 40 s after the first: 2 ticks plus 4.95 + 0.1 + 10 + 24.9 s
		// still shows one child, and 0.1 s more shows two.
		EngineHost.Run(24.9f);
		Assert.Equal(1, storms.childCount);
		EngineHost.Run(0.1f);
		Assert.Equal(2, storms.childCount);
		Assert.True(toby.isOnSwingPlatform);
		// DestroyStorm takes the storm's child out of the container; the count drops by one after
		// a tick.
		storms.GetChild(0).SendMessage("DestroyStorm");
		EngineHost.Tick();
		Assert.Equal(1, storms.childCount);
	}

	[Fact]
	public void J62_SpinningSaw()
	{
		var saw = Add<L07_saw01>("saw");
		saw.speed = 90;
		EngineHost.Run(1);
		// At 90 degrees per second one second turns the saw to about 90; clearing isRunning must
		// freeze it there.
		Near(90, saw.transform.eulerAngles.z, 0.5f);
		saw.isRunning = false;
		EngineHost.Run(1);
		Near(90, saw.transform.eulerAngles.z, 0.5f);
	}

	[Fact]
	public void J63_WormSwallowsTheKey()
	{
		GameObject key = Obj("key"), sw = Obj("switchKey");
		sw.SetActive(false);
		var worm = Zone(Add<L08_bigWormDestrKeyRemove>("worm"), 2, 2);
		worm.key = key;
		worm.switchKey = sw;
		Body("toby");
		EngineHost.Tick();
		// The key is hidden on the first tick of overlap, and the switch key only appears between
		// 1.9 s and 2.05 s later.
		Assert.False(key.activeSelf);
		EngineHost.Run(1.9f);
		Assert.False(sw.activeSelf);
		EngineHost.Run(0.15f);
		Assert.True(sw.activeSelf);
	}

	/// <summary>
	/// Builds a tower rig: a container with an AudioSource and the mover T, a Tower child at x =
	/// -1, and n waypoints posA, posB, … at x = 0, 1, … and height y. It returns the Tower so a
	/// test can read where it stands.
	/// </summary>
	static Transform Tower<T>(int n, float y) where T : Component
	{
		var go = Obj("towers");
		go.AddComponent<AudioSource>();
		go.AddComponent<T>();
		Obj("Tower", -1, 0, go.transform);
		for (int i = 0; i < n; i++) Obj("pos" + (char)('A' + i), i, y, go.transform);
		return go.transform.Find("Tower");
	}

	[Fact]
	public void J64_TowersCyclePositions()
	{
		// Three rigs with 4, 3 and 2 waypoints at heights 10, 20 and 30, so tower i cycles through
		// 4 − i stops.
		var towers = new[] { Tower<L08_movingTower>(4, 10), Tower<L08_movingTower2>(3, 20), Tower<L08_movingTower3>(2, 30) };
		EngineHost.Tick();
		for (int step = 0; step < 6; step++)
		{
			for (int i = 0; i < 3; i++)
			{
				// After step moves, tower i sits at waypoint step % (4 − i); at step 5 the towers
				// stand at x 1, 2 and 1. Each move plays one sound, so the count equals step.
				Assert.Equal(new Vector3(step % (4 - i), 10 * (i + 1), 0), towers[i].position);
				Assert.Equal(step, towers[i].parent.GetComponent<AudioSource>().played.Count);
			}
			// The first wait is 1.05 s to cover the first move landing just after 1 s; later moves
			// come every 1 s.
			EngineHost.Run(step == 0 ? 1.05f : 1);
		}
	}

	[Fact]
	public void J64_CollapsingPlatformsRespawn()
	{
		var holder = Holder();
		var sp = Add<L08_collapsingPlatformsSpawner>("spawner");
		sp.parent = Obj("platforms");
		for (int i = 1; i <= 9; i++)
		{
			// The spawner names its nine platform and position fields by number, so they are set
			// by reflection: platform0i is the prefab, posPlatform0i sits at (i, 3).
			typeof(L08_collapsingPlatformsSpawner).GetField("platform0" + i).SetValue(sp, Obj("Platform_Collapsing0" + i, 0, 0, holder.transform));
			typeof(L08_collapsingPlatformsSpawner).GetField("posPlatform0" + i).SetValue(sp, Obj("pos" + i, i, 3));
		}
		// Platforms appear between 1.45 s and 1.55 s; none exists before.
		EngineHost.Run(1.45f);
		Assert.Null(GameObject.Find("Platform_Collapsing01(Clone)"));
		EngineHost.Run(0.1f);
		Assert.Equal(9, sp.parent.transform.childCount);
		GameObject fallen = GameObject.Find("Platform_Collapsing05(Clone)");
		Assert.Equal(new Vector3(5, 3, 0), fallen.transform.position);
		// Dropping platform 5 to y = -20 stands in for a fall; RespawnPlatforms then swaps it
		// about 1 s later for a fresh one at its slot.
		fallen.transform.position = new Vector3(5, -20, 0);
		sp.SendMessage("RespawnPlatforms");
		EngineHost.Run(0.95f);
		Assert.True(fallen != null);
		EngineHost.Run(0.1f);
		Assert.True(fallen == null);
		Assert.Equal(9, sp.parent.transform.childCount);
		Assert.Equal(new Vector3(5, 3, 0), GameObject.Find("Platform_Collapsing05(Clone)").transform.position);
	}

	[Fact]
	public void J65_PitShadowFade()
	{
		var shadow = Add<SpriteRenderer>("shadow");
		shadow.material.color = new Color(0.2f, 0.1f, 0, 1);
		Zone(Add<L08_pitShadowFade>("pit"), 2, 2).shadow = shadow.gameObject;
		GameObject toby = Body("toby", 5);
		At(toby, 0);
		EngineHost.Run(0.45f);
		// Alpha holds at 1 for the first 0.45 s after entering, then falls to about 0 within 3 s
		// while the red channel stays as set.
		Assert.Equal(1f, shadow.material.color.a);
		EngineHost.Run(3);
		Near(0, shadow.material.color.a, 0.01f);
		Assert.Equal(0.2f, shadow.material.color.r);
		At(toby, 5);
		// Leaving mirrors entering: the same wait, then a fade back to full alpha.
		EngineHost.Run(0.45f);
		Near(0, shadow.material.color.a);
		EngineHost.Run(3);
		Near(1, shadow.material.color.a, 0.01f);
		// in and out within 0.5 s: the exit cancels the pending fade
		At(toby, 0);
		EngineHost.Run(0.2f);
		At(toby, 5);
		EngineHost.Run(2);
		Near(1, shadow.material.color.a, 0.01f);
	}

	[Fact]
	public void J66_LockPlatformsToggle()
	{
		var root = Obj("lock", 10, 0).transform;
		var p = Add<L09_LockPlatforms>("platform", 10, 0, root);
		p.posAObject = Obj("posA", 10, 0, root);
		p.posBObject = Obj("posB", 10, 3, root);
		p.speed = 5;
		EngineHost.Tick();
		p.SendMessage("MoveObject");
		EngineHost.Run(0.2f);
		// The platform closes a fixed share of the gap each 0.02 s step: at speed 5 each step
		// keeps 0.9 of it, so after 10 steps it is at 3·(1 − 0.9^10) ≈ 1.95.
		Near(3 * (1 - (float)Math.Pow(0.9f, 10)), p.transform.localPosition.y);
		EngineHost.Run(2.5f);
		Near(3, p.transform.localPosition.y, 0.001f);
		// A second MoveObject sends it back to posA; x must not change, as both points share x = 0
		// locally.
		p.SendMessage("MoveObject");
		EngineHost.Run(2.5f);
		Near(0, p.transform.localPosition.y, 0.001f);
		Assert.Equal(0f, p.transform.localPosition.x);
	}

	[Fact]
	public void J67_AvalancheChase()
	{
		MainCamera();
		var gate = Add<L04_gateOpen>("gate");
		gate.isGateOpen = true;
		var roll = Add<AudioSource>("roll", 0, 10).gameObject.AddComponent<L10_avalancheMove>();
		roll.gate = gate;
		roll.speed = 2;
		var aval = Add<AudioSource>("Avalanche").gameObject.AddComponent<L10_avalancheMover02>();
		aval.gameObject.AddComponent<BoxCollider2D>();
		aval.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		aval.camShakeDelay = 0.1f;
		aval.camShakeStrength = 0.3f;
		aval.camShakeDrag = 0.3f;
		Zone(Add<L10_RunAvalTrigger>("run", 3)).aval = aval;
		var setter = Zone(Add<L10_avalancheSpeedSetter>("setter", 2));
		setter.Avalanche = aval;
		setter.newSpeed = 4;
		var bg = Add<SpriteRenderer>("blueBg").gameObject.AddComponent<L10_blueBg>();
		var stop = Zone(Add<L10_StopAvalTrigger>("stop", 20));
		stop.aval = aval;
		stop.objects = new[] { bg.gameObject };
		stop.messages = new[] { "Fade" };
		GameObject toby = Body("toby", 3);
		EngineHost.Tick();
		// The camera is shaken on the very first tick, but by no more than 0.6 in x plus y.
		Assert.InRange(CamOff(), 1e-4f, 0.6f);
		Assert.True(aval.GetComponent<AudioSource>().isPlaying);
		EngineHost.Run(0.48f);
		Near(0.5f, aval.transform.position.x, 0.001f);
		// The roll stays at x = 0 while the gate is open and starts once OpenGate toggles it shut.
		Assert.Equal(0f, roll.transform.position.x);
		gate.SendMessage("OpenGate"); // toggles the gate shut
		EngineHost.Run(1);
		Near(3, aval.transform.position.x, 0.15f);
		// With the gate shut the roll moves 2 units in 1 s at speed 2, and its sound plays.
		Near(2, roll.transform.position.x, 0.05f);
		Assert.True(roll.GetComponent<AudioSource>().isPlaying);
		// Moving the player into the stop zone shows the blue background at once.
		At(toby, 20);
		Assert.True(bg.isVisible);
		// The avalanche sound stops between 1.45 s and 1.55 s later; then the shake settles below
		// 0.1 and the avalanche stays put.
		EngineHost.Run(1.45f);
		Assert.True(aval.GetComponent<AudioSource>().isPlaying);
		EngineHost.Run(0.1f);
		Assert.False(aval.GetComponent<AudioSource>().isPlaying);
		Assert.InRange(CamOff(), 1e-4f, 0.1f);
		float x = aval.transform.position.x;
		EngineHost.Run(1);
		Assert.Equal(x, aval.transform.position.x);
		// Its sound was started only once through the whole chase.
		Assert.Single(aval.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void J68_BlueOverlayFades()
	{
		var spr = Add<SpriteRenderer>("blueBg");
		var bg = spr.gameObject.AddComponent<L10_blueBg>();
		bg.fadeSpeed = 2;
		bg.SendMessage("Fade");
		// After 2.1 s at fadeSpeed 2 the tint is (0, 0.09, 1, 0.5); a second Fade takes alpha to 0
		// and keeps blue at 1.
		EngineHost.Run(2.1f);
		Color c = spr.color;
		Near(0, c.r);
		Near(0.09f, c.g);
		Near(1, c.b);
		Near(0.5f, c.a);
		bg.SendMessage("Fade");
		EngineHost.Run(2.1f);
		Near(0, spr.color.a);
		Near(1, spr.color.b);
	}

	[Fact]
	public void J69_BridgeAndSwingPlatform()
	{
		var bridge = Add<L04_gateOpen>("bridge");
		var closer = Zone(Add<L11_bridgeCloser>("closer"));
		closer.bridge = bridge.gameObject;
		closer.message = "OpenGate";
		GameObject toby = Body("toby");
		EngineHost.Tick();
		// The closer sends OpenGate once on entry; leaving and entering again must not toggle the
		// bridge back.
		Assert.True(bridge.isGateOpen);
		At(toby, 5);
		At(toby, 0);
		Assert.True(bridge.isGateOpen);

		GameObject prefab = Obj("Ropeplatform02", 0, 0, Holder().transform), swing = Obj("swing", 10);
		GameObject old = Obj("Ropeplatform02", 11, -2, swing.transform);
		var r = swing.AddComponent<L11_swingPtfRespawn>();
		r.swingPlatformPrefab = prefab;
		r.position = new Vector3(1, -2, 0);
		// Each respawn destroys the current platform and leaves one fresh clone at local (1, -2,
		// 0); a second pass checks the clone can itself be replaced.
		for (int i = 0; i < 2; i++)
		{
			r.SendMessage("RespawnSwingPlatform");
			EngineHost.Tick();
			Assert.True(old == null);
			Assert.Equal(1, swing.transform.childCount);
			old = swing.transform.GetChild(0).gameObject;
			Assert.Equal(new Vector3(1, -2, 0), old.transform.localPosition);
		}
	}

	[Fact]
	public void J70_Elevators()
	{
		var lift = Add<AudioSource>("lifts").gameObject.AddComponent<L12_elevatorLerp>();
		lift.elevator1 = Obj("e1", 0, 0);
		lift.elevator2 = Obj("e2", 3, 0);
		lift.posA = Obj("A", 9, 0);
		lift.posB = Obj("B", 9, 4);
		lift.posC = Obj("C", 9, 8);
		lift.speed = 5;
		EngineHost.Tick();
		lift.SendMessage("ChangeTargetPos");
		EngineHost.Run(0.5f);
		// Elevator 1 heads for posB (y 4) keeping 0.9 of the gap per step, elevator 2 for posC (y
		// 8) keeping 0.95; 25 steps give about 3.71 and 5.78.
		Near(4 * (1 - (float)Math.Pow(0.9f, 25)), lift.elevator1.transform.position.y);
		Near(8 * (1 - (float)Math.Pow(0.95f, 25)), lift.elevator2.transform.position.y);
		EngineHost.Run(5);
		Assert.True(lift.elevator1.transform.position == new Vector3(0, 4, 0));
		Assert.True(lift.elevator2.transform.position == new Vector3(3, 8, 0));
		// The second ChangeTargetPos sends both back to y = 0, so their heights sum to 0; each
		// change plays one sound.
		lift.SendMessage("ChangeTargetPos");
		EngineHost.Run(5.5f);
		Near(0, lift.elevator1.transform.position.y + lift.elevator2.transform.position.y, 0.001f);
		Assert.Equal(2, lift.GetComponent<AudioSource>().played.Count);

		var el = Add<AudioSource>("elevator").gameObject.AddComponent<L12_nextLevElevator>();
		// The first MoveDown lowers the elevator by 1; a second MoveDown leaves it at -1, and a
		// third takes it to about -5 with its sound still playing.
		el.SendMessage("MoveDown");
		EngineHost.Run(1);
		Near(-1, el.transform.localPosition.y, 0.001f);
		el.SendMessage("MoveDown");
		EngineHost.Run(1);
		Near(-1, el.transform.localPosition.y, 0.001f);
		el.SendMessage("MoveDown");
		EngineHost.Run(6);
		Assert.InRange(el.transform.localPosition.y, -5.021f, -5);
		Assert.True(el.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void J71_TilePuzzleArmsTheLever()
	{
		PlayerControllerTouchLayer toby = Toby();
		var paka = Obj("Paka01").AddComponent<paka03Controller>();
		var shower = Obj("puzzle");
		Transform bg = Obj("puzzleBG", 0, 20, shower.transform).transform;
		var ps = shower.AddComponent<L12_puzzleShower>();
		shower.AddComponent<AudioSource>();
		ps.Paka01 = paka.gameObject;
		var tiles = new L12_puzzleButtonClick[25];
		for (int i = 0; i < 25; i++)
		{
			// Tiles lie on a 5 × 5 grid: tile i at column i % 5, row i / 5.
			GameObject b = Obj("tile" + i, i % 5, i / 5, bg);
			b.AddComponent<Animator>();
			b.AddComponent<AudioSource>();
			b.AddComponent<SpriteRenderer>();
			(tiles[i] = b.AddComponent<L12_puzzleButtonClick>()).PuzzlePanel = ps;
		}
		ps.buttons = Array.ConvertAll(tiles, t => t.gameObject);
		var panel = Zone(Add<L12_puzzleMiniPanel>("panel"), 2, 2);
		panel._GM = GameObject.Find("_GM");
		panel.objectToControl = shower;
		panel.messageToSend = "PuzzleShowHide";
		EngineHost.Tick();
		// Pressing Use on the pad inside the zone slides the puzzle background from y = 20 to 0
		// and disables the player; stepping out reverses both.
		Pad.PressButton("Use");
		EngineHost.Tick();
		Assert.Equal(Vector3.zero, bg.localPosition);
		Assert.False(toby.enabled);
		At(toby.gameObject, 5);
		Assert.Equal(new Vector3(0, 20, 0), bg.localPosition);
		Assert.True(toby.enabled);
		At(toby.gameObject, 0);
		// The keyboard USE button opens it as well.
		Input.PressButton("USE");
		EngineHost.Tick();
		Assert.False(toby.enabled);
		// a tile turns once per 0.3 s however often it is clicked
		int p0 = tiles[0].actualPosition;
		tiles[0].SendMessage("OnLeftClick");
		tiles[0].SendMessage("OnLeftClick");
		// actualPosition cycles 1 to 4: p % 4 + 1 is one turn, so the second click in the same
		// instant is ignored.
		Assert.Equal(p0 % 4 + 1, tiles[0].actualPosition);
		// Each round waits 0.32 s, past the 0.3 s lockout, and four rounds can bring any tile to
		// 1, as a tile at 2 needs three turns.
		for (int round = 0; round < 4; round++)
		{
			EngineHost.Run(0.32f);
			for (int i = 0; i < 24; i++) if (tiles[i].actualPosition != 1) tiles[i].SendMessage("OnLeftClick");
		}
		EngineHost.Run(1.1f);
		Assert.True(bg.gameObject.activeSelf); // 24 of 25 is not solved
		while (tiles[24].actualPosition != 1) { EngineHost.Run(0.32f); tiles[24].SendMessage("OnLeftClick"); }
		// Solving hides the puzzle and frees the player between 0.95 s and 1.05 s after the last
		// turn, and activates the Paka object.
		EngineHost.Run(0.95f);
		Assert.True(bg.gameObject.activeSelf);
		Assert.False(paka.isPakaActive);
		EngineHost.Run(0.1f);
		Assert.False(bg.gameObject.activeSelf);
		Assert.True(toby.enabled);
		Assert.True(paka.isPakaActive);
		// Once solved, Use no longer reopens the puzzle, so the player stays enabled.
		Pad.PressButton("Use");
		EngineHost.Tick();
		Assert.True(toby.enabled);
	}

	[Fact]
	public void J72_PressAndGate()
	{
		MainCamera();
		var gate = Add<L13_gate>("gate");
		gate.posA = Obj("gA");
		gate.posB = Obj("gB", 0, -2);
		gate.speed = 4;
		Zone(Add<L13_gateCloser>("closer", 5)).gate = gate.gameObject;
		var press = Add<AudioSource>("press", 10, 5).gameObject.AddComponent<L13_bigPress>();
		AudioSource sound = press.GetComponent<AudioSource>();
		press.posA = Obj("pA", 10, 5);
		press.posB = Obj("pB", 10, 0);
		press.gate = press.objectToSendMessage = gate.gameObject;
		press.messageToSend = "OpenGate";
		press.speed = 5;
		press.camShake = true;
		press.camShakeDelay = 0.1f;
		press.camShakeStrength = 0.3f;
		press.camShakeDrag = 1;
		Body("toby", 5);
		EngineHost.Run(0.6f);
		// With the player in the closer zone the gate drops to posB at y = -2 within 0.6 s.
		Assert.Equal(-2f, gate.transform.position.y);
		press.SendMessage("RunPress");
		EngineHost.Tick();
		Assert.True(sound.isPlaying);
		Assert.InRange(CamOff(), 1e-4f, 0.6f);
		EngineHost.Run(1.1f);
		// The press reaches posB in under 1.1 s, stops its single sound and sends OpenGate, which
		// lifts the gate to 0.
		Assert.Equal(new Vector3(10, 0, 0), press.transform.position);
		Assert.False(sound.isPlaying);
		Assert.Single(sound.played);
		Assert.Equal(0f, gate.transform.position.y);
		press.SendMessage("RunPress");
		EngineHost.Tick();
		// A RunPress while the press is already down shakes nothing.
		Assert.InRange(CamOff(), 0, 1e-5f);
		press.SendMessage("ResetPosition");
		// ResetPosition holds the press down for about 2 s, then it is back at y = 5 by 2.05 s.
		EngineHost.Run(1.95f);
		Assert.Equal(0f, press.transform.position.y);
		EngineHost.Run(0.1f);
		Assert.Equal(5f, press.transform.position.y);
		EngineHost.Run(0.6f);
		// The closer zone shuts the gate again; a fresh OpenGate takes between 0.1 s and 0.7 s to
		// show.
		Assert.Equal(-2f, gate.transform.position.y);
		gate.SendMessage("OpenGate");
		EngineHost.Run(0.1f);
		Assert.Equal(-2f, gate.transform.position.y);
		EngineHost.Run(0.6f);
		Assert.Equal(0f, gate.transform.position.y);
	}

	[Fact]
	public void J73_DoorOpensAndReturns()
	{
		var door = Add<AudioSource>("door").gameObject.AddComponent<L13_door>();
		var dust = Add<ParticleSystem>("dust");
		door.posA = Obj("dA");
		door.posB = Obj("dB", 0, 1);
		door.returnBack = true;
		door.particles = new[] { dust };
		door.trigger = true;
		// Setting trigger starts the door on the next tick: dust plays and one sound is heard.
		EngineHost.Tick();
		Assert.True(dust.isPlaying);
		Assert.Single(door.GetComponent<AudioSource>().played);
		EngineHost.Run(1.9f);
		// It nears posB at 1 − 0.98^95 ≈ 0.85 after 95 steps; a second sound comes near 2 s, and
		// returnBack brings it to y = 0.
		Near(1 - (float)Math.Pow(0.98f, 95), door.transform.position.y);
		EngineHost.Run(0.15f);
		Assert.Equal(2, door.GetComponent<AudioSource>().played.Count);
		EngineHost.Run(5);
		Assert.Equal(0f, door.transform.position.y);
	}

	[Fact]
	public void J74_AxeWhoosh()
	{
		AudioClip whoosh = Clip("whoosh");
		var axe = Add<AudioSource>("axe");
		axe.gameObject.AddComponent<L13_axeSound>().whooshSound = whoosh;
		axe.SendMessage("PlayWhooshSound");
		Assert.Equal(new[] { whoosh }, axe.played);
	}

	[Fact]
	public void J75_FallingRocks()
	{
		MainCamera();
		var boulder = Add<Rigidbody2D>("boulder", 0, 5);
		boulder.isKinematic = true;
		var dust = Add<ParticleSystem>("dust");
		var bt = Zone(Add<L14_bouderTrigger>("boulderTrigger"), 2, 2);
		bt.boulder = boulder;
		bt.particles = dust;
		bt.camShake = true;
		bt.camShakeDelay = 0.5f;
		bt.camShakeStrength = 0.2f;
		var rock = Add<Animator>("rock", 10, 5);
		rock.Play("fallingRock_idle");
		rock.gameObject.AddComponent<AudioSource>();
		rock.gameObject.AddComponent<L14_fallingRockSound>();
		Zone(Add<L14_fallRockTrigger>("rockTrigger", 10)).fallingRockAnim = rock;
		GameObject toby = Body("toby");
		EngineHost.Tick();
		// Entering the boulder zone frees the boulder, plays the dust and shakes the camera at
		// once.
		Assert.False(boulder.isKinematic);
		Assert.True(dust.isPlaying);
		Assert.InRange(CamOff(), 1e-4f, 0.4f);
		At(toby, 10);
		// The rock's fall flag is set between 0.95 s and 1.05 s after entering, and respawn about
		// 2 s after the fall state starts.
		EngineHost.Run(0.95f);
		Assert.False(rock.GetBool("fall"));
		EngineHost.Run(0.1f);
		Assert.True(rock.GetBool("fall"));
		rock.Play("fallingRock_fall");
		EngineHost.Run(1.9f);
		Assert.False(rock.GetBool("respawn"));
		EngineHost.Run(0.1f);
		Assert.True(rock.GetBool("respawn"));
		// entering while the rock is not idle starts nothing
		rock.ResetTrigger("fall");
		At(toby, 0);
		At(toby, 10);
		EngineHost.Run(1.1f);
		Assert.False(rock.GetBool("fall"));
		rock.SendMessage("PlaySound");
		Assert.Single(rock.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void J76_CollapsingPlatform()
	{
		MainCamera();
		var plat = Add<Animator>("platform");
		plat.Play("L14_collapsPlatf_idle");
		AudioSource sound = plat.gameObject.AddComponent<AudioSource>();
		var c = Zone(plat.gameObject.AddComponent<L14_collapsePlatfController>());
		c.camShake = true;
		c.camShakeDelay = 0.5f;
		c.camShakeStrength = 0.2f;
		GameObject toby = Body("toby");
		EngineHost.Tick();
		// Entering sets shake, plays one sound and shakes the camera in the same tick.
		Assert.True(plat.GetBool("shake"));
		Assert.Single(sound.played);
		Assert.InRange(CamOff(), 1e-4f, 0.4f);
		// re-entry within 1 s while still idle does not shake again
		At(toby, 5);
		At(toby, 0);
		Assert.Single(sound.played);
		// The fall flag follows between 1.85 s and 2.0 s after the shake.
		EngineHost.Run(1.85f);
		Assert.False(plat.GetBool("fall"));
		EngineHost.Run(0.15f);
		Assert.True(plat.GetBool("fall"));
	}
}
