/*
 * Checks the level 04–07 scripts in the same way: small scenes built from the GameTest helpers and
 * local shorthands, fields filled by hand, and time advanced through EngineHost. Checks are placed
 * just before and just after each delay. Wired builds a component on an inactive object and fills
 * its fields before waking it. SendMessage calls handlers directly. Local functions inside the
 * tests repeat fixed input sequences, such as a batch of pulls, a step on and off a zone, or a
 * switch built with its parts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class Levels04to07Tests : GameTest
{
	// T added inactive and wired before it wakes
	static T Wired<T>(string name, System.Action<T> wire) where T : Component
	{
		GameObject go = Obj(name); go.SetActive(false);
		// wire runs while the object is still inactive. The SetActive(true) after it is what wakes
		// the component, so its wake-up code already sees the filled fields.
		T c = go.AddComponent<T>(); wire(c); go.SetActive(true); return c;
	}

	static AudioSource Snd(Component c) { return c.gameObject.AddComponent<AudioSource>(); }
	static ParticleSystem Ps(string name) { return Obj(name).AddComponent<ParticleSystem>(); }
	/// <summary>
	/// Y reads the world y, not the local one.
	/// </summary>
	static float Y(Component c) { return c.transform.position.y; }
	static void Run(float seconds) { EngineHost.Run(seconds); }
	/// <summary>
	/// Tick runs a number of whole frames, while Run runs frames for a span of seconds.
	/// </summary>
	static void Tick(int frames = 1) { EngineHost.Tick(frames); }

	[Fact]
	public void J51_TankPullsLowerTheBucketDoorOpens()
	{
		var door = Add<Door2Controller>("door02"); Snd(door);
		// With lerpMove off, the door moves between y 0 and y 3 at the fixed moveSpeed.
		door.posA = Obj("dA"); door.posB = Obj("dB", 0, 3); door.lerpMove = false; door.moveSpeed = 10;
		// The bucket body starts kinematic; ReleaseLano2 is what lets pulls start counting.
		var bucket = Obj("bucket").AddComponent<Rigidbody2D>(); bucket.isKinematic = true;
		var rope = Wired<L04_kyblLanoController>("kybl", k => { Snd(k); k.posA = Obj("kA").transform; k.posB = Obj("kB", 0, -2).transform; k.lano1 = Obj("lano1").transform; k.door = door; k.lano2 = bucket; k.moveSpeed = 50; });
		var tank = Wired<L04_nadrzController>("tank", t => { Snd(t); t.lano = Obj("lano", 0, 1, t).transform; t.mainLano = rope; t.waterParticle = Ps("water"); t.lanoKybl1 = bucket; t.lanoSpeed = 10; });
		// Pull sends n PullLever messages within a single frame and then waits.
		void Pull(int n, float wait) { for (int i = 0; i < n; i++) tank.SendMessage("PullLever"); Run(wait); }
		// One pull drops the tank's rope end by 0.1 within 0.2 s, plays one sound and starts the
		// water. A second later the rope end is back at y 1.
		Tick(); Pull(1, 0.2f);
		Assert.Equal(0.9f, Y(tank.lano), 3); Assert.Single(tank.GetComponent<AudioSource>().played); Assert.True(tank.waterParticle.isPlaying);
		Run(1);
		Assert.Equal(1f, Y(tank.lano), 3);
		Pull(5, 1.5f); // bucket still held: pulls don't count
		Assert.Equal(0, tank.pullsNumber);
		// ReleaseLano2 plays the bucket rope's sound once.
		rope.SendMessage("ReleaseLano2"); Tick();
		Assert.Single(rope.GetComponent<AudioSource>().played);
		// The door has not moved 0.96 s after the last pull of this series. 0.5 s later the bucket
		// rope is at posB, y -2, and the door is fully open at y 3.
		Pull(4, 1.5f); Pull(1, 0.96f);
		Assert.Equal(0f, Y(door));
		Run(0.5f);
		Assert.Equal(-2f, Y(rope.lano1), 3); Assert.Equal(3f, Y(door), 3);
		Pull(1, 1.5f); // a sixth pull: the door stays open, with no second sound
		Assert.Equal(3f, Y(door), 3); Assert.Single(door.GetComponent<AudioSource>().played);
		// OpenClose closes the door again; at moveSpeed 10 its 3 units take about 0.3 s.
		door.SendMessage("OpenClose"); Run(0.5f);
		Assert.Equal(0f, Y(door), 3);
	}

	[Fact]
	public void J52_LeverDrivenMovers()
	{
		var door = Add<L04_doorMoveUp>("door", 0, 1);
		var plat = Add<L04_movePlatforms>("plat"); plat.posA = Obj("pA", 0, 1); plat.posB = Obj("pB", 0, 5); plat.speed = 50;
		// startPositon 1 puts the lift at the second of its three positions.
		var lift = Add<L04_elevatorController>("lift"); lift.speed = 50; lift.startPositon = 1;
		lift.controlledObjectPositions = new[] { Obj("e0"), Obj("e1", 0, 4), Obj("e2", 0, 8) };
		var gate = Add<L04_gateOpen>("gate"); var src = Snd(gate);
		gate.angleA = 10; gate.angleB = 80; gate.speed = 100; gate.L10_bridge = Clip("bridge");
		float Z() => gate.transform.eulerAngles.z;
		// All three movers get their message in the same frame and then have one second to arrive.
		void Switch() { plat.SendMessage("switchPositions"); lift.SendMessage("Switch"); gate.SendMessage("OpenGate"); Run(1); }
		Tick();
		// After one frame the lift sits at y 4 and the gate at angleA, 10 degrees.
		Assert.Equal(4f, Y(lift)); Assert.Equal(10f, Z(), 2);
		// Two MoveUp messages bring the door from y 1 to 5.2.
		door.SendMessage("MoveUp"); door.SendMessage("MoveUp"); Switch();
		Assert.Equal(5.2f, Y(door), 3); Assert.Equal(5f, Y(plat)); Assert.Equal(8f, Y(lift));
		Assert.Equal(80f, Z(), 2); Assert.True(gate.isGateOpen); Assert.Equal("bridge", src.played.Single().name);
		// The lift steps to the next position and wraps around: y 4, then 8, then back to 0. The
		// platform returns to posA and the gate to angleA, closed.
		Switch();
		Assert.Equal(1f, Y(plat)); Assert.Equal(0f, Y(lift)); Assert.Equal(10f, Z(), 2); Assert.False(gate.isGateOpen);
	}

	[Fact]
	public void J53_L04Hazards()
	{
		AudioClip hit = Clip("hit"), loop = Clip("loop");
		// At speed 20, the 2 units between posA and posB take 0.1 s each way.
		var trap = Wired<L04_fallTrap>("trap", t => { Obj("posA", 0, 0, t); Obj("posB", 0, -2, t); Obj("Trap", 0, 0, t); Snd(t); t.particles = Ps("dust"); t.startDelay = t.delayDown = 1; t.delayUp = 2; t.moveSpeedDown = t.moveSpeedUp = 20; t.particleDelay = 0.1f; t.pressHitGround = hit; t.pressUpLoop = loop; });
		Transform crusher = trap.transform.Find("Trap"); var sound = trap.GetComponent<AudioSource>();
		var spikes = Obj("spikes").AddComponent<Animator>(); spikes.gameObject.AddComponent<L04_movingSpikes>().animSpeed = 2;
		// Before startDelay has passed the crusher stays at y 0, while the spikes already run at
		// animSpeed 2.
		Run(0.98f);
		Assert.Equal(0f, Y(crusher)); Assert.Equal(2f, spikes.speed);
		// By 1.28 s the crusher has reached posB, played the hit clip and started the dust. One
		// second later it is back up, with the loop clip set to loop but not playing.
		Run(0.3f);
		Assert.Equal(-2f, Y(crusher)); Assert.True(trap.particles.isPlaying); Assert.Equal(new[] { hit }, sound.played);
		Run(1);
		Assert.Equal(0f, Y(crusher)); Assert.Equal(new[] { hit, loop }, sound.played); Assert.True(sound.loop && !sound.isPlaying);

		// The crack clip is the third clip of the shared player.
		MainCamera(); var sfx = AudioPlayer("a", "b", "crack").GetComponent<AudioSource>();
		GameObject top = Obj("floorTop", 5), floor = Obj("floor", 5, 0, top.transform), plank = Obj("plank", 5, 0, floor.transform);
		var anim = floor.AddComponent<Animator>(); var body = plank.AddComponent<Rigidbody2D>(); var box = plank.AddComponent<BoxCollider2D>(); body.isKinematic = true;
		var check = Zone(floor.AddComponent<L04_stepOnChecker>(), 2);
		check.platformTopParent = top; check.platformParent = floor; check.platform = plank;
		check.delay = 0.5f; check.camShake = true; check.camShakeStrength = 0.5f;
		// Toby starts at y 3, above the 2 by 1 zone, so the first step is a real entry.
		var toby = Body("toby", 5, 3);
		// The crack comes between 0.48 and 0.58 s after the step. The collapse parameter is set
		// and the camera is off its home.
		Tick(); At(toby, 5); Run(0.46f);
		Assert.Empty(sfx.played);
		Run(0.1f);
		Assert.Equal("crack", sfx.played.Single().name); Assert.True(anim.GetBool("collapse"));
		Assert.NotEqual(new Vector3(0, 0, -10), Camera.main.transform.position);
		At(toby, 5, 3); At(toby, 5); Run(0.6f); // locked 2 s after the sound
		Assert.Single(sfx.played);
		// After a further 1.5 s the lock has passed, and a new step cracks again.
		Run(1.5f); At(toby, 5, 3); At(toby, 5); Run(0.6f);
		Assert.Equal(2, sfx.played.Count);
		// Collide frees the plank, making its body dynamic and turning its collider off.
		// DestroyParent removes floorTop by the next frame.
		floor.SendMessage("Collide"); floor.SendMessage("DestroyParent"); Tick();
		Assert.False(body.isKinematic || box.enabled); Assert.True(top == null);
	}

	[Fact]
	public void J54_L04Lamps()
	{
		MainCamera(); Color on = Color.white, off = Color.black;
		var lever = Add<L00_paka>("lever"); lever.paka_paka = lever.gameObject;
		var lever2 = Add<L04_paka>("lever2"); lever2.paka_paka = lever2.paka_svetlo = lever2.paka_svetloPosA = lever2.paka_svetloPosB = lever2.gameObject;
		var lamp = Obj("lamp").AddComponent<SpriteRenderer>(); var pl = lamp.gameObject.AddComponent<L04_pakaLight>();
		pl.paka = lever; pl.colorOn = on; pl.colorOff = off;
		var panel = Obj("panel").AddComponent<SpriteRenderer>(); var pn = panel.gameObject.AddComponent<L04_panelOnOff_light>();
		pn.paka = lever2.gameObject; pn.color1 = on; pn.color2 = off;
		var light = Zone(Obj("light", 9).AddComponent<Animator>()); light.gameObject.AddComponent<L04_LightTouch>();
		// A body named stone inside the light zone must not set touch; only toby's entry does.
		Body("stone", 9); Tick();
		Assert.Equal(off, lamp.color); Assert.Equal(off, panel.color); Assert.False(light.GetBool("touch"));
		// Each lamp follows its own lever: SetPakaActive plus one frame switches it from the off
		// colour to the on colour.
		lever.SendMessage("SetPakaActive"); lever2.SendMessage("SetPakaActive"); Body("toby", 9); Tick();
		Assert.Equal(on, lamp.color); Assert.Equal(on, panel.color); Assert.True(light.GetBool("touch"));
	}

	[Fact]
	public void J55_WaterAndCeiling()
	{
		var water = Zone(Add<L05_TriggerCogWater>("water"), 6, 6);
		// The rock has no cog tag. The water rises 0.2 for each tagged body inside: 0.4 for two
		// and 0.6 for three.
		Body("cog1", 1).tag = "cog"; Body("cog2", -1).tag = "cog"; Body("rock");
		var ceiling = Add<L05_stropMoving>("ceiling", 10, 5); var src = Snd(ceiling);
		ceiling.posA = Obj("cA", 10, 5); ceiling.posB = Obj("cB", 10, 2); ceiling.audioClips = new[] { Clip("grind") };
		Run(0.5f);
		// The ceiling stays at posA until ChangeTarget arrives.
		Assert.Equal(0.4f, Y(water), 3); Assert.Equal(5f, Y(ceiling));
		Body("cog3").tag = "cog"; ceiling.SendMessage("ChangeTarget");
		// 0.1 s is five frames of 0.02 s, each keeping 0.88 of the gap still left to posB.
		Run(0.1f);
		Assert.Equal(0.6f, Y(water), 3); Assert.Equal(3.583f, Y(ceiling), 3); // 2 + 3 * 0.88^5
		// Two more seconds close the gap, and the grind clip has played once.
		Run(2);
		Assert.Equal(2f, Y(ceiling), 3); Assert.Equal("grind", src.played.Single().name);
	}

	[Fact]
	public void J56_TimedSwitchesOpenTheCeilingDoor()
	{
		MainCamera(); var sfx = AudioPlayer("off", "on").GetComponent<AudioSource>();
		L06_switch Switch(float x)
		{
			// Each switch gets a Button sprite child, its own source, a 1 by 1 zone and a light
			// circle renderer on itself.
			var go = Obj("switch", x); Obj("Button", x, 0, go.transform).AddComponent<SpriteRenderer>(); Snd(go.transform);
			var s = Zone(go.AddComponent<L06_switch>()); s.lightCircle = go.AddComponent<SpriteRenderer>(); return s;
		}
		L06_switch s1 = Switch(0), s2 = Switch(5);
		var lever = Add<L00_paka>("lever"); lever.paka_paka = lever.gameObject;
		// posA and posB are the same object, so the door never moves. Its played list is the only
		// sign that it was told to open.
		var door = Add<Door2Controller>("miniPuzzle"); var opened = Snd(door).played; door.posA = door.posB = Obj("d");
		var anim = Obj("ceiling").AddComponent<Animator>(); anim.gameObject.AddComponent<L06_CeilingDoor>().miniPuzzle = door;
		var ctl = Add<L06_timingSwitchesController>("timing");
		ctl.switch1 = s1; ctl.switch2 = s2; ctl.ceilingDoorSwitch = lever; ctl.colorOn = Color.white;
		ctl.doorLight1 = Obj("l1").AddComponent<SpriteRenderer>(); ctl.doorLight2 = Obj("l2").AddComponent<SpriteRenderer>();
		ctl.lightCircle1 = Obj("c1"); ctl.lightCircle2 = Obj("c2");
		// Toby starts at x 0, inside the first switch's zone.
		var toby = Body("toby");
		// The first frame wakes everything, and USE then needs one more frame to register.
		Tick(); Input.PressButton("USE"); Tick();
		Assert.True(s1.isSwitchOn && ctl.lightCircle1.activeSelf); Assert.Equal(Color.white, ctl.doorLight1.color); Assert.Equal("on", sfx.played.Single().name);
		Run(1.05f); // one switch alone times out
		Assert.False(s1.isSwitchOn || ctl.lightCircle1.activeSelf || lever.isPakaActive); Assert.Equal(Color.clear, ctl.doorLight1.color); Assert.Equal("off", sfx.played[1].name);
		// USE turns the first switch on again. Toby then walks to the second switch and uses the
		// pad; with both on at once, the ceiling lever becomes active.
		Input.PressButton("USE"); Tick(); At(toby, 5); Pad.PressButton("Use"); Tick();
		Assert.True(s2.isSwitchOn && lever.isPakaActive);
		// Both switches time out again, but the second door light keeps its on colour.
		Run(1.1f);
		Assert.False(s1.isSwitchOn || s2.isSwitchOn); Assert.Equal(Color.white, ctl.doorLight2.color);
		// OpenDoor sets open at once, while the miniPuzzle door's sound follows between 1.96 and
		// 2.06 s later.
		anim.SendMessage("OpenDoor"); Run(1.96f);
		Assert.True(anim.GetBool("open")); Assert.Empty(opened);
		Run(0.1f);
		Assert.Single(opened);
	}

	[Fact]
	public void J57_SequencePuzzle()
	{
		PlayerControllerTouchLayer toby = Toby();
		GameObject hints = Obj("hints"), ui = Obj("UI"), pg = Obj("puzzle");
		// All three start hidden. ButtonDown while toby is inside the 3 by 3 panel zone shows the
		// puzzle.
		hints.SetActive(false); ui.SetActive(false); pg.SetActive(false);
		var hint = hints.AddComponent<L06_puzzleController>();
		var gate = Obj("gate").AddComponent<Animator>(); gate.gameObject.AddComponent<L06_CeilingDoor>();
		var panel = Zone(Add<L06_puzzlePanel>("panel"), 3, 3); panel.puzzle = pg;
		var p = pg.AddComponent<L06_puzzle>();
		// 24 buttons named 1 to 24, each under the puzzle at its origin.
		p.buttons = Enumerable.Range(1, 24).Select(n => Obj(n + "", 0, 0, p)).ToArray();
		foreach (GameObject b in p.buttons) { b.AddComponent<SpriteRenderer>(); b.AddComponent<L06_puzzleButton>().puzzleController = pg; }
		// Seven covers at local x -1.2; an opened cover moves to x 0.
		p.covers = Enumerable.Range(0, 7).Select(n => Obj("cover", -1.2f, 0, p)).ToArray();
		p.isButtonsPushed = new bool[24]; p.isCoversOpened = new bool[6];
		p.gateToOpen = gate.gameObject; p.puzzleWhiteHintControl = hint; p.UIcontrols = ui; p.miniPuzzlePanelTrigger = panel.GetComponent<BoxCollider2D>();
		Tick(); Input.PressButton("ButtonDown"); Tick(2);
		Assert.True(pg.activeSelf);
		toby.enabled = false; // as the puzzle view holds him
		// Even numbers go through PushButton and odd numbers through OnLeftClick, so both ways of
		// pushing are used.
		void Push(params int[] ns) { foreach (int n in ns) p.buttons[n - 1].SendMessage(n % 2 == 0 ? "PushButton" : "OnLeftClick"); }
		// After the five right buttons the hint value is 21, and cover flags 2 to 6 are set but
		// not the first.
		Push(1, 4, 6, 11, 14); Run(1.5f);
		Assert.Equal(21, hint.maxPositionNum); Assert.Equal(new[] { false, true, true, true, true, true }, p.isCoversOpened);
		Assert.Equal(0f, p.covers[2].transform.localPosition.x);
		Push(2); Run(0.26f); // wrong: all close 0.3 s later
		Assert.True(p.isCoversOpened[5]);
		// Closing also resets the hint value to 1 and turns button 2 back to white.
		Run(0.06f);
		Assert.DoesNotContain(true, p.isCoversOpened); Assert.Equal(1, hint.maxPositionNum); Assert.Equal(Color.white, p.buttons[1].GetComponent<SpriteRenderer>().color);
		// The full sequence ending with 21 brings the hint value to 25 and opens every cover, and
		// 24 completes the combination.
		Push(1, 4, 6, 11, 14, 21);
		Assert.Equal(25, hint.maxPositionNum); Assert.DoesNotContain(false, p.isCoversOpened);
		Push(24);
		Assert.True(p.isCombinationOK && ui.activeSelf);
		// About 0.4 s after success the gate opens, toby is enabled again and the panel trigger is
		// turned off. 0.1 s later the puzzle object is gone.
		Run(0.36f);
		Assert.False(gate.GetBool("open") || toby.enabled);
		Run(0.06f);
		Assert.True(gate.GetBool("open") && toby.enabled && !p.miniPuzzlePanelTrigger.enabled);
		Run(0.1f);
		Assert.True(pg == null);
	}

	[Fact]
	public void J58_CreakingWood()
	{
		var wood = Zone(Add<L06_woodCreaking>("wood")); var src = Snd(wood);
		wood.sounds = new[] { Clip("c0"), Clip("c1"), Clip("c2") };
		var toby = Body("toby", 5);
		// Step enters and leaves the zone in 0.04 s.
		void Step() { At(toby, 0); At(toby, 5); }
		// Each of the eight steps plays one clip. With three clips to choose from, they must not
		// all be the same.
		for (int i = 0; i < 8; i++) Step();
		Assert.Equal(8, src.played.Count); Assert.True(src.played.Distinct().Count() > 1);
		// PlaySoundOff silences steps until PlaySoundOn arrives.
		wood.SendMessage("PlaySoundOff"); Step();
		Assert.Equal(8, src.played.Count);
		wood.SendMessage("PlaySoundOn"); Step();
		Assert.Equal(9, src.played.Count);
	}

	[Fact]
	public void J59_SandWormsLeap()
	{
		var worm = Obj("worm", 0, -3).AddComponent<Animator>();
		// The trigger sits at x 0, and toby's body is inside it from the start.
		var trig = Zone(Wired<L07_SandWormTrigger>("wormTrigger", t => { t.sandWorm = worm.gameObject; Snd(t); }));
		var big = Obj("bigWorm", 20).AddComponent<Animator>(); var bigSrc = Snd(big); big.gameObject.AddComponent<L07_bigSandWorm>();
		var anim = Obj("sandWorm", 10).AddComponent<Animator>(); var src = Snd(anim);
		var sw = Zone(anim.gameObject.AddComponent<SandWorm>()); sw.jumpDelay = 0.5f; sw.wormTouch = Clip("touch"); sw.wormJump = Clip("jump");
		sw.particleTouch = Ps("pt"); sw.particleJump = Ps("pj"); sw.particleFall = Ps("pf");
		var toby = Body("toby");
		// The small worm jumps between 0.46 and 0.56 s, with one trigger sound.
		Run(0.46f);
		Assert.False(worm.GetBool("SandCreatureJump"));
		Run(0.1f);
		Assert.True(worm.GetBool("SandCreatureJump") && !big.GetBool("jump")); Assert.Single(trig.GetComponent<AudioSource>().played);
		// The big worm jumps by 1.06 s without any contact, then again between 4.96 and 5.16 s.
		Run(0.5f);
		Assert.True(big.GetBool("jump")); Assert.Single(bigSrc.played);
		Run(3.9f);
		Assert.Single(bigSrc.played);
		Run(0.2f);
		Assert.Equal(2, bigSrc.played.Count);
		// Entering the SandWorm zone plays the touch clip. About jumpDelay later the jump clip and
		// particles follow, and the fall particles play by 1.82 s.
		At(toby, 10);
		Assert.Equal("touch", src.played.Single().name);
		Run(0.56f);
		Assert.True(anim.GetBool("jump") && sw.particleJump.isPlaying); Assert.Equal("jump", src.played[1].name);
		Run(1.24f);
		Assert.True(sw.particleFall.isPlaying);
		At(toby, 15); At(toby, 10); // cooling down: no touch
		Assert.Equal(2, src.played.Count);
		// Once the cooldown is over, a new entry plays touch again.
		Run(3.2f); At(toby, 15); At(toby, 10);
		Assert.Equal("touch", src.played[2].name);
	}

	[Fact]
	public void J60_DriftingPlatforms()
	{
		// The holder is inactive, so the two template movers under it never run; only their clones
		// move.
		GameObject prefabs = Holder();
		var right = Add<L07_platformMover>("R", 0, 0, prefabs.transform); var left = Add<L07_platformMover>("L", 0, 0, prefabs.transform);
		right.speed = left.speed = 2; left.directionRight = false;
		var sp = Add<L07_platformSpawner>("spawner"); sp.L07_movingPlatformPrefab = right.transform; sp.L07_movingPlatform2Prefab = left.transform;
		sp.spawnPoint = Obj("spawn", 3, 1); sp.Timer = 1; sp.randMin = 0.4f; sp.randMax = 1.8f;
		// Each entry pairs a clone with the time it was first seen.
		var spawned = new List<(L07_platformMover p, float t)>();
		// 600 frames of 0.02 s cover 12 s.
		for (int f = 0; f < 600; f++)
		{
			Tick();
			// Clones are named R(Clone) or L(Clone). Renaming each one found to p means a later
			// Find only sees newer clones.
			GameObject c = GameObject.Find("R(Clone)") ?? GameObject.Find("L(Clone)");
			if (c != null) { c.name = "p"; spawned.Add((c.GetComponent<L07_platformMover>(), Time.time)); }
		}
		// The first platform comes at Timer, 1 s.
		Assert.Equal(1f, spawned[0].t, 1);
		// The bounds are Timer + randMin = 1.4 s and Timer + randMax = 2.8 s, with 0.02 s of slack
		// for one frame.
		for (int i = 1; i < spawned.Count; i++) Assert.InRange(spawned[i].t - spawned[i - 1].t, 1.4f, 2.82f);
		// Both templates must have been used.
		Assert.Contains(spawned, s => s.p.directionRight); Assert.Contains(spawned, s => !s.p.directionRight);
		foreach (var (p, t) in spawned)
		{
			// Every clone starts at spawn x 3 and drifts 2 units per second in its direction,
			// keeping y 1.
			Assert.Equal(3 + (p.directionRight ? 2 : -2) * (Time.time - t), p.transform.position.x, 0.05f); Assert.Equal(1f, Y(p));
		}
	}
}
