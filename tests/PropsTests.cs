/*
 * Exercises level props and the evil-twin scenes by building each scene from bare game objects,
 * advancing simulated time with Run and Tick, and asserting positions, played clips, animator
 * flags and object lifetimes. Scripts that must not start before their references are set are
 * built under an inactive parent, or on an inactive object that is switched on afterwards. Many
 * waits are chosen to land just before and just after a delay or step, so that a pair of asserts
 * brackets the moment it fires.
 */
using System;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class PropsTests : GameTest
{
	/// <summary>
	/// World x of a component's transform, used to read the positions of moving props.
	/// </summary>
	static float X(Component c) { return c.transform.position.x; }

	[Fact]
	public void J32_SelfDrivenAndOneWayPlatforms()
	{
		// The rig stays inactive so the platform script's Awake and Start wait until platform,
		// posA, posB and the particle are assigned, and run only when the rig is switched on.
		GameObject rig = Obj("rig");
		rig.SetActive(false);
		var hor = Add<MovingHorPlatform>("mover", 0, 0, rig.transform);
		AudioSource clank = hor.gameObject.AddComponent<AudioSource>();
		// Builds a marker transform under the rig at the given x, so the platform and both end
		// points share the inactive parent.
		Func<float, Transform> at = x => Obj("spot", x, 0, rig.transform).transform;
		hor.platform = at(0); hor.posA = at(-1); hor.posB = at(5);
		hor.particle1 = Obj("dust").AddComponent<ParticleSystem>();
		hor.moveSpeed = 2; hor.startDelay = 1; hor.switchDelay = 2;
		rig.SetActive(true);
		var ver = Add<L02_VerticalMovPlatform>("lift");
		AudioSource hum = ver.gameObject.AddComponent<AudioSource>();
		ver.posA = Obj("VA").transform; ver.posB = Obj("VB", 0, 3).transform;
		ver.particles = Obj("spark").AddComponent<ParticleSystem>();
		var spin = Add<_010_KolotocController>("carousel");
		spin.gameObject.AddComponent<Rigidbody2D>(); spin.rotateSpeed = 40; spin.directionRight = false;
		// At 0.95 s, just under startDelay 1, the platform has already been placed at posA (-1)
		// although it was built at 0, and no clank has played. The carousel's angular velocity is
		// -rotateSpeed because directionRight is false.
		Run(0.95f);
		Assert.Equal(-1f, X(hor.platform), 3);
		Assert.Empty(clank.played);
		Assert.Equal(-40f, spin.GetComponent<Rigidbody2D>().angularVelocity);
		// At 1.95 s the move has started with one clank. Moving from -1 at moveSpeed 2 for about
		// 0.95 s gives -1 + 2 × 0.95 = 0.9, inside the asserted 0.8 to 1.
		Run(1);
		Assert.Single(clank.played);
		Assert.InRange(X(hor.platform), 0.8f, 1f);
		// At 2.05 s the vertical lift has played its hum once and started its particles.
		Run(0.1f);
		Assert.Single(hum.played);
		Assert.True(ver.particles.isPlaying);
		// At 3.05 s a second clank has played and the dust particle is running, with the platform
		// at 2.8 to 3.
		Run(1);
		Assert.True(hor.particle1.isPlaying);
		Assert.Equal(2, clank.played.Count);
		Assert.InRange(X(hor.platform), 2.8f, 3f);
		// After 5 more seconds the lift has played its hum a second time and sits at y 1.9 to
		// 2.05, between posA at 0 and posB at 3.
		Run(5);
		Assert.Equal(2, hum.played.Count);
		Assert.InRange(ver.transform.position.y, 1.9f, 2.05f);

		// The one-way zone sits at x 10 under the ledge at (10, 1). A body standing in the zone
		// for two ticks disables the ledge collider, and moving it to x 20 re-enables the collider
		// after one tick.
		var oneWay = Zone(Add<oneWaycolider>("gap", 10));
		oneWay.platform = Obj("ledge", 10, 1).AddComponent<BoxCollider2D>();
		GameObject toby = Body("toby", 10);
		Tick(2);
		Assert.False(oneWay.platform.enabled);
		toby.transform.position = new Vector3(20, 0, 0);
		Tick();
		Assert.True(oneWay.platform.enabled);
	}

	[Fact]
	public void J33_DriftingAndExpiringProps()
	{
		// The shelf is inactive so the template cloud never moves by itself. The spawner clones it
		// under sky, which is where the test reads the clouds from.
		GameObject shelf = Obj("shelf"), sky = Obj("sky");
		shelf.SetActive(false);
		var cloud = Add<cloudMover>("cloud", 0, 0, shelf.transform);
		cloud.speed = 2;
		cloud.gameObject.AddComponent<BoxCollider2D>();
		var spawner = Add<cloudSpawner>("spawner");
		spawner.cloud = cloud.transform; spawner.parent = sky;
		var edge = Zone(Add<CloudDestroyer>("edge", 8));
		// In 2D physics, trigger callbacks need a Rigidbody2D on one side, and the clouds carry
		// only a BoxCollider2D, so the edge gets a kinematic body.
		edge.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		edge.destroy = true;
		var rock = Add<ObjectMover>("rock");
		rock.moveDirection = Vector3.up; rock.speed = 2; rock.destroyAfterDelay = true; rock.Delay = 1;
		var puff = Add<destroyByTime>("puff");
		puff.time = 0.5f;
		// One tick lets the spawner create its first cloud, which becomes child 0 of sky.
		Tick();
		Transform first = sky.transform.GetChild(0);
		// At about 0.45 s the puff (time 0.5) still exists, and the rock moving up at speed 2 is
		// near y 0.9. The == null checks rely on Unity's equality operator, which treats destroyed
		// objects as null.
		Run(0.44f);
		Assert.False(puff.gameObject == null);
		Assert.InRange(rock.transform.position.y, 0.85f, 0.95f);
		// At about 0.55 s the puff has passed its 0.5 s lifetime and is destroyed.
		Run(0.1f);
		Assert.True(puff.gameObject == null);
		// At about 1.05 s the rock has passed Delay 1 and is destroyed. The first cloud, moving at
		// speed 2, is near x 2.1.
		Run(0.5f);
		Assert.True(rock.gameObject == null);
		Assert.InRange(X(first), 2f, 2.15f);
		// By about 3.15 s the spawner has added a second cloud, which is still near the start.
		Run(2.1f);
		Assert.Equal(2, sky.transform.childCount);
		Assert.InRange(X(sky.transform.GetChild(1)), 0.1f, 0.4f);
		// The first cloud has reached the destroyer at x 8 and is removed, leaving only the second
		// cloud under sky.
		Run(0.5f);
		Assert.True(first == null);
		Assert.Equal(1, sky.transform.childCount);
	}

	[Fact]
	public void J34_DecorMotion()
	{
		// The eye's renderer starts hidden, and InvertShader toggles its enabled flag: a 2 s
		// pause, then 0.5 s flashes.
		var eye = Add<SpriteRenderer>("eye");
		eye.enabled = false;
		var blink = eye.gameObject.AddComponent<InvertShader>();
		blink.pauseTime = 2; blink.flashTime = 0.5f;
		var bob = Add<Test_mathfSin>("leaf", 3, 1);
		bob.verticalSpeed = 2; bob.range = 0.5f;
		int frames = 0;
		// Counts ticks until the first flash. The asserted 100 to 102 ticks cover the 2 s pause.
		for (; !eye.enabled; frames++) Tick();
		Assert.InRange(frames, 100, 102);
		string seen = "";
		// After each uneven step the enabled state is sampled as one digit, and the whole blink
		// pattern is pinned as a string.
		foreach (float step in new[] { 0.06f, 0.06f, 0.08f, 0.1f, 0.1f, 0.9f, 0.08f, 0.08f, 0.14f, 0.48f })
		{
			Run(step);
			seen += eye.enabled ? 1 : 0;
		}
		Assert.Equal("1010110101", seen);
		// Test_mathfSin leaves x at 3 and sets local y to sin(time × verticalSpeed) × range.
		Assert.Equal(3f, bob.transform.localPosition.x);
		Assert.Equal(Mathf.Sin(Time.time * 2) * 0.5f, bob.transform.localPosition.y, 4);
	}

	[Fact]
	public void J35_RoofPress()
	{
		var roof = Add<roofPress01>("roof");
		AudioSource audio = roof.gameObject.AddComponent<AudioSource>();
		// The press starts at posA (y 5) and travels toward posB (y 2). The clips play in array
		// order: slam, then hit.
		roof.press = Obj("press", 0, 5); roof.posA = Obj("A", 0, 5); roof.posB = Obj("B", 0, 2);
		roof.audioClips = new[] { Clip("slam"), Clip("hit") };
		roof.delay = 0.5f; roof.particles = Obj("dust").AddComponent<ParticleSystem>(); roof.particleDelay = 0.2f;
		Tick();
		roof.SendMessage("RunPress");
		Run(0.3f);
		roof.SendMessage("RunPress"); // locked for 1 s
		// 0.45 s after the first RunPress is still inside delay 0.5, so nothing has played. The
		// second RunPress was ignored by the lock.
		Run(0.15f);
		Assert.Empty(audio.played);
		// At 0.9 s the slam and hit have played, the particles have started after particleDelay,
		// and the press is partway down between 5 and 2.
		Run(0.45f);
		Assert.Equal(new[] { "slam", "hit" }, audio.played.ConvertAll(c => c.name));
		Assert.True(roof.particles.isPlaying);
		Assert.InRange(roof.press.transform.position.y, 2.3f, 2.9f);
		// At 1.6 s a third clip (slam) has played and the press is back at posA, y 5.
		Run(0.7f);
		Assert.Equal(new[] { "slam", "hit", "slam" }, audio.played.ConvertAll(c => c.name));
		Assert.Equal(5f, roof.press.transform.position.y);
		// The lock from the first press has run out, so this press plays a fourth clip within 0.55
		// s.
		roof.SendMessage("RunPress");
		Run(0.55f);
		Assert.Equal(4, audio.played.Count);
	}

	[Fact]
	public void J36_PatrollingCreatures()
	{
		// Two MoveSwitcher zones, 1 wide and 10 tall, stand at x 3 and x 0.5.
		Zone(Obj("MoveSwitcher", 3).transform, 1, 10);
		Zone(Obj("MoveSwitcher", 0.5f).transform, 1, 10);
		var walker = Body("walker", 1.5f).AddComponent<L06_creatureMoving>();
		// The speed of 5000 never shows, because the asserted velocity is 1: the walker is held to
		// maxSpeed.
		walker.speed = 5000; walker.minSpeed = -1; walker.maxSpeed = 1;
		AudioSource steps = walker.gameObject.AddComponent<AudioSource>();
		var mover = Body("mover", 1.5f, 2).AddComponent<L13_creatureMover>();
		Rigidbody2D body = walker.GetComponent<Rigidbody2D>();
		// After 0.5 s both creatures went from 1.5 to about 2, one unit per second; the mover uses
		// its own defaults.
		Run(0.5f);
		Assert.Equal(1f, body.velocity.x);
		Assert.InRange(X(walker), 1.9f, 2.05f);
		Assert.InRange(X(mover), 1.9f, 2.05f);
		// both turn at the switcher at x 3; the one at x 0.5 is met within the 2 s lock and passed
		Run(3.5f);
		// Both creatures end up walking left with a flipped scale of -1.
		foreach (Component c in new Component[] { walker, mover })
		{
			Assert.InRange(X(c), -1.1f, -0.8f);
			Assert.Equal(-1f, c.transform.localScale.x);
		}
		Assert.Equal(-1f, body.velocity.x);
		walker.SendMessage("PlayWalkSound");
		Assert.Single(steps.played);
	}

	[Fact]
	public void J37_PadCursorOnPuzzlePanels()
	{
		PlayerControllerTouchLayer toby = Toby();
		AudioSource tobyAudio = Anim(toby).GetComponent<AudioSource>();
		// Four rows of three buttons stand at x 1, 2 and 3, with row r at y r + 2. Each row has
		// its own hint, which one puzzle controller moves over that row.
		var rows = new Transform[4][];
		var hints = new Transform[4];
		for (int r = 0; r < 4; r++)
		{
			hints[r] = Add<SpriteRenderer>("hint").transform;
			rows[r] = Array.ConvertAll(new[] { 1, 2, 3 }, i => Add<AudioSource>("" + i, i, r + 2).transform);
			foreach (Transform t in rows[r]) t.gameObject.AddComponent<SpriteRenderer>();
		}
		// The cursor stays inactive while its four controllers receive references, and is switched
		// on only after all panels are wired.
		GameObject cursor = Obj("cursor");
		cursor.SetActive(false);
		cursor.AddComponent<AudioSource>();
		var c3 = cursor.AddComponent<L03_puzzleHintController>();
		var c6 = cursor.AddComponent<L06_puzzleController>();
		var c12 = cursor.AddComponent<L12_puzzleController>();
		var c15 = cursor.AddComponent<L15_puzzleController>();
		// All four controllers share the ControllType found on the _GM object.
		c3._GM = c6._GM = c12._GM = c15._GM = GameObject.Find("_GM").GetComponent<ControllType>();
		c3.whiteHint = hints[0]; c6.whiteHint = hints[1]; c12.whiteHint = hints[2]; c15.whiteHint = hints[3];

		var p3 = Add<L03_puzzle>("puzzle3");
		c3.Puzzle = p3.gameObject; c3.positions = rows[0];
		c3.buttons = Array.ConvertAll(rows[0], t => t.gameObject.AddComponent<L03_puzzleButton>());
		// The first L03 button is renamed button01; pressing it is expected to set p3.button01.
		rows[0][0].name = "button01";
		c3.buttons[0].puzzleMainScript = p3;
		GameObject shadow = c3.buttons[0].znakShadow01 = Obj("shadow");
		shadow.SetActive(false);

		var p6 = Add<L06_puzzle>("puzzle6");
		p6.buttons = Array.ConvertAll(rows[1], t => t.gameObject);
		p6.isButtonsPushed = new bool[3]; p6.isCoversOpened = new bool[6];
		p6.covers = Array.ConvertAll(new int[7], i => Obj("cover"));
		p6.puzzleWhiteHintControl = c6;
		foreach (GameObject b in p6.buttons) b.AddComponent<L06_puzzleButton>().puzzleController = p6.gameObject;
		// The board's puzzle, posA and posB are one transform, so showing the panel moves nothing.
		var show6 = Zone(Add<L18_puzzleShowController>("show6"), 2, 2);
		show6.PuzzlePanel_L06 = p6;
		show6.puzzle = show6.posA = show6.posB = Obj("board6").transform;
		c6.puzzle = show6; c6.buttons = rows[1]; c6.maxPositionNum = 3;

		GameObject screen = Obj("show12");
		Obj("puzzleBG", 0, 0, screen.transform);
		var show12 = screen.AddComponent<L12_puzzleShower>();
		c12.PuzzlePanel = show12;
		c12.buttons = Array.ConvertAll(rows[2], t => t.gameObject.AddComponent<L12_puzzleButtonClick>());
		foreach (var b in c12.buttons) { b.gameObject.AddComponent<Animator>(); b.PuzzlePanel = show12; }
		// Shows the L12 panel before the cursor starts; the test later checks it is visible and
		// hides it with Jump.
		screen.SendMessage("PuzzleShowHide");

		// For the L15 panel, only kolecko1 is wired to the puzzle controller, and Use moves its
		// position to 2.
		var show15 = Zone(Add<L15_puzzleShower>("show15"), 2, 2);
		show15.puzzle = Obj("board15").transform;
		var p15 = cursor.AddComponent<L15_puzzle>();
		p15.kolicky = Array.ConvertAll(new int[18], i => Add<L15_puzzleKolicek>("bolt"));
		p15.kolecko1 = rows[3][0].gameObject.AddComponent<L15_puzzleKolecko>();
		p15.kolecko2 = rows[3][1].gameObject.AddComponent<L15_puzzleKolecko>();
		p15.kolecko1.puzzleController = p15;
		c15.puzzle = show15; c15.buttons = rows[3];
		cursor.SetActive(true);

		// left wraps to the end, a held stick steps each 0.2 s, right wraps, a light push does nothing
		var seen = new string[4];
		Run(1.1f);
		// Trace: -1 for 0.02 s wraps from 1 to 3; held to 0.12 s it stays at 3; at 0.26 s it steps
		// to 2. Then +1 for 0.24 s gives 3, 0.2 s more wraps to 1, and 0.4 is too light to move.
		// Each step appends the 1-based index of the button under each row's hint.
		float[] axis = { -1, -1, -1, 1, 1, 0.4f }, secs = { 0.02f, 0.1f, 0.14f, 0.24f, 0.2f, 0.3f };
		for (int s = 0; s < axis.Length; s++)
		{
			Pad.SetAxis("Move Horizontal", axis[s]);
			Run(secs[s]);
			for (int r = 0; r < 4; r++) seen[r] += Array.FindIndex(rows[r], t => t.position == hints[r].position) + 1;
		}
		Assert.Equal(new[] { "332311", "332311", "332311", "332311" }, seen);
		Pad.SetAxis("Move Horizontal", 0);
		// Use presses button index 0 in every panel, because each cursor ended on index 1.
		Pad.PressButton("Use");
		Tick();
		Assert.True(p3.button01 && shadow.activeSelf && p6.isButtonsPushed[0]);
		Assert.Equal(2, rows[2][0].GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Equal(2, p15.kolecko1.position);
		// Back closes only the L06 panel. Jump, with toby and his audio disabled, closes the other
		// panels and re-enables both.
		Pad.PressButton("Back");
		Tick();
		Assert.False(show6.isPuzzleVisible);
		Assert.True(show12.isPuzzleShowed && show15.isPuzzleShowed && p3.gameObject.activeSelf);
		toby.enabled = tobyAudio.enabled = false;
		Pad.PressButton("Jump");
		Tick();
		Assert.False(show12.isPuzzleShowed || show15.isPuzzleShowed || p3.gameObject.activeSelf);
		Assert.True(toby.enabled && tobyAudio.enabled);
	}

	/// <summary>
	/// Builds an evil twin: a body at (x, y) with a child skeleton carrying an Animator, plus the
	/// controller.
	/// </summary>
	static evilTobyController EvilToby(float x, float y = 0)
	{
		GameObject evil = Body("evilToby", x, y);
		Obj("skeleton", x, y, evil.transform).AddComponent<Animator>();
		return evil.AddComponent<evilTobyController>();
	}

	[Fact]
	public void J38_EvilTwinRunsOffWithTheCage()
	{
		PlayerControllerTouchLayer toby = Toby();
		// Both twins start at x 1, and their two triggers are 2 × 2 zones at the origin.
		evilTobyController thief = EvilToby(1), runner = EvilToby(1, 5);
		thief.moveSpeed = 3; runner.movingDelay = 0.5f;
		Zone(Add<evilTobyDestroyer>("end", 4));
		foreach (evilTobyController evil in new[] { thief, runner })
		{
			var trigger = Zone(Add<evilTobyTakeCageNRunTrigger>("cage"), 2, 2);
			trigger.evilToby = evil.gameObject; trigger.toby = toby.gameObject; trigger.tobySkeleton = Anim(toby).gameObject;
			trigger.runWithNothing = evil == runner;
		}
		Tick();
		// After one tick the thief has the takeCageNRun flag and the runner, with runWithNothing
		// set, has only the run flag.
		Assert.True(thief.anim.GetBool("takeCageNRun") && runner.anim.GetBool("run"));
		Assert.False(thief.anim.GetBool("run") || runner.anim.GetBool("takeCageNRun"));
		// At 0.8 s the thief is still standing, while the runner started after movingDelay 0.5 and
		// moves at 1.
		Run(0.8f);
		Assert.Equal(0f, thief.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal(1f, runner.GetComponent<Rigidbody2D>().velocity.x);
		// At 0.95 s the thief runs at moveSpeed 3, but toby is not running yet.
		Run(0.15f);
		Assert.Equal(3f, thief.GetComponent<Rigidbody2D>().velocity.x);
		Assert.False(Anim(toby).GetBool("isRunning"));
		// At 1.05 s toby runs after them with maxSpeed set to 1.2.
		Run(0.1f);
		Assert.Equal(1.2f, toby.maxSpeed);
		Assert.True(Anim(toby).GetBool("isRunning"));
		// Moving from x 1 at 3 units per second, the thief soon reaches the destroyer at x 4 and
		// is removed.
		Run(1);
		Assert.True(thief == null);
	}

	[Fact]
	public void J39_EvilTwinTurnsBackInTheDark()
	{
		evilTobyController evil = EvilToby(5);
		var trigger = Zone(Add<evilTobyTurnBackTrigger>("turn"));
		AudioSource audio = trigger.gameObject.AddComponent<AudioSource>();
		trigger.evilToby = evil.gameObject; trigger.scarySound = Clip("scary");
		var dark = Add<SpriteRenderer>("dark");
		dark.gameObject.AddComponent<DarkLayer>();
		trigger.darkLayers = new[] { dark.gameObject };
		// Body() places toby inside the turn-back zone, so the next tick fires the trigger.
		GameObject toby = Body();
		Tick();
		Assert.True(evil.anim.GetBool("turnBack"));
		// The scary sound comes between 0.95 and 1.05 s after entry.
		Run(0.95f);
		Assert.Empty(audio.played);
		Run(0.1f);
		Assert.Equal("scary", audio.played[0].name);
		// With toby gone, the dark layer is fully opaque by about 1.65 s.
		toby.transform.position = Vector3.right * 9;
		Run(0.6f);
		Assert.Equal(1f, dark.color.a);
		toby.transform.position = Vector3.zero; // a second entry: no second sound or fade
		Run(0.5f);
		// The dark layer fades from alpha 1, reading 0.5 to 0.6 here, and reaches 0.
		Assert.InRange(dark.color.a, 0.5f, 0.6f);
		Run(1.5f);
		Assert.Equal(0f, dark.color.a);
		Assert.Single(audio.played);
	}

	[Fact]
	public void J40_EvilTwinPullsTheLever()
	{
		Camera cam = MainCamera();
		evilTobyController evil = EvilToby(5);
		CircleCollider2D round = evil.gameObject.AddComponent<CircleCollider2D>();
		evil.gameObject.AddComponent<evilToby02_playPakaSound>().pakaSound = Clip("paka");
		AudioSource evilAudio = evil.gameObject.AddComponent<AudioSource>();
		GameObject lever = Obj("lever");
		AudioSource audio = lever.AddComponent<AudioSource>();
		var trigger = Zone(lever.AddComponent<evilToby02_playPullLeverTrigger>());
		trigger.evilToby = evil.gameObject; trigger.root = evil.transform.Find("skeleton").gameObject;
		trigger.playSound = true; trigger.sound = Clip("creak");
		trigger.fallingGroundAnimator = Add<Animator>("ground");
		trigger.messagesToSend = new[] { "TurnBack" }; trigger.objectsToSendMessage = new[] { evil.gameObject };
		trigger.messagesDelay = 0.5f;
		GameObject toby = Body();
		// Entering the lever zone sets pullLever and plays the creak on the first tick.
		Tick();
		Assert.True(evil.anim.GetBool("pullLever"));
		Assert.Equal("creak", audio.played[0].name);
		// Leaving and re-entering plays no second creak.
		toby.transform.position = Vector3.right * 9;
		Tick();
		toby.transform.position = Vector3.zero;
		// Up to 3.4 s the ground has not fallen and the camera is still at (0, 0, -10).
		Run(3.4f);
		Assert.Single(audio.played);
		Assert.False(trigger.fallingGroundAnimator.GetBool("groundFall"));
		Assert.Equal(new Vector3(0, 0, -10), cam.transform.position);
		// Between 3.4 and 3.5 s the groundFall flag is set and the camera has moved off its start
		// position.
		Run(0.1f);
		Assert.True(trigger.fallingGroundAnimator.GetBool("groundFall"));
		Assert.NotEqual(new Vector3(0, 0, -10), cam.transform.position);
		Assert.False(evil.anim.GetBool("turnBack"));
		// TurnBack reaches the twin messagesDelay (0.5 s) after the fall.
		Run(0.5f);
		Assert.True(evil.anim.GetBool("turnBack"));
		// After another 0.5 s the skeleton root is hidden, both colliders are off and the body is
		// kinematic.
		Run(0.5f);
		Assert.False(trigger.root.activeSelf || round.enabled || evil.GetComponent<BoxCollider2D>().enabled);
		Assert.True(evil.GetComponent<Rigidbody2D>().isKinematic);
		evil.SendMessage("PlayPakaSound");
		Assert.Equal("paka", evilAudio.played[0].name);
	}

	[Fact]
	public void J41_EvilTwinsBowFiresTheArrowTrap()
	{
		// Builds a bow shooter named evilToby, tied to an arrow trap at (5, 2).
		var bow = Add<evilToby_bowShot>("evilToby");
		bow.bowAnim = bow.gameObject.AddComponent<Animator>();
		bow.arrowTrap = Add<ArrowTrap>("trap", 5, 2);
		GameObject quiver = Obj("quiver");
		// The arrow template sits under an inactive quiver, so only its clones act.
		quiver.SetActive(false);
		bow.arrowTrap.arrow = Obj("arrow", 0, 0, quiver.transform);
		Tick();
		bow.SendMessage("ShootArrow");
		Assert.True(bow.bowAnim.GetBool("shoot"));
		// The arrow appears between 1.15 and 1.25 s after ShootArrow, named arrowTrigger and
		// placed at the trap, and the trap's trigger flag stays false.
		Run(1.15f);
		Assert.Null(GameObject.Find("arrowTrigger"));
		Run(0.1f);
		GameObject shot = GameObject.Find("arrowTrigger");
		Assert.Equal(new Vector3(5, 2, 0), shot.transform.position);
		Assert.False(bow.arrowTrap.trigger);
		// Renaming the spent arrow lets Find detect any new one; five ticks bring none, so one
		// shot gives one arrow.
		shot.name = "spent";
		Tick(5);
		Assert.Null(GameObject.Find("arrowTrigger"));
	}
}
