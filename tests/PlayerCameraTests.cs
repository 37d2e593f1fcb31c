/*
 * Tests the player's movement, sounds and motion-changing zones, grenades, moving platforms and
 * every camera behaviour: follow, parallax, shake, zoom, free look and screen fade. Each test sets
 * inputs or positions, steps the engine, and compares velocities, animator parameters, played
 * clips or positions against hand-traced numbers. Near compares a component's position with a
 * 0.001 tolerance and names the object and its actual position when it fails.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class PlayerCameraTests : GameTest
{
	static void Near(float x, float y, float z, Component c)
	{
		Vector3 p = c.transform.position;
		Assert.True((new Vector3(x, y, z) - p).magnitude < 1e-3f, c.name + " at " + p.x + "," + p.y + "," + p.z);
	}

	[Fact]
	public void J13_HeroWalksJumpsAndIdles()
	{
		var toby = Toby();
		Animator anim = Anim(toby);
		var rb = toby.GetComponent<Rigidbody2D>();
		AudioSource aud = toby.GetComponent<AudioSource>();
		toby.jumpAudio = Clip("jump");
		toby.EmptyUseClips = new[] { Clip("hm") };
		// Idling sets Bored after 10 s, false at 9.9 s and true at 10.1 s.
		EngineHost.Run(9.9f);
		Assert.False(anim.GetBool("Bored"));
		EngineHost.Run(0.2f);
		Assert.True(anim.GetBool("Bored") && anim.GetBool("Ground"));
		_GAME_SETTINGS.isPlayerAroundAnyButton = true;
		Pad.PressButton("Use"); EngineHost.Tick();
		Assert.False(anim.GetBool("emptyUse"));
		_GAME_SETTINGS.isPlayerAroundAnyButton = false;
		// Use plays the empty-use animation and clip only when isPlayerAroundAnyButton is false.
		Pad.PressButton("Use"); EngineHost.Tick();
		Assert.True(anim.GetBool("emptyUse"));
		Assert.Equal("hm", aud.played.Single().name);
		Pad.SetAxis("Move Horizontal", -1); EngineHost.Tick();
		// Walking left at full axis gives x velocity -2. Speed is reported as positive 2, and the
		// player flips to face left.
		Assert.Equal(-2f, rb.velocity.x);
		Assert.Equal(2f, anim.GetFloat("Speed"));
		Assert.True(!toby.facingRight && toby.transform.localScale.x < 0);
		Pad.SetAxis("Move Horizontal", 0);
		toby.transform.position = new Vector3(0, 3, 0); // off a ledge: 0.4 s to jump
		EngineHost.Run(0.3f);
		Pad.PressButton("Jump"); EngineHost.Tick();
		// The jump comes 0.3 s after leaving the ledge, inside the 0.4 s window, and gives an
		// upward velocity of 6.
		Pad.PressButton("Jump"); EngineHost.Tick();
		Assert.Equal(6f, rb.velocity.y, 3);
		Assert.Equal(6f, anim.GetFloat("vSpeed"), 3);
		Assert.True(anim.GetBool("Jump") && !anim.GetBool("Ground") && aud.played.Last().name == "jump");
		rb.velocity = Vector2.zero;
		EngineHost.Run(0.6f);
		// A press 0.6 s later, with the window gone and no ground, does not jump.
		Pad.PressButton("Jump"); EngineHost.Tick();
		Assert.Equal(0f, rb.velocity.y);
		toby.transform.position = Vector3.zero;
		toby.isDeath = true;
		Pad.SetAxis("Move Horizontal", 1);
		// While isDeath is set, movement and jump input are ignored and velocity stays zero.
		Pad.PressButton("Jump"); EngineHost.Tick();
		Assert.Equal(Vector2.zero, rb.velocity);
		toby.isDeath = false;
		Pad.PressButton("Jump"); EngineHost.Tick();
		Assert.Equal(2f, rb.velocity.x);
		Assert.Equal(6f, rb.velocity.y, 3);
	}

	[Fact]
	public void J13_TouchButtonsWalkAndJump()
	{
		_GAME_SETTINGS.touchControll = true;
		var toby = Toby();
		var rb = toby.GetComponent<Rigidbody2D>();
		EngineHost.Tick();
		Pad.SetAxis("Move Horizontal", 1);
		// In touch mode the pad axis of +1 is ignored. MoveLeft alone gives -2.
		toby.SendMessage("MoveLeft"); EngineHost.Tick();
		Assert.Equal(-2f, rb.velocity.x);
		Assert.False(toby.facingRight);
		toby.SendMessage("MoveStop"); toby.SendMessage("Jump"); EngineHost.Tick();
		Assert.Equal(0f, rb.velocity.x);
		Assert.Equal(6f, rb.velocity.y, 3);
	}

	[Fact]
	public void J14_HeroSoundsAndMenuIdling()
	{
		var toby = Toby();
		GameObject skel = Anim(toby).gameObject;
		var walk = skel.AddComponent<TobyWalkSoundPlayer>();
		walk.walkSounds = new[] { Clip("a"), Clip("b"), Clip("c") };
		for (int i = 0; i < 30; i++) skel.SendMessage("PlayWalkSound");
		var steps = skel.GetComponent<AudioSource>().played;
		Assert.Equal(30, steps.Count);
		// Thirty calls give thirty clips, none repeating the one before, all from walkSounds.
		Assert.All(steps.Skip(1).Zip(steps, (b, a) => a != b && walk.walkSounds.Contains(b)), Assert.True);
		GameObject head = Obj("head", 0, 0.5f, toby);
		AudioSource bump = Zone(head.AddComponent<AudioSource>());
		head.AddComponent<Toby_HeadSound>().tobyController = toby;
		Obj("rock", 5, 1).AddComponent<BoxCollider2D>();
		Obj("ceiling", -5, 4).AddComponent<BoxCollider2D>();
		EngineHost.Tick();
		// The rock near the head plays nothing. Moving under the ceiling at height 4 plays the
		// bump sound once.
		toby.transform.position = new Vector3(5, 0, 0); EngineHost.Tick();
		Assert.Empty(bump.played);
		toby.transform.position = new Vector3(-5, 3.5f, 0); EngineHost.Tick();
		Assert.Single(bump.played);
		var idle = toby.gameObject.AddComponent<MenuBoredTimer>();
		idle.anim = Anim(toby);
		// MenuBoredTimer works with the player controller off: Bored at 10 s, and Bored2 between
		// 24.9 and 25.1 s.
		toby.enabled = false;
		EngineHost.Run(9.9f);
		Assert.False(idle.anim.GetBool("Bored"));
		EngineHost.Run(0.2f);
		Assert.True(idle.anim.GetBool("Bored"));
		EngineHost.Run(14.8f);
		Assert.False(idle.anim.GetBool("Bored2"));
		EngineHost.Run(0.2f);
		Assert.True(idle.anim.GetBool("Bored2"));
	}

	[Fact]
	public void J15_ZonesThatChangeTheHerosMotion()
	{
		var toby = Toby();
		toby.jumpAudio = Clip("jump");
		var rb = toby.GetComponent<Rigidbody2D>();
		var startle = Zone(Add<Trigger_leknuti>("startle", 3, 0));
		startle.delay = 0.5f;
		EngineHost.Tick();
		toby.Flip();
		toby.transform.position = new Vector3(3, 0, 0); EngineHost.Tick();
		toby.transform.position = Vector3.zero; EngineHost.Tick();
		// The player enters twice before the 0.5 s delay ends, but he is pushed only once.
		toby.transform.position = new Vector3(3, 0, 0); EngineHost.Tick();
		EngineHost.Run(0.5f);
		// entered twice, pushed once: away from his left-facing
		Assert.Equal(20f, rb.velocity.x, 3);
		Assert.Equal(12f, rb.velocity.y, 3);
		Assert.True(Anim(toby).GetBool("leknuti") && !toby.enabled);
		Assert.Equal("jump", toby.GetComponent<AudioSource>().played.Single().name);
		// Control returns and the startle zone is destroyed within 1.6 s after the push.
		EngineHost.Run(1.6f);
		Assert.True(toby.enabled && startle == null);

		var run = Zone(Add<L00_tobyEndRunningTrigger>("run", 10, 0));
		var end = Zone(Add<L00_tobyEndRunningTrigger>("end", 20, 0));
		run.startRunning = true;
		run.toby = end.toby = toby.gameObject;
		run.tobySkeleton = end.tobySkeleton = Anim(toby).gameObject;
		Pad.SetAxis("Move Horizontal", 1);
		toby.transform.position = new Vector3(10, 0, 0); EngineHost.Tick(2);
		// Inside the running trigger, walking speed rises from 2 to 2.2 and isRunning is set. The
		// end trigger restores both.
		Assert.Equal(2.2f, rb.velocity.x, 3);
		Assert.True(Anim(toby).GetBool("isRunning"));
		toby.transform.position = new Vector3(20, 0, 0); EngineHost.Tick(2);
		Assert.Equal(2f, rb.velocity.x, 3);
		Assert.False(Anim(toby).GetBool("isRunning"));
	}

	[Fact]
	public void J16_GrenadesBreakCrates()
	{
		var toby = Toby();
		GameObject holder = Obj("prefabs");
		// The prefab sits under an inactive holder, so it never runs. Only its clones are active.
		holder.SetActive(false);
		var pf = Add<Rigidbody2D>("grenade", 0, 0, holder.transform);
		pf.gameObject.AddComponent<GrenadeController>();
		Zone(Obj("Destroyer", 0, 0, pf).transform, 2, 2).gameObject.SetActive(false);
		var gun = Add<toby_grenadeLauncher>("launcher", 0, 0, toby);
		gun.grenadePF = pf;
		gun.direction = new Vector2(4, 6);
		gun.toby = toby;
		var box = Add<bomberman_boxDestroyer>("box");
		box.gameObject.AddComponent<BoxCollider2D>();
		Pad.SetAxis("Move Horizontal", -1); EngineHost.Tick();
		// A standalone build's CrossPlatformInputManager reads the same USE key: one grenade a press.
		Input.PressButton("USE"); CrossPlatformInputManager.SetButtonDown("USE"); EngineHost.Tick();
		Pad.SetAxis("Move Horizontal", 0);
		var g = GameObject.Find("grenade(Clone)").GetComponent<Rigidbody2D>();
		// Renaming the clone lets Find locate the next grenade by the clone name.
		g.name = "thrown";
		Assert.Null(GameObject.Find("grenade(Clone)"));
		Assert.Equal(new Vector2(-5, 6), g.velocity);
		Assert.Equal(3f, g.GetComponent<GrenadeController>().explodeDelay);
		g.velocity = Vector2.zero; // it lands by the box (no gravity in the stand-in)
		EngineHost.Run(2.9f);
		// The grenade explodes between 2.9 and 3.1 s, matching explodeDelay 3. The box drops from
		// 2 lives to 1, and a second blast destroys it.
		Assert.Equal(2, box.lives);
		EngineHost.Run(0.2f);
		Assert.True(g == null && box != null && box.lives == 1);
		gun.SendMessage("ThrowGrenade");
		g = GameObject.Find("grenade(Clone)").GetComponent<Rigidbody2D>();
		Assert.Equal(new Vector2(-4, 6), g.velocity);
		g.velocity = Vector2.zero;
		EngineHost.Run(3.1f);
		Assert.True(box == null);
	}

	[Fact]
	public void J17_RidingPlatforms()
	{
		var toby = Toby();
		var rb = toby.GetComponent<Rigidbody2D>();
		var bottom = Obj("Bottom").AddComponent<Rigidbody2D>();
		bottom.isKinematic = true;
		bottom.velocity = new Vector2(1.5f, 0);
		var swing = Zone(Add<MovingPlatformParenting>("swing", 3, 0), 2, 2);
		swing.Bottom = bottom.gameObject;
		swing.gameObject.AddComponent<swingPlatformTobyAnimator>();
		EngineHost.Tick();
		toby.transform.position = new Vector3(3, 0, 0); EngineHost.Tick(2);
		Assert.True(toby.transform.parent == swing.transform && toby.isOnSwingPlatform);
		// While parented to the swing, the player takes the Bottom body's x velocity of 1.5.
		// Walking input adds 2, giving 3.5.
		Assert.Equal(1.5f, rb.velocity.x);
		Pad.SetAxis("Move Horizontal", 1); EngineHost.Tick();
		Assert.Equal(3.5f, rb.velocity.x);
		Pad.SetAxis("Move Horizontal", 0);
		toby.transform.position = new Vector3(8, 0, 0); EngineHost.Tick(2);
		// Leaving the zone unparents him and clears the flag and the x velocity.
		Assert.True(toby.transform.parent == null && !toby.isOnSwingPlatform && rb.velocity.x == 0);

		var lift = Zone(Add<MovingPlatformParentingSimple>("lift", -5, 0));
		lift.whatIsParenting2 = "crate";
		GameObject crate = Body("crate", -5, 0), rock = Body("rock", -5, 0);
		EngineHost.Tick();
		// The simple lift parents only the body named by whatIsParenting2. The rock is ignored,
		// and the crate is released when moved away.
		Assert.True(crate.transform.parent == lift.transform && rock.transform.parent == null);
		crate.transform.position = new Vector3(-9, 0, 0); EngineHost.Tick();
		Assert.True(crate.transform.parent == null);

		GameObject.Find("_GM").AddComponent<WindGenerator>();
		EngineHost.Tick();
		Assert.True(toby.isOnSwingPlatform && Anim(toby).GetBool("isWind"));
	}

	[Fact]
	public void J18_CameraFollowsTargetBackgroundsParallax()
	{
		Camera cam = MainCamera();
		GameObject target = Obj("target"), other = Obj("other", -3, 1);
		var follow = cam.gameObject.AddComponent<Camera2DFollow>();
		follow.target = target.transform;
		follow.minX = -10; follow.maxX = 10; follow.minY = -5; follow.maxY = 5;
		EngineHost.Tick();
		target.transform.position = new Vector3(5, 0, 0);
		EngineHost.Run(2);
		// After 2 s the camera is between 5.5 and 8, past the target at 5, then settles on it with
		// z -10.
		Assert.InRange(cam.transform.position.x, 5.5f, 8f); // looks ahead
		EngineHost.Run(8);
		Near(5, 0, -10, cam);
		target.transform.position = new Vector3(50, -20, 0);
		EngineHost.Run(3);
		// A target at (50, -20) clamps the camera to maxX 10 and minY -5.
		Near(10, -5, -10, cam);
		follow.target = other.transform;
		follow.damping = 0.1f;
		EngineHost.Run(7);
		Near(-3, 1, -10, cam);

		follow.enabled = false;
		Transform far = Obj("far").transform, near = Obj("near").transform;
		far.position = new Vector3(0, 0, 2);
		near.position = new Vector3(0, 0, -1);
		var para = cam.gameObject.AddComponent<Parallaxing>();
		para.backgrounds = new[] { far, near };
		para.smoothing = 50; // the whole shift each 0.02 s step
		EngineHost.Tick();
		cam.transform.position += new Vector3(1, 0.5f, 0);
		EngineHost.Tick();
		// Each background moves by the camera's shift times its own z. Far at z 2 moves (2, 1) and
		// near at z -1 moves (-1, -0.5).
		Near(2, 1, 2, far);
		Near(-1, -0.5f, -1, near);
	}

	[Fact]
	public void J19_CameraShake()
	{
		Camera cam = MainCamera(1, 2);
		var quake = cam.GetComponent<CameraEarthquake>();
		EngineHost.Tick();
		quake.ShakeCam(0.2f, 0.3f, 0.01f);
		float most = 0;
		for (int i = 0; i < 20; i++)
		{
			EngineHost.Tick();
			Vector3 d = cam.transform.position - new Vector3(1, 2, -10);
			most = Mathf.Max(most, Mathf.Max(Mathf.Abs(d.x), Mathf.Abs(d.y)));
		}
		// A strength of 0.3 gives a peak offset between 0.1 and 0.3 on either axis within 20
		// ticks.
		Assert.InRange(most, 0.1f, 0.3f);
		quake.ShakeCam(0, 0.2f, 0.05f);
		EngineHost.Run(0.2f);
		// A shake with zero strength brings the camera back to its base (1, 2, -10) within 0.2 s.
		Near(1, 2, -10, cam);

		var follow = cam.gameObject.AddComponent<Camera2DFollow>();
		follow.target = Obj("target", 1, 0.5f).transform;
		follow.maxX = 10;
		var dust = Obj("dust").AddComponent<ParticleSystem>();
		var timed = Add<TimedCamShakeDust>("quake");
		timed.camShake = true;
		timed.camShakeDelay = 0.5f; timed.camShakeStrength = 0.3f; timed.camShakeDrag = 0.01f;
		timed.delayBetweenShakesMin = 1; timed.delayBetweenShakesMax = 2;
		timed.dustParticles = dust;
		EngineHost.Run(0.9f);
		Assert.False(dust.isPlaying);
		Near(1, 0.5f, -10, cam);
		EngineHost.Run(0.2f);
		// The first timed shake and dust fall between 0.9 and 1.1 s. Later ones come 1 to 2 s
		// apart, so dust restarts within 2 s.
		Assert.True(dust.isPlaying);
		Assert.NotEqual(0.5f, cam.transform.position.y);
		dust.Stop();
		EngineHost.Run(2);
		Assert.True(dust.isPlaying);
		Object.Destroy(timed.gameObject);
		EngineHost.Run(10);
		// After the shaker is destroyed, the camera settles back on the follow target.
		Near(1, 0.5f, -10, cam);
	}

	[Fact]
	public void J20_CameraZoom()
	{
		Camera cam = MainCamera();
		var sizer = cam.gameObject.AddComponent<cameraSizer>();
		sizer.sizeSpeed = 0.1f;
		var zone = Zone(Add<cameraSizerCollider>("zoomOut", 5, 0));
		zone.cameraToChangeSize = cam.gameObject;
		zone.newSize = 6;
		GameObject rock = Body("rock", 5, 0);
		EngineHost.Tick();
		// Each tick closes 10% of the gap to the target size. A rock leaves the target at 3.5, so
		// the size goes from 5 to 5 + (3.5 - 5) × 0.1 = 4.85.
		Assert.Equal(4.85f, cam.orthographicSize, 4);
		EngineHost.Run(5);
		Assert.Equal(3.5f, cam.orthographicSize, 3);
		Body("toby", 5, 0);
		EngineHost.Tick();
		// Once toby enters, the target becomes newSize 6: 3.5 + (6 - 3.5) × 0.1 = 3.75.
		Assert.Equal(3.75f, cam.orthographicSize, 3);
		EngineHost.Run(5);
		Assert.Equal(6f, cam.orthographicSize, 3);

		var wide = Add<Camera>("wide").gameObject.AddComponent<cameraSize>();
		wide.speed = 2;
		wide.maxCameraSize = 6;
		EngineHost.Run(0.2f);
		// cameraSize grows linearly, 5 + 2 × 0.2 = 5.4, and stops at maxCameraSize 6.
		Assert.Equal(5.4f, wide.GetComponent<Camera>().orthographicSize, 3);
		EngineHost.Run(1);
		Assert.Equal(6f, wide.GetComponent<Camera>().orthographicSize);
	}

	[Fact]
	public void J21_FreeLookTarget()
	{
		var look = Add<CameraToFollowObjectController>("camTarget");
		look.transform.position = new Vector3(0, 0, 2);
		look.speedX = look.speedY = 5;
		look.minX = -1; look.minY = -0.5f;
		look.YoffSet = 0.3f;
		Input.gyro.enabled = true;
		Input.SetAxis("Horizontal", 1);
		Input.SetAxis("Vertical", -1);
		EngineHost.Run(0.2f);
		Assert.False(Input.gyro.enabled);
		// The stick moves the target at speed 5, so x goes 5 × 0.2 = 1 while y stops at minY -0.5.
		// Stick input turns the gyro off.
		Near(1, -0.5f, 2, look);
		EngineHost.Run(1);
		Near(3, -0.5f, 2, look);
		Input.SetAxis("Horizontal", 0);
		Input.SetAxis("Vertical", 0);
		Input.acceleration = new Vector3(-0.05f, 0.32f, 0);
		EngineHost.Run(0.2f);
		Near(2.5f, -0.3f, 2, look);
		EngineHost.Run(3.7f);
		// With the stick idle, the tilt steers the target and the gyro is back on. It settles with
		// x at minX -1 and y at 1.
		Assert.True(Input.gyro.enabled);
		Near(-1, 1, 2, look);
	}

	[Fact]
	public void J22_ScreenFade()
	{
		GameObject gm = Obj("_GM");
		var fading = gm.AddComponent<Fading>();
		EngineHost.Tick();
		// One step fades in from black: 1 - 0.8 × 0.02 = 0.984, matching the 0.8 that BeginFade
		// returns.
		Assert.Equal(0.984f, GUI.color.a, 4);
		Assert.Equal(0.8f, fading.BeginFade(1));
		EngineHost.Run(1.3f);
		Assert.Equal(1f, GUI.color.a);
		Object.DontDestroyOnLoad(gm);
		Application.LoadLevel("L01");
		EngineHost.Run(1.3f);
		// Because _GM survives the load, the fade-in after loading L01 reaches fully clear within
		// 1.3 s.
		Assert.Equal(0f, GUI.color.a);

		var zone = Zone(Add<fadeOut>("fadeOut", 5, 0));
		zone._GM = gm;
		zone.delay = 1;
		zone.FadeOutSpeedMultiplyer = 2;
		zone.FadeInSpeedMultiplyer = 4;
		Body("toby", 5, 0);
		EngineHost.Run(1.2f);
		// After the 1 s delay the zone's fade darkens the screen to 0.32 by 1.2 s, and alpha reads
		// 0.288 a tenth of a second later.
		Assert.Equal(0.32f, GUI.color.a, 3);
		EngineHost.Run(0.1f);
		Assert.Equal(0.288f, GUI.color.a, 3);
	}
}
