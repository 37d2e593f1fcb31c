/*
 * Drives the level 01–04 scripts through small hand-built scenes. Each test places objects with
 * the GameTest helpers and fills the script's public fields. It then advances the shared engine
 * world with At, Touch, Tick and Run, and checks animator parameters, AudioSource.played lists,
 * positions and active flags. SendMessage calls the scripts' handlers directly. Timed behaviour is
 * pinned by one check just before a delay ends and one just after it. The base constructor resets
 * the engine world, so no state carries from one test to the next.
 */
using UnityEngine;
using Xunit;

public class Levels01to04Tests : GameTest
{
	/// <summary>
	/// The camera's position as MainCamera() places it. Shake checks compare the camera with it to
	/// tell whether the camera has been displaced.
	/// </summary>
	static readonly Vector3 CamHome = new Vector3(0, 0, -10);

	/// <summary>
	/// Moving out to (50, 50) first ends any contact, so the move back starts a fresh trigger entry
	/// each time. Each At runs one 0.02 s frame, so a Touch advances time by 0.04 s.
	/// </summary>
	static void Touch(GameObject g, float x, float y) { At(g, 50, 50); At(g, x, y); }

	[Fact]
	public void J42_L01BreakableWall()
	{
		Camera cam = MainCamera();
		GameObject toby = Body("toby", 5), square = Obj("square"), w = Obj("wall");
		Animator skel = Add<Animator>("skeleton", 5, 0, toby.transform), anim = w.AddComponent<Animator>();
		AudioSource audio = w.AddComponent<AudioSource>();
		var wall = Zone(w.AddComponent<L01_brokenableWall>(), 2, 2);
		wall.tobySkeleton = skel; wall.square = square; wall.breakSound = Clip("break");
		// At Speed 0.5, toby walking into the wall sets isBreaking. Lowering Speed to 0.1 clears
		// it on the next frame, and leaving the zone clears it as well.
		skel.SetFloat("Speed", 0.5f);
		At(toby, 0, 0);
		Assert.True(anim.GetBool("isBreaking"));
		skel.SetFloat("Speed", 0.1f); EngineHost.Tick();
		Assert.False(anim.GetBool("isBreaking"));
		skel.SetFloat("Speed", 0.5f);
		At(toby, 5, 0);
		Assert.False(anim.GetBool("isBreaking"));
		Assert.True(square.activeSelf);
		// The square stays active after an ordinary exit. Only once the break state is playing
		// does the next walk-out deactivate it.
		At(toby, 0, 0);
		anim.Play("L01_brokeableWall_break");
		At(toby, 5, 0);
		Assert.False(square.activeSelf);
		// PlayBreakSound plays the clip and displaces the camera by more than 1e-4 but less than
		// 0.071. Within one second the camera is back exactly at home.
		w.SendMessage("PlayBreakSound"); EngineHost.Tick();
		Assert.Same(wall.breakSound, audio.played[0]);
		Assert.InRange((cam.transform.position - CamHome).magnitude, 1e-4f, 0.071f);
		EngineHost.Run(1);
		Assert.True(cam.transform.position == CamHome);
	}

	[Fact]
	public void J43_L01LiftAndWheel()
	{
		var lift = Add<L01_elevatorControll>("lift");
		lift.posA = Obj("posA"); lift.posB = Obj("posB", 0, 5); lift.speed = 5; lift.delay = 2;
		// The first frame runs the lift's start-up before any Switch arrives.
		EngineHost.Tick();
		// Within 1.5 s of a Switch the lift reaches posB at y 5. A further 1.5 s later it is back
		// near posA without any further message.
		lift.SendMessage("Switch"); EngineHost.Run(1.5f);
		Assert.Equal(5f, lift.transform.position.y, 1);
		EngineHost.Run(1.5f);
		Assert.InRange(lift.transform.position.y, 0f, 0.1f);
		// A second Switch sent while the lift is up near posB turns it back, and it ends near y 0
		// one second later.
		lift.SendMessage("Switch"); EngineHost.Run(1);
		Assert.True(lift.transform.position.y > 4.5f);
		lift.SendMessage("Switch"); EngineHost.Run(1);
		Assert.InRange(lift.transform.position.y, 0f, 0.1f);
		var wheel = Add<L01_wheel>("wheel"); wheel.stopDelay = 1;
		// The expected angles fit a turn of 50 degrees per second that ends after stopDelay. So
		// 0.5 s gives 25 degrees, and 1.5 s gives 50 rather than 75.
		wheel.SendMessage("RunWheel"); EngineHost.Run(0.5f);
		Assert.Equal(25f, wheel.transform.eulerAngles.z, 0);
		EngineHost.Run(1);
		Assert.Equal(50f, wheel.transform.eulerAngles.z, 0);
	}

	[Fact]
	public void J44_L01CrittersReact()
	{
		GameObject f = Obj("flower"), m = Obj("mole", 3), toby = Body("toby", 10);
		Animator fa = f.AddComponent<Animator>(), ma = m.AddComponent<Animator>();
		AudioSource fs = f.AddComponent<AudioSource>();
		Zone(f.AddComponent<L01_bugFlower>()); Zone(m.AddComponent<L01_mole>());
		// The two bodies named mole_body start inside the flower and mole zones. The first tick
		// must set nothing, so only toby's entries count.
		Body("mole_body", 0); Body("mole_body", 3);
		EngineHost.Tick();
		Assert.False(fa.GetBool("bugsFly") || ma.GetBool("moleJump") || fs.isPlaying);
		// The flower and mole zones are 1 by 1 at x 0 and x 3, so each entry reaches only one of
		// them.
		At(toby, 0, 0);
		Assert.True(fa.GetBool("bugsFly") && fs.isPlaying && !ma.GetBool("moleJump"));
		At(toby, 3, 0);
		Assert.True(ma.GetBool("moleJump"));
	}

	[Fact]
	public void J45_L01HintsAndPathChanges()
	{
		GameObject ring = Obj("hintRing"), toby = Body("toby", 10), rock = Obj("rock");
		ring.SetActive(false);
		Zone(Add<L01_hintRingShowDelay>("hintTrigger")).hintRing = ring;
		// Thirty seconds with nobody in the zone leave the ring hidden, so the countdown only
		// starts with a contact.
		EngineHost.Run(30);
		Assert.False(ring.activeSelf);
		At(toby, 0, 0); At(toby, 10, 0);
		// Entry and exit take 0.04 s, so the ring must appear between 19.84 and 20.14 s after
		// contact, and not before.
		EngineHost.Run(19.8f);
		Assert.False(ring.activeSelf);
		EngineHost.Run(0.3f);
		Assert.True(ring.activeSelf);
		var iw = Obj("invisibleWall", 30); var col = iw.AddComponent<BoxCollider2D>(); col.enabled = false;
		// SendMessage calls the handler at once, so the collider is enabled without running a
		// frame.
		iw.AddComponent<L01_invisibleWall>().SendMessage("TurnWallOn");
		Assert.True(col.enabled);
		// The path trigger sits at x 20, apart from the other zones, so only this entry
		// deactivates the rock.
		Zone(Add<L01_setObjectInactiveTrigger>("pathTrigger", 20)).objectToSetInactive = rock;
		At(toby, 20, 0);
		Assert.False(rock.activeSelf);
	}

	[Fact]
	public void J46_L02CarnivorePlant()
	{
		Camera cam = MainCamera();
		GameObject toby = Body("toby", 10), mole = Body("mole_body", 10, 10), t = Obj("attackTrigger");
		Animator plant = Add<Animator>("carnivore");
		AudioSource audio = t.AddComponent<AudioSource>();
		var attack = Zone(t.AddComponent<L02_carnivoreTriggerAttack>(), 2, 2);
		attack.carnivoreAnimator = plant; attack.camShake = true; attack.camShakeDelay = 0.5f; attack.camShakeStrength = 0.05f;
		Zone(Add<L02_carnivoreTobyMoveAway>("mouth", 5));
		// Toby's entry sets attack at once. The sound follows between 0.67 and 0.77 s later, and
		// the camera shake starts between 1.27 and 1.37 s after the entry.
		At(toby, 0, 0);
		Assert.True(plant.GetBool("attack"));
		EngineHost.Run(0.65f);
		Assert.Empty(audio.played);
		EngineHost.Run(0.1f);
		Assert.Single(audio.played);
		EngineHost.Run(0.5f);
		Assert.True(cam.transform.position == CamHome);
		EngineHost.Run(0.1f);
		Assert.False(cam.transform.position == CamHome);
		// The trigger is reset by hand so the test can see the mole_body's entry set it again. The
		// mole's attack also gets its own sound.
		At(toby, 10, 0); plant.ResetTrigger("attack");
		At(mole, 0, 0);
		Assert.True(plant.GetBool("attack"));
		EngineHost.Run(1);
		Assert.Equal(2, audio.played.Count);
		// With the mole_body still inside the zone, toby entering again adds no sound.
		At(toby, 0, 0); EngineHost.Run(1);
		Assert.Equal(2, audio.played.Count);
		// The mouth zone at x 5 moves toby straight to y 100 in the same frame.
		At(toby, 5, 0);
		Assert.Equal(new Vector3(5, 100, 0), toby.transform.position);
	}

	[Fact]
	public void J47_L02NestFallsMolesRun()
	{
		Camera cam = MainCamera();
		// Toby starts far off at (50, 50) so that the first Touch is a real entry.
		GameObject toby = Body("toby", 50, 50), mole3 = Obj("mole03"), n = Obj("nest"), m2 = Obj("mole02", 10);
		Animator nestAnim = Add<Animator>("L01_Hnizdo"), a3 = mole3.AddComponent<Animator>(), a2 = m2.AddComponent<Animator>();
		mole3.AddComponent<L02_mole03Controller>();
		// The nest is filled in while inactive, so it wakes with its animator, targets and message
		// already set.
		n.SetActive(false);
		AudioSource audio = n.AddComponent<AudioSource>(), s2 = m2.AddComponent<AudioSource>();
		var nest = Zone(n.AddComponent<L02_hnizdo>());
		nest.L01_Hnizdo = nestAnim.gameObject; nest.gameobjects = new[] { mole3 }; nest.messages = new[] { "RunAnimation" }; nest.messageDelay = 1;
		n.SetActive(true);
		// A touch right after waking plays nothing. The counted touches below are 1.8 s apart,
		// while a touch 0.04 s after a counted one is ignored.
		Touch(toby, 0, 0);
		Assert.Empty(audio.played);
		EngineHost.Run(1.8f);
		Touch(toby, 0, 0);
		Assert.True(nestAnim.GetBool("touch")); Assert.Single(audio.played);
		Touch(toby, 0, 0);
		Assert.Single(audio.played);
		// The fourth counted touch makes the nest fall and turns off its collider, so no later
		// touch can count.
		for (int i = 0; i < 3; i++) { EngineHost.Run(1.8f); Touch(toby, 0, 0); }
		Assert.Equal(4, audio.played.Count);
		Assert.True(nestAnim.GetBool("fall")); Assert.False(n.GetComponent<BoxCollider2D>().enabled);
		// The run flag reaches mole03 between 0.95 and 1.05 s after the fall, matching
		// messageDelay 1. The camera is still at home then and has been shaken by 1.65 s.
		EngineHost.Run(0.95f);
		Assert.False(a3.GetBool("run"));
		EngineHost.Run(0.1f);
		Assert.True(a3.GetBool("run"));
		Assert.True(cam.transform.position == CamHome);
		EngineHost.Run(0.6f);
		Assert.False(cam.transform.position == CamHome);
		// The looping dig clip is set first so the test can show that mole02's entry switches
		// looping off and plays moleRun.
		s2.clip = Clip("dig"); s2.loop = true;
		var mole2 = Zone(m2.AddComponent<L02_mole02Controller>()); mole2.moleRun = Clip("moleRun");
		At(toby, 10, 0);
		Assert.True(a2.GetBool("runAway") && s2.isPlaying && !s2.loop);
		Assert.Same(mole2.moleRun, s2.played[s2.played.Count - 1]);
	}

	/// <summary>The L03 sign puzzle as the level holds it: six switches under the puzzle, the wall and its mover, toby.</summary>
	static L03_puzzle Puzzle(out L03_puzzleButton[] b, out GameObject wall)
	{
		// The LeftClickController on the main camera is what turns Input.Click into clicks on the
		// switches.
		MainCamera().gameObject.AddComponent<LeftClickController>();
		// Toby is disabled here, and solving the puzzle is expected to enable him again.
		Toby(-5).enabled = false;
		wall = Obj("wall", -10, 5);
		GameObject wd = Obj("wallDown"), p = Obj("puzzle");
		// wallDown is filled in while inactive so it wakes with the wall and both positions in
		// place. The wall starts at PosA, y 5.
		wd.SetActive(false);
		var down = wd.AddComponent<L03_wallDown>();
		down.wall = wall; down.PosA = Obj("PosA", -10, 5); down.PosB = Obj("PosB", -10, 0); down.speed = 5;
		wd.SetActive(true);
		p.AddComponent<AudioSource>();
		var puzzle = p.AddComponent<L03_puzzle>();
		// On success the puzzle sends MoveDown to wallDown, which lowers the wall to PosB at y 0.
		puzzle.puzzle = p; puzzle.controlledObject = wd; puzzle.messageToSend = "MoveDown";
		b = new L03_puzzleButton[6];
		for (int i = 0; i < 6; i++)
		{
			// Switch i sits at x i + 1 so Click can aim at it by number. Its shadow sits 2 units
			// above it and starts hidden.
			GameObject o = Obj("button0" + (i + 1), i + 1, 0, p.transform), shadow = Obj("znakShadow", i + 1, 2, p.transform);
			shadow.SetActive(false);
			o.AddComponent<BoxCollider2D>(); o.AddComponent<AudioSource>();
			b[i] = o.AddComponent<L03_puzzleButton>(); b[i].puzzleMainScript = puzzle;
			// Each switch has its own field, znakShadow01 to znakShadow06, so the field is looked
			// up by its built name and filled by reflection.
			typeof(L03_puzzleButton).GetField("znakShadow0" + (i + 1)).SetValue(b[i], shadow);
		}
		// One frame wakes the puzzle and all six switches before the first click.
		EngineHost.Tick();
		return puzzle;
	}

	/// <summary>A left click on the switch at world x (the camera at 0 shows 1 unit per 72 px).</summary>
	static void Click(float x) { Input.Click(new Vector2(640 + 72 * x, 360)); EngineHost.Tick(); }

	[Fact]
	public void J48_L03SignPuzzleLowersWall()
	{
		L03_puzzle puzzle = Puzzle(out L03_puzzleButton[] b, out GameObject wall);
		var toby = GameObject.Find("toby").GetComponent<PlayerControllerTouchLayer>();
		AudioSource tobyAudio = toby.transform.Find("skeleton").GetComponent<AudioSource>();
		tobyAudio.enabled = false;
		// Click(2) lands at (784, 360), on switch 2. The message sent to switch 6 leaves it
		// unpushed and silent, with its shadow still hidden.
		Click(2); b[0].SendMessage("PushButton"); Click(3);
		b[5].SendMessage("PushButton");
		Assert.True(puzzle.button02 && !puzzle.button06 && b[1].znakShadow02.activeSelf && !b[5].znakShadow06.activeSelf);
		Assert.Empty(b[5].GetComponent<AudioSource>().played);
		// A second click on switch 2 turns it off and hides its shadow again. The click on switch
		// 6 then solves the puzzle, which plays once on the puzzle's own source.
		Click(2); Click(6);
		Assert.True(puzzle.puzzleOK && !b[1].znakShadow02.activeSelf && b[5].znakShadow06.activeSelf);
		Assert.Single(puzzle.GetComponent<AudioSource>().played);
		// After success the switches ignore any further pushes.
		b[3].SendMessage("PushButton");
		Assert.False(puzzle.button04);
		// About one second after success, toby and his skeleton audio are enabled again and the
		// puzzle and its switches are destroyed. The wall still waits at y 5 until then.
		EngineHost.Run(0.95f);
		Assert.True(wall.transform.position == new Vector3(-10, 5, 0) && !toby.enabled);
		EngineHost.Run(0.1f);
		Assert.True(toby.enabled && tobyAudio.enabled && puzzle == null && b[0] == null);
		// Two more seconds at speed 5 bring the wall down to PosB.
		EngineHost.Run(2);
		Assert.Equal(0f, wall.transform.position.y, 2);
		// After a reload the rebuilt switches start from none pushed.
		Application.LoadLevel("L03"); EngineHost.Tick();
		puzzle = Puzzle(out b, out wall);
		// From that fresh state, clicks on switches 1, 3 and 6 alone solve the puzzle.
		Click(1); Click(3); Click(6);
		Assert.True(puzzle.puzzleOK);
	}

	[Fact]
	public void J49_L04RopeDropsCog()
	{
		// Toby starts far off so that the first Touch is a real entry into the 1 by 4 rope zone.
		GameObject toby = Body("toby", 50, 50);
		Animator skel = Add<Animator>("skeleton", 50, 50, toby.transform), swing = Add<Animator>("swingRope");
		toby.AddComponent<isPushingCheck>().toby = skel.gameObject;
		var rope = Zone(Add<L04_animatedRope>("rope"), 1, 4);
		rope.AnimatedSwingRope = swing;
		// The cog hangs as a kinematic child of the rope with its circle collider off. Its
		// isPushingCollider stays inactive until the drop.
		var cog = rope.cog = Add<Rigidbody2D>("cog", 0, -5, rope); cog.isKinematic = true;
		cog.gameObject.AddComponent<CircleCollider2D>().enabled = false;
		GameObject push = Obj("isPushingCollider", 2, -5, cog);
		push.AddComponent<BoxCollider2D>().isTrigger = true; push.SetActive(false);
		// The first touch after start does not swing the rope. Touches 2 s apart do, and a touch
		// right after a counted one does not.
		Touch(toby, 0, 0);
		Assert.False(swing.GetBool("swing"));
		EngineHost.Run(2);
		Touch(toby, 0, 0);
		Assert.True(swing.GetBool("swing"));
		swing.ResetTrigger("swing");
		Touch(toby, 0, 0);
		Assert.False(swing.GetBool("swing"));
		for (int i = 0; i < 2; i++) { EngineHost.Run(2); Touch(toby, 0, 0); }
		// The third counted swing drops the cog between 0.47 and 0.57 s later. The cog becomes
		// dynamic, leaves the rope, enables its collider and shows the push collider.
		EngineHost.Run(0.45f);
		Assert.True(cog.isKinematic && push.activeSelf == false);
		EngineHost.Run(0.1f);
		Assert.True(!cog.isKinematic && cog.transform.parent == null && cog.GetComponent<CircleCollider2D>().enabled && push.activeSelf);
		// isPushingCheck sets isPushing on toby's skeleton while he is inside the push collider,
		// and clears it when he leaves.
		At(toby, 2, -5);
		Assert.True(skel.GetBool("isPushing"));
		At(toby, 50, 50);
		Assert.False(skel.GetBool("isPushing"));
	}

	[Fact]
	public void J50_L04PumpDrainsWater()
	{
		MainCamera();
		GameObject tank = Obj("water"), p = Obj("pump");
		// posA at 0 and posB at -2 under the tank are the two heights the surface moves between.
		Obj("posA", 0, 0, tank.transform); Obj("posB", 0, -2, tank.transform);
		GameObject surface = Obj("hladina", 0, 0, tank.transform);
		AudioSource wa = surface.AddComponent<AudioSource>(), audio = p.AddComponent<AudioSource>();
		surface.AddComponent<L04_waterHladinaController>().moveSpeed = 1;
		Animator anim = p.AddComponent<Animator>();
		var pump = Zone(p.AddComponent<L04_cerpadloPaka>());
		pump.paka_paka = Obj("paka"); pump.paka_svetlo = Obj("svetlo");
		SpriteRenderer light = pump.paka_svetlo.AddComponent<SpriteRenderer>();
		pump.svetloOn = Color.white; pump.svetloOff = Color.black; pump.isPakaForOneUse = true;
		pump.waterParticles = Add<ParticleSystem>("particles"); pump.objectToControl = surface; pump.messageToSend = "DrainWater";
		Body("toby");
		// USE pressed before the lever is active does nothing: no sound plays and the light keeps
		// its off colour. The handle rests at 40 degrees.
		Input.PressButton("USE"); EngineHost.Run(2);
		Assert.True(audio.played.Count == 0 && light.color == Color.black);
		Assert.Equal(40f, pump.paka_paka.transform.eulerAngles.z, 0);
		p.SendMessage("SetPakaActive");
		// Pad is Rewired player 0, so this checks the pad's Use as a second input alongside the
		// keyboard USE.
		Pad.PressButton("Use"); EngineHost.Tick();
		Assert.True(anim.GetBool("run") && light.color == Color.white);
		Assert.Single(audio.played); Assert.Single(wa.played);
		// With moveSpeed 1 the surface is just under -0.9 after about 0.97 s. The particles start
		// between 0.95 and 1.05 s.
		EngineHost.Run(0.95f);
		Assert.False(pump.waterParticles.isPlaying);
		Assert.InRange(surface.transform.localPosition.y, -1f, -0.9f);
		EngineHost.Run(0.1f);
		Assert.True(pump.waterParticles.isPlaying);
		// Because the lever is for one use, it plays no second sound. The handle goes to 80
		// degrees and the surface ends at posB, y -2.
		Input.PressButton("USE"); EngineHost.Run(2);
		Assert.Single(audio.played);
		Assert.Equal(80f, pump.paka_paka.transform.eulerAngles.z, 0);
		Assert.Equal(-2f, surface.transform.localPosition.y, 3);
	}
}
