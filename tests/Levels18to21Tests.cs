/*
 * Drives the level 18 to 21 scripts, the developer-scene buttons and the diagnostics overlays by
 * building small object graphs, stepping the engine with Tick or Run, and checking positions,
 * animator flags, played clips, PlayerPrefs and the loaded level name. Wire and Throne are shared
 * builders. Wire gives a script an object for every engine-typed public field still empty, so its
 * callbacks meet no null references. Throne assembles the throne-room cutscene while inactive and
 * activates it last, so its activation callbacks see every field already set. Many checks pin a
 * timed event between two Run totals rather than to one exact moment.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class Levels18to21Tests : GameTest
{
	/// <summary>Fills each unset public GameObject, Transform or engine component field with a new object named after the field.</summary>
	static T Wire<T>(T script) where T : MonoBehaviour
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.GetValue(script) as Object == null && (f.FieldType == typeof(GameObject) || f.FieldType.Assembly == typeof(Component).Assembly && typeof(Component).IsAssignableFrom(f.FieldType)))
			{
				GameObject go = Obj(f.Name);
				// A Transform cannot be added with AddComponent, so Transform fields get the new
				// object's own transform and every other component type is added to it.
				f.SetValue(script, f.FieldType == typeof(GameObject) ? go : f.FieldType == typeof(Transform) ? go.transform : (object)go.AddComponent(f.FieldType));
			}
		return script;
	}

	[Fact]
	public void J89_L18PuzzlePanelShowsWhenApproached()
	{
		PlayerControllerTouchLayer toby = Toby(-5);
		// Wire runs after Zone, so posA, puzzle and UIcontrols already exist when the next lines
		// set positions on them.
		var show = Wire(Zone(Add<L18_puzzleShowController>("shower"), 2, 2));
		show.PuzzlePanel = Add<L18_puzzlePanelController>("panel");
		show.posA.position = new Vector3(0, 10);
		// The puzzle starts at posA; entering the zone should pull it to local zero and leaving
		// should send it back to posA.
		show.puzzle.position = show.posA.position;
		// The first tick runs Start while the player is still at -5, outside the zone, so the move
		// to zero counts as an entry.
		EngineHost.Tick();
		toby.transform.position = Vector3.zero;
		EngineHost.Tick();
		// Entering takes control from the player, hides the on-screen controls and silences the
		// AudioSource on the player's animator object.
		Assert.False(toby.enabled || show.UIcontrols.activeSelf || Anim(toby).GetComponent<AudioSource>().enabled);
		Assert.Equal(Vector3.zero, show.puzzle.localPosition);
		toby.transform.position = new Vector3(-5, 0);
		EngineHost.Tick();
		Assert.True(toby.enabled && show.UIcontrols.activeSelf);
		Assert.Equal(show.posA.position, show.puzzle.localPosition);
		// A solved panel doesn't open again.
		show.PuzzlePanel.isCombinationOK = true;
		toby.transform.position = Vector3.zero;
		EngineHost.Tick();
		Assert.True(toby.enabled);
		// With no puzzle transform set, leaving still gives the player back.
		(show.puzzle, show.PuzzlePanel.isCombinationOK) = (null, false);
		// Going out, in and out again checks that leaving restores control and the footstep audio
		// even without a puzzle transform.
		At(toby.gameObject, -5);
		At(toby.gameObject, 0);
		Assert.False(toby.enabled);
		At(toby.gameObject, -5);
		Assert.True(toby.enabled && Anim(toby).GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void J90_L19LaserSaw()
	{
		GameObject evil = Obj("evilToby");
		// The object stays inactive until the skeleton child exists and animateMoving is set, so
		// L19_evilTobyAnim reads both when it is first enabled.
		evil.SetActive(false);
		var skeleton = Add<Animator>("skeleton", 0, 0, evil.transform);
		evil.AddComponent<L19_evilTobyAnim>().animateMoving = true;
		evil.SetActive(true);
		Assert.True(skeleton.GetBool("isLaserTurning"));
		var saw = Add<L19_sawParticleCotroller>("saw");
		saw.particles = Add<ParticleSystem>("particles");
		// SendMessage calls the method by name. Start sets 1000 emission and speed 6, stop sets
		// 300 and 2.
		saw.SendMessage("StartParticles");
		Assert.Equal((1000f, 6f), (saw.particles.emissionRate, saw.particles.startSpeed));
		saw.SendMessage("StopParticles");
		Assert.Equal((300f, 2f), (saw.particles.emissionRate, saw.particles.startSpeed));
	}

	[Fact]
	public void J91_L20DogKillsUnlessHidden()
	{
		// Loading Level20 first means a later reload can be recognised by the unchanged level
		// name.
		Application.LoadLevel("Level20");
		EngineHost.Tick();
		PlayerControllerTouchLayer toby = Toby();
		Add<GamecenterController>("GamecenterController");
		// The spawner at x -10 is where the player reappears after a death when respawn is on.
		Obj("spawner", -10, 0);
		var hiding = Zone(Add<SpriteRenderer>("hiding").gameObject.AddComponent<L20_HidingPlaces>(), 2, 2);
		hiding.playerController = toby;
		var dog = Zone(Add<L20_dogDestroyer>("dog", 20), 1, 1);
		// The dog waits one second away from the player, then moves onto him while he is inside
		// the hiding zone.
		EngineHost.Run(1f);
		dog.transform.position = Vector3.zero;
		EngineHost.Run(1f);
		Assert.True(toby.isHided);
		// A hidden player makes the hiding place's sprite 0.6 opaque, checked to one decimal.
		Assert.Equal(0.6f, hiding.GetComponent<SpriteRenderer>().color.a, 1);
		Assert.Equal(0, PlayerPrefs.GetInt("deaths"));

		// Moving the hiding place away leaves the player exposed. The dog is moved out and back so
		// that it enters again.
		hiding.transform.position = new Vector3(20, 0);
		dog.transform.position = new Vector3(20, 0);
		EngineHost.Tick();
		dog.transform.position = Vector3.zero;
		EngineHost.Tick();
		Assert.Equal(1, PlayerPrefs.GetInt("deaths"));
		Assert.True(toby.isDeath && Anim(toby).GetBool("Death"));
		// The death timeline is traced from the death tick. The screen is clear at 1.45 s and
		// black at 1.6 s. By 1.95 s the player is back at the spawner and alive. The screen is
		// still black at 3.6 s and clearing by 3.9 s.
		EngineHost.Run(1.45f);
		Assert.Equal(0f, GUI.color.a);
		EngineHost.Run(0.15f);
		Assert.Equal(1f, GUI.color.a);
		EngineHost.Run(0.35f);
		Assert.Equal(new Vector3(-10, 0), toby.transform.position);
		Assert.False(toby.isDeath);
		EngineHost.Run(1.65f);
		Assert.Equal(1f, GUI.color.a);
		EngineHost.Run(0.3f);
		Assert.True(GUI.color.a < 1f);

		// Without respawn the level reloads.
		dog.respawnNOrestart = false;
		dog.transform.position = toby.transform.position;
		EngineHost.Tick();
		EngineHost.Run(2.4f);
		Assert.NotNull(GameObject.Find("toby"));
		EngineHost.Run(0.2f);
		Assert.Null(GameObject.Find("toby"));
		Assert.Equal("Level20", Application.loadedLevelName);
	}

	[Fact]
	public void J92_L20Elevator()
	{
		var lift = Add<L20_elevatorController>("lift");
		lift.posA = Obj("A").transform;
		lift.posB = Obj("B", 0, 2).transform;
		lift.posC = Obj("C", 2, 2).transform;
		// One tick lets the elevator's Start read posA, posB and posC before the first
		// RunElevator.
		EngineHost.Tick();
		// Each RunElevator moves to the next stop in the order B, C, then back to A at the origin.
		// Every trip is still under way at 1.5 s and has arrived by 3 s.
		foreach (Vector3 stop in new[] { lift.posB.position, lift.posC.position, Vector3.zero })
		{
			lift.RunElevator();
			EngineHost.Run(1.5f);
			Assert.NotEqual(stop, lift.transform.position);
			EngineHost.Run(1.5f);
			Assert.Equal(stop, lift.transform.position);
		}
	}

	[Fact]
	public void J93_L20BarrelSplash()
	{
		var splash = Zone(Add<L20_splashSoundPlayer>("water"), 2, 2).gameObject.AddComponent<AudioSource>();
		// A body named crate entering the water plays nothing. Only the one named barrel starts
		// the splash.
		Body("crate");
		EngineHost.Tick();
		Assert.False(splash.isPlaying);
		Body("barrel");
		EngineHost.Tick();
		Assert.True(splash.isPlaying);
	}

	static L21_CutsceneController Throne(PlayerControllerTouchLayer toby)
	{
		// The cutscene object sits at x 5 and stays inactive until every reference below has been
		// assigned.
		GameObject go = Obj("cutscene", 5);
		go.SetActive(false);
		go.AddComponent<AudioSource>();
		var cut = Zone(go.AddComponent<L21_CutsceneController>(), 2, 2);
		cut.tobyController = toby;
		cut.tobyTransform = toby.transform;
		cut.cameraFollow = Camera.main.gameObject.AddComponent<Camera2DFollow>();
		cut.cameraFollow.target = toby.transform;
		cut.camSizer = Camera.main.gameObject.AddComponent<cameraSizer>();
		// The saw Animator is a child named L21_saw under the object that carries
		// L21_sawController. J94 finds it by that child name.
		cut.sawController = Add<Animator>("L21_saw", 0, 0, Obj("saw").transform).transform.parent.gameObject.AddComponent<L21_sawController>();
		cut._mainAudioPlayer = AudioPlayer(new string[8]);
		// An object named _GM with a Fading component must already exist. Otherwise Find returns
		// null and the GetComponent call throws.
		cut._GMFading = GameObject.Find("_GM").GetComponent<Fading>();
		cut._mainPlayerDontDestroy = Add<DontDestroyOnLoad>("player");
		// Wire runs last, so it only fills references not assigned above, before the trigger is
		// armed.
		Wire(cut).isCutsceneTriggerActive = true;
		go.SetActive(true);
		return cut;
	}

	[Fact]
	public void J94_L21ThroneRoomCutscenes()
	{
		PlayerControllerTouchLayer toby = Toby();
		L21_CutsceneController cut = Throne(toby);
		// One tick passes with the player at the origin, then he steps to x 5, into the cutscene
		// zone.
		Animator saw = cut.sawController.transform.Find("L21_saw").GetComponent<Animator>();
		EngineHost.Tick();
		toby.transform.position = new Vector3(5, 0);
		EngineHost.Run(2.1f);
		// 2.1 s after entering, controls and player input are off and the saw has fired attack01.
		Assert.False(toby.enabled || cut.controls.activeSelf);
		Assert.True(saw.GetBool("attack01"));
		// Clearing the trigger lets the later check at 14.1 s prove that the saw attacked a second
		// time.
		saw.ResetTrigger("attack01");
		EngineHost.Run(2f);
		Assert.Equal(cut.cutsceneCamFollowTarget, cut.cameraFollow.target);
		EngineHost.Run(10f);
		Assert.True(saw.GetBool("attack01"));
		EngineHost.Run(6f);
		Assert.True(toby.enabled && cut.controls.activeSelf);
		Assert.Equal(cut.normalCamFollowTarget, cut.cameraFollow.target);

		// The third cutscene fires attack02 within 2.05 s and loads the good credits by 23.05 s.
		// The DontDestroyOnLoad player object survives that load while toby does not.
		cut.RunThirdCutscene();
		EngineHost.Run(2.05f);
		Assert.True(saw.GetBool("attack02"));
		EngineHost.Run(21f);
		Assert.Equal("Level_CreditsGood", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("player"));
		Assert.Null(GameObject.Find("toby"));

		toby = Toby();
		Throne(toby).RunSecondCutscene();
		// At 31.9 s the name still shows the good credits from the previous run. The evil credits
		// load therefore falls between 31.9 and 32.1 s of the second cutscene.
		EngineHost.Run(31.9f);
		Assert.Equal("Level_CreditsGood", Application.loadedLevelName);
		EngineHost.Run(0.2f);
		Assert.Equal("Level_CreditsEvil", Application.loadedLevelName);
	}

	[Fact]
	public void J95_L21TakingTheCrown()
	{
		// The player starts at -5, outside the crown zone, so the first Use press must leave the
		// crown alone.
		PlayerControllerTouchLayer toby = Toby(-5);
		var crown = Wire(Zone(Add<L21_crownController>("crown"), 2, 2));
		crown.cutsceneController = Throne(toby);
		crown.pakaController = Wire(Add<paka03Controller>("paka"));
		crown.gameObject.AddComponent<SpriteRenderer>();
		crown.tobysCrown.SetActive(false);
		crown.pakaController.isPakaActive = true;
		EngineHost.Tick();
		Pad.PressButton("Use");
		EngineHost.Tick();
		Assert.False(crown.tobysCrown.activeSelf);
		toby.transform.position = Vector3.zero;
		EngineHost.Tick();
		Pad.PressButton("Use");
		EngineHost.Tick();
		// Taking the crown hides its sprite and both hint rings and deactivates paka, while the
		// player keeps control.
		Assert.False(crown.GetComponent<SpriteRenderer>().enabled || crown.pakaHintRing.activeSelf || crown.crownHintRing.activeSelf || crown.pakaController.isPakaActive);
		Assert.True(crown.tobysCrown.activeSelf && toby.enabled);
		// A second Use in the zone takes nothing more: the cutscene runs once.
		Pad.PressButton("Use");
		EngineHost.Tick();
		EngineHost.Run(1f);
		Assert.False(toby.enabled);
		EngineHost.Run(2f);
		Assert.Single(crown.cutsceneController.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void J96_L21EndingTableau()
	{
		foreach (bool goodEnd in new[] { false, true })
		{
			// Reset clears the scene, so each ending starts from a fresh set of three figures.
			EngineHost.Reset();
			var figures = new evilTobyController[3];
			for (int i = 0; i < 3; i++)
			{
				GameObject go = Obj("evilToby" + i);
				go.SetActive(false);
				Add<Animator>("skeleton", 0, 0, go.transform);
				go.AddComponent<Rigidbody2D>();
				figures[i] = go.AddComponent<evilTobyController>();
				go.SetActive(true);
			}
			var end = Add<L21_evilTobyEndController>("end");
			(end.evilTobyControl, end.evilTobyControl2, end.evilTobyControl3, end.goodEnd) = (figures[0], figures[1], figures[2], goodEnd);
			EngineHost.Run(1f);
			// After 1 s the figures stand at x -2, -1.5 and 2.2, each checked to one decimal.
			Assert.Equal(-2f, figures[0].transform.position.x, 1);
			Assert.Equal(-1.5f, figures[1].transform.position.x, 1);
			Assert.Equal(2.2f, figures[2].transform.position.x, 1);
			string pose = goodEnd ? "goodEndIdle" : "worshiping";
			// The worshiping ending reaches its pose one second later than the good ending, so
			// every later wait adds this offset.
			float offset = goodEnd ? 0 : 1;
			EngineHost.Run(1.7f);
			Assert.True(figures[2].moving);
			EngineHost.Run(0.15f);
			Assert.False(figures[2].moving);
			// By 4.05 s, or 5.05 s for worshiping, the third figure has stopped and taken the
			// pose. The first figure is still unposed and standing, and the second is still
			// running.
			EngineHost.Run(1.2f + offset);
			Assert.True(figures[2].anim.GetBool(pose));
			Assert.False(figures[0].anim.GetBool(pose) || figures[0].moving || figures[1].anim.GetBool("run2") == false);
			EngineHost.Run(2.1f);
			Assert.True(figures[0].anim.GetBool(pose) && figures[1].anim.GetBool(pose));
			Assert.False(figures[0].anim.GetBool("run2") || figures[1].moving);
		}
	}

	[Fact]
	public void J97_L21GrenadeThrowingZone()
	{
		var thrower = Add<Animator>("evilToby");
		Zone(Add<L21_evilTobyGrenadeTrigger>("zone", 5), 2, 2).grenadeContr = thrower.gameObject.AddComponent<EvilToby_grenadeThrowAnimContr>();
		// A body is moved into and out of the zone at x 5, with two ticks after each move. The
		// throwing flag follows whether it is inside.
		GameObject toby = Body();
		EngineHost.Tick();
		toby.transform.position = new Vector3(5, 0);
		EngineHost.Tick(2);
		Assert.True(thrower.GetBool("throwingGrenades"));
		toby.transform.position = Vector3.zero;
		EngineHost.Tick(2);
		Assert.False(thrower.GetBool("throwingGrenades"));
	}

	[Fact]
	public void J98_L21ElevatorStarts()
	{
		GameObject go = Obj("door02");
		go.AddComponent<AudioSource>();
		var door = go.AddComponent<Door2Controller>();
		door.posA = Obj("A");
		door.posB = Obj("B", 0, 3);
		Add<L21_elevatorStarter>("starter").door02 = door;
		// Nothing plays during the first second. By 4 s the door has sounded once and risen to
		// between 2 and 3, towards posB at height 3.
		EngineHost.Run(1f);
		Assert.Empty(go.GetComponent<AudioSource>().played);
		EngineHost.Run(3f);
		Assert.Single(go.GetComponent<AudioSource>().played);
		Assert.InRange(go.transform.position.y, 2f, 3f);
		// OpenClose reverses the door, which returns to within 0.1 of the bottom inside 5 s.
		door.OpenClose();
		EngineHost.Run(5f);
		Assert.InRange(go.transform.position.y, 0f, 0.1f);
	}

	[Fact]
	public void J99_DevLevelButtons()
	{
		// Each dev button sets Push at once and loads its scene between 0.45 and 0.55 s after the
		// click.
		foreach (var (button, level) in new[] { ("05", "LS_04-05"), ("Menu", "LS_00-00"), ("Test", "_TESTScene") })
		{
			var click = Add<__DevScene_buttonClick>(button).gameObject.AddComponent<Animator>();
			EngineHost.Tick();
			click.SendMessage("OnLeftClick");
			Assert.True(click.GetBool("Push"));
			EngineHost.Run(0.45f);
			Assert.NotEqual(level, Application.loadedLevelName);
			EngineHost.Run(0.1f);
			Assert.Equal(level, Application.loadedLevelName);
		}
		Add<_DevScene_DevButton>("dev").SendMessage("OnLeftClick");
		EngineHost.Tick();
		Assert.Equal("__DevScene", Application.loadedLevelName);

		foreach (bool show in new[] { false, true })
		{
			// LevelPicker reads the setting when it is enabled, so the flag must be set before the
			// picker is activated.
			_GAME_SETTINGS.showLevelPicker = show;
			GameObject picker = Obj("picker");
			picker.SetActive(false);
			GameObject menu = Obj("DevMenu", 0, 0, picker.transform);
			picker.AddComponent<LevelPicker>();
			picker.SetActive(true);
			Assert.Equal(show, menu.activeSelf);
		}

		var switcher = Add<_DevScene_TestLevelSwitcher>("switcher");
		switcher.testLevels = new[] { Obj("t1"), Obj("t2") };
		EngineHost.Tick();
		// Only the first test level is active after Start. SwitchTestLevel advances one step and
		// wraps from the last level back to the first.
		Assert.True(switcher.testLevels[0].activeSelf && !switcher.testLevels[1].activeSelf);
		switcher.SwitchTestLevel();
		Assert.True(!switcher.testLevels[0].activeSelf && switcher.testLevels[1].activeSelf);
		switcher.SwitchTestLevel();
		Assert.True(switcher.testLevels[0].activeSelf);
	}

	[Fact]
	public void J100_Diagnostics()
	{
		foreach (bool show in new[] { false, true })
		{
			_GAME_SETTINGS.showFPScounter = show;
			GameObject go = Obj("fps");
			go.SetActive(false);
			// The counter reads showFPScounter when enabled, and the Text's enabled state follows
			// that flag.
			go.AddComponent<_Test_FpsCounter>().uiText = go.AddComponent<Text>();
			go.SetActive(true);
			Assert.Equal(show, go.GetComponent<Text>().enabled);
		}
		Text text = GameObject.Find("fps").GetComponent<Text>();
		EngineHost.Run(0.55f);
		// After 0.55 s the text reads 50 FPS, the rate of one frame every 0.02 s.
		Assert.Equal("50 FPS", text.text);

		Add<TEST_gamepadInput>("pad");
		// TEST_gamepadInput writes to the console, so output is captured in a StringWriter and the
		// old writer is restored before the asserts.
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		Input.PressKey(KeyCode.JoystickButton7);
		Input.PressKey(KeyCode.JoystickButton19);
		EngineHost.Tick(2);
		Console.SetOut(console);
		Assert.Contains("button  07", output.ToString());
		Assert.Contains("button  19", output.ToString());
		// Only the pressed buttons appear, each as a two-digit number after two spaces.
		Assert.DoesNotContain("button  00", output.ToString());
	}
}
