/*
 * Exercises the levers, switches, key lock, call and floor buttons, trigger zones, kill volume,
 * level exit, creature rescue and shared sound bank that several levels reuse. Each test builds
 * the pieces, moves a body named toby in and out of their zones with At, feeds keyboard, pad or
 * touch input, and checks played clips, door heights and flags. A L04_doorMoveUp door rises 2.1
 * per MoveUp here, so heights such as 4.2 or 6.3 count how many messages arrived.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class SharedPiecesTests : GameTest
{
	/// <summary>
	/// These are the on and off colours compared against the switch button and the lock light.
	/// </summary>
	static readonly Color Red = new Color(1, 0, 0), Green = new Color(0, 1, 0);

	/// <summary>A lever or switch at x: trigger zone, sound, "Button" sprite, and the handle and light parts a paka has.</summary>
	static T Lever<T>(float x, GameObject door) where T : MonoBehaviour
	{
		GameObject go = Obj(typeof(T).Name, x);
		Obj("Button", x, 0, go.transform).AddComponent<SpriteRenderer>();
		go.AddComponent<AudioSource>();
		T lever = Zone(go.AddComponent<T>(), 2, 2);
		// A part is filled in only when T declares a field of that name. paka_svetloPosB sits at y
		// 1, so a light that moved to B reads y 1.
		foreach (string part in new[] { "paka_paka", "paka_svetlo", "paka_svetloPosA", "paka_svetloPosB" })
			typeof(T).GetField(part)?.SetValue(lever, Obj(part, x, part.EndsWith("B") ? 1 : 0, go.transform));
		if (door == null) return lever;
		// When a door is given, T must declare objectToControl and messageToSend fields that take
		// a GameObject and a string. L00_paka takes arrays, so it is passed null and wired by
		// hand.
		typeof(T).GetField("objectToControl").SetValue(lever, door);
		typeof(T).GetField("messageToSend").SetValue(lever, "MoveUp");
		return lever;
	}

	/// <summary>
	/// The eight clips are in index order, so index 3 is key and index 6 is ram.
	/// </summary>
	static MainAudioPlayer Bank() { return AudioPlayer("button", "buttonNew", "collapse", "key", "4", "5", "ram", "cartOut"); }

	/// <summary>
	/// Returns how many clips the component's AudioSource has played.
	/// </summary>
	static int Played(Component c) { return c.GetComponent<AudioSource>().played.Count; }

	[Fact]
	public void J23_UseLeversAndSwitches()
	{
		MainCamera();
		GameObject toby = Body("toby", -5);
		Transform door = Add<L04_doorMoveUp>("door").transform, door2 = Add<L04_doorMoveUp>("door2").transform;
		var l00 = Lever<L00_paka>(0, null);
		l00.objectToControl = new[] { door.gameObject, door2.gameObject };
		l00.messageToSend = new[] { "MoveUp", "MoveUp" };
		// USE before toby arrives does nothing.
		Input.PressButton("USE");
		At(toby, 0);
		Assert.True(_GAME_SETTINGS.isPlayerAroundAnyButton);
		Input.PressButton("USE"); // not armed yet
		EngineHost.Tick();
		Assert.Equal(0, Played(l00));
		// Arms the lever, after which USE pulls it.
		l00.SendMessage("SetPakaActive");
		Input.PressButton("USE");
		// The first pull turns the handle to 60°; the pad pull turns it to 330°. Both pulls play,
		// and door2 gets two MoveUp messages: 2 × 2.1 = 4.2.
		EngineHost.Run(1.5f);
		Assert.Equal(60, l00.paka_paka.transform.eulerAngles.z, 0);
		Pad.PressButton("Use");
		EngineHost.Run(1.5f);
		Assert.Equal(330, l00.paka_paka.transform.eulerAngles.z, 0);
		Assert.Equal(2, Played(l00));
		Assert.Equal(4.2f, door2.position.y, 3);

		// The one-use lever ignores the second press: one clip, one rise from 4.2 to 6.3, and the
		// light at posB.
		var l04 = Lever<L04_paka>(10, door.gameObject);
		l04.isPakaActive = l04.isPakaForOneUse = true;
		At(toby, 10);
		for (int i = 0; i < 2; i++) { Input.PressButton("USE"); EngineHost.Run(1.5f); }
		Assert.Equal(1, Played(l04));
		Assert.Equal(6.3f, door.position.y, 3);
		Assert.Equal(1, l04.paka_svetlo.transform.position.y, 2);

		// In touch mode keyboard USE is ignored, and only the CrossPlatformInputManager button
		// works, giving one rise to 8.4.
		_GAME_SETTINGS.touchControll = true;
		var p03 = Lever<paka03Controller>(20, door.gameObject);
		p03.isPakaActive = true;
		At(toby, 20);
		Input.PressButton("USE"); // keyboard is off in touch mode
		EngineHost.Tick();
		CrossPlatformInputManager.SetButtonDown("USE");
		EngineHost.Run(1.5f);
		Assert.Equal(8.4f, door.position.y, 3);
		Assert.Equal(1, p03.paka_svetlo.transform.position.y, 2);

		// The first press makes p04 briefly inactive with its light at the top. The second press
		// reactivates it and brings the light back, and the door rises once to 10.5.
		var p04 = Lever<paka04Controller>(30, door.gameObject);
		p04.isPakaActive = true;
		At(toby, 30);
		Pad.PressButton("Use");
		EngineHost.Run(0.5f);
		Assert.False(p04.isPakaActive);
		Assert.InRange(p04.paka_svetlo.transform.position.y, 0.9f, 1);
		Pad.PressButton("Use");
		EngineHost.Run(1.5f);
		Assert.True(p04.isPakaActive);
		Assert.InRange(p04.paka_svetlo.transform.position.y, 0, 0.1f);
		Assert.Equal(10.5f, door.position.y, 3);

		// The switch turns green when on and red when off. Over three presses the door rises
		// twice, from 10.5 to 14.7, and three clips play.
		var sw = Lever<Switch03>(40, null);
		sw.objectMessageIsFor = door.gameObject;
		sw.message = "MoveUp";
		sw.colorOn = Green;
		sw.colorOff = Red;
		At(toby, 40);
		Pad.PressButton("Use");
		EngineHost.Tick();
		Assert.Equal(Green, sw.button.color);
		Pad.PressButton("Use");
		EngineHost.Tick();
		Assert.Equal(Red, sw.button.color);
		sw.isForOneUseOnly = true;
		Pad.PressButton("Use");
		EngineHost.Tick();
		// Walking away clears the shared flag that marks toby as near a button.
		At(toby, -5);
		Assert.False(sw.isSwitchOn);
		Assert.Equal(3, Played(sw));
		Assert.Equal(14.7f, door.position.y, 3);
		Assert.False(_GAME_SETTINGS.isPlayerAroundAnyButton);
	}

	[Fact]
	public void J24_KeyAndLock()
	{
		MainCamera();
		GameObject toby = Body("toby", 5);
		Transform door = Add<L04_doorMoveUp>("door").transform, hand = toby.transform;
		// Builds toby's nested bone path down to a SwitchLock_Key object, which starts hidden
		// until a key is picked up.
		foreach (string part in "skeleton/root/telo/bone7/bone8/bone9/slot [ruka2]/ruka/SwitchLock_Key".Split('/'))
			hand = Obj(part, 5, 0, hand).transform;
		hand.gameObject.SetActive(false);
		MainAudioPlayer bank = Bank();
		GameObject key = Zone(Add<SwitchLock01_Key>("key")).gameObject;
		var lck = Zone(Add<SwitchLock01>("lock", 5));
		lck.gameObject.AddComponent<AudioSource>();
		SpriteRenderer light = Obj("light", 5, 0, Obj("panel", 5, 0, lck).transform).AddComponent<SpriteRenderer>();
		lck.switchLock01 = Clip("unlock");
		lck.objectToControl = door.gameObject;
		lck.messageToSend = "MoveUp";
		lck.redColor = Red;
		lck.greenColor = Green;
		// The lock shows its red colour before it is opened.
		EngineHost.Tick();
		Assert.Equal(Red, light.color);
		// Touching the key shows the key in toby's hand, hides the pickup and plays key from the
		// bank.
		At(toby, 0);
		Assert.True(hand.gameObject.activeSelf);
		Assert.False(key.activeSelf);
		Assert.Equal("key", bank.GetComponent<AudioSource>().played.Single().name);
		// At the lock the hand key is used up, and the lock plays its unlock clip.
		At(toby, 5);
		Assert.False(hand.gameObject.activeSelf);
		Assert.Equal("unlock", lck.GetComponent<AudioSource>().played.Single().name);
		hand.gameObject.SetActive(true); // another key: the lock is open already
		EngineHost.Tick();
		Assert.True(hand.gameObject.activeSelf);
		// The door rose once (2.1), and the light is green.
		Assert.Equal(2.1f, door.position.y, 3);
		Assert.Equal(Green, light.color);
	}

	[Fact]
	public void J25_CallButtons()
	{
		MainCamera();
		// The _GM object carries the ControllType that the call buttons read.
		GameObject gm = Obj("_GM"), toby = Body("toby", -5);
		gm.AddComponent<ControllType>();
		Transform door = Add<L04_doorMoveUp>("door").transform;
		var lift = Add<L04_elevatorController>("lift");
		lift.controlledObjectPositions = new[] { Obj("A"), Obj("B", 0, 3) };
		lift.speed = 5;
		SpriteRenderer shadow1 = Add<SpriteRenderer>("shadow1"), shadow2 = Add<SpriteRenderer>("shadow2"),
			arrow = Add<SpriteRenderer>("arrow"), touch = Add<SpriteRenderer>("touch");
		arrow.enabled = touch.enabled = false;
		var call1 = Zone(Add<elevatorController01>("call1"), 2, 2);
		AudioSource sound = call1.gameObject.AddComponent<AudioSource>();
		call1._GM = gm;
		call1.controlledObject = door.gameObject;
		call1.message = "MoveUp";
		call1.switchPush = Clip("push");
		call1.isAroundSound = Clip("around");
		call1.buttonShadow = shadow1.gameObject;
		var call2 = Zone(Add<elevatorController02>("call2", 10), 2, 2);
		call2._GM = gm;
		call2.controlledObject = lift.gameObject;
		call2.buttonShadow = shadow2.gameObject;
		call2.hintArrow = arrow.gameObject;
		call2.hintTouch = touch.gameObject;
		// USE before toby reaches the button does nothing.
		Input.PressButton("USE");
		EngineHost.Tick();
		// On entry the button plays its around clip. Keyboard USE and pad Use then each play push
		// and send MoveUp, so the door reaches 4.2.
		At(toby, 0);
		Input.PressButton("USE");
		EngineHost.Tick();
		Pad.PressButton("Use");
		EngineHost.Tick();
		Assert.Equal(4.2f, door.position.y, 3);
		Assert.Equal(new[] { "around", "push", "push" }, sound.played.Select(c => c.name));
		Assert.False(shadow1.enabled);
		// Leaving call1 shows its shadow again. At call2 the shadow hides, and in keyboard mode
		// the arrow hint shows instead of the touch hint.
		At(toby, 10);
		Assert.True(shadow1.enabled);
		Assert.False(shadow2.enabled);
		Assert.True(arrow.enabled && !touch.enabled);
		// ButtonDown sends the lift to B at y 3; at speed 5 it arrives within 1 s.
		Input.PressButton("ButtonDown");
		EngineHost.Run(1);
		Assert.Equal(3, lift.transform.position.y, 1);
		// Leaving call2 restores its shadow and hides the arrow.
		At(toby, -5);
		Assert.True(shadow2.enabled && !arrow.enabled);
	}

	[Fact]
	public void J26_FloorButtonsMoveAnObject()
	{
		GameObject toby = Body("toby", -5);
		var b1 = Zone(Add<button_moveObject01>("b1"));
		SpriteRenderer shadow1 = Add<SpriteRenderer>("shadow1"), shadow2 = Add<SpriteRenderer>("shadow2");
		b1.buttonShadow = shadow1.gameObject;
		b1.positionA = Obj("A1", 0, 2);
		b1.positionB = Obj("B1", 0, 6);
		b1.controledObject = Obj("lift1");
		b1.speed = 5;
		var b2 = Zone(Add<button_moveObject02>("b2", 10));
		b2.buttonShadow = shadow2.gameObject;
		b2.positionA = Obj("A2", 10, 2);
		b2.positionB = Obj("B2", 10, 6);
		b2.controledObject2 = Obj("lift2", 10, 2);
		b2.speed = 5;
		// Entering b1 places lift1 at positionA, y 2, and hides the shadow.
		At(toby, 0, 0, 1);
		Assert.Equal(2, b1.controledObject.transform.position.y, 1);
		Assert.False(shadow1.enabled);
		// ButtonDown moves lift1 to positionB, y 6.
		Input.PressButton("ButtonDown");
		EngineHost.Run(1);
		Assert.Equal(6, b1.controledObject.transform.position.y, 1);
		// b2 toggles: the first ButtonDown raises lift2 to 6, and the next lowers it to 2, when
		// its shadow shows again.
		At(toby, 10);
		Assert.True(shadow1.enabled);
		Input.PressButton("ButtonDown");
		EngineHost.Run(1);
		Assert.Equal(6, b2.controledObject2.transform.position.y, 1);
		Assert.False(shadow2.enabled);
		Input.PressButton("ButtonDown");
		EngineHost.Run(1);
		Assert.Equal(2, b2.controledObject2.transform.position.y, 1);
		Assert.True(shadow2.enabled);

		// In touch mode the keyboard ButtonDown is ignored, so lift3 stays at 2.
		_GAME_SETTINGS.touchControll = true;
		var b3 = Zone(Add<button_moveObject03>("b3", 20));
		b3.buttonShadow = shadow2.gameObject;
		b3.positionA = Obj("A3", 20, 2);
		b3.positionB = Obj("B3", 20, 6);
		b3.controledOBJ = Obj("lift3", 20, 2);
		b3.speed = 5;
		At(toby, 20);
		Input.PressButton("ButtonDown");
		EngineHost.Run(1);
		Assert.Equal(2, b3.controledOBJ.transform.position.y, 1);
	}

	[Fact]
	public void J27_TriggerZones()
	{
		Camera cam = MainCamera();
		// cameraSizer on the camera receives SetCameraSize and eases toward the size it is given.
		cam.gameObject.AddComponent<cameraSizer>().sizeSpeed = 0.1f;
		Transform door = Add<L04_doorMoveUp>("door").transform;
		// A body named arrowTrigger is what the second zone reacts to.
		GameObject toby = Body("toby", -5), arrow = Body("arrowTrigger", -5, 5);
		var mt1 = Zone(Add<MessageTrigger>("zone1"));
		mt1.gameObject.AddComponent<AudioSource>();
		mt1.objectsToSendMessages = new[] { door.gameObject };
		mt1.messages = new[] { "MoveUp" };
		mt1.delay = 0.5f;
		var mt2 = Zone(Add<MessageTrigger>("zone2", 10));
		mt2.objectsToSendMessages = new[] { cam.gameObject, door.gameObject };
		mt2.messages = new[] { "SetCameraSize", "MoveUp" };
		// The value 8 goes with SetCameraSize; the 0 goes with MoveUp.
		mt2.values = new[] { 8f, 0 };
		mt2.oneUseOnly = true;
		var audio = Zone(Add<Trigger_Audio>("zone3", 20));
		audio.gameObject.AddComponent<AudioSource>();
		audio.playOnce = true;
		// Staying 0.4 s, under the 0.5 s delay, sends nothing.
		At(toby, 0, 0, 0.4f);
		Assert.Equal(0, door.position.y);
		Assert.Equal(0, Played(mt1));
		EngineHost.Run(0.2f);
		At(toby, -5);
		// The door at 4.2 shows that two MoveUp messages have gone out by now, with one clip
		// played.
		At(toby, 0, 0, 0.6f);
		Assert.Equal(4.2f, door.position.y, 3);
		Assert.Equal(1, Played(mt1));
		// The one-use zone acts once over two passes: the door rises once to 6.3 and the camera
		// size eases to 8.
		for (int i = 0; i < 2; i++) { At(arrow, 10); At(arrow, -5); }
		EngineHost.Run(1);
		Assert.Equal(6.3f, door.position.y, 3);
		Assert.Equal(8, cam.orthographicSize, 1);
		// playOnce keeps two entries to a single clip.
		for (int i = 0; i < 2; i++) { At(toby, 20); At(toby, -5); }
		Assert.Equal(1, Played(audio));
	}

	[Fact]
	public void J28_KillVolume()
	{
		Add<GamecenterController>("GamecenterController");
		Zone(Add<simpleDestroyer>("kill"), 4, 4);
		// The platform is set to iPhone before the deaths counter is checked.
		Application.platform = RuntimePlatform.IPhonePlayer;
		PlayerPrefs.SetInt("deaths", 98);
		GameObject rock = Body("rock"), toby = Body();
		EngineHost.Tick();
		// The rock and toby are both destroyed, but the counter goes up by one only, from 98 to
		// 99, with nothing reported.
		Assert.True(rock == null && toby == null);
		Assert.Equal(99, PlayerPrefs.GetInt("deaths"));
		Assert.Empty(Social.reported);
		// A second toby brings the count to 100, which sends exactly one report.
		Body();
		EngineHost.Tick();
		Assert.Equal(100, PlayerPrefs.GetInt("deaths"));
		Assert.Equal(new[] { "grp.toby.0005" }, Social.reported);
	}

	[Fact]
	public void J29_LevelExit()
	{
		// Loading Level_05 first makes it the current level, which the unnamed exit reloads.
		Application.LoadLevel("Level_05");
		EngineHost.Tick();
		GameObject toby = Body("toby", -5);
		Obj("_GM").AddComponent<Fading>();
		AudioSource music = Add<AudioSource>("music");
		Transform door = Add<L04_doorMoveUp>("door").transform;
		PlayerPrefs.SetInt("changePositionAfterLoad", 1);
		var exit = Zone(Add<NewLevelMover02>("exit")); // no name: the current level again
		exit.resetPlayerPrefsRespawnPos = true;
		exit.messagesToSend = new[] { "MoveUp" };
		exit.objectsToSendMessage = new[] { door.gameObject };
		// After 1.3 s the fade-in has finished at alpha 0.
		EngineHost.Run(1.3f);
		Assert.Equal(0, GUI.color.a);
		// Entering starts the fade at alpha 1, lowers the music volume to about 0.85 and resets
		// the respawn pref.
		At(toby, 0, 0, 1);
		Assert.Equal(1, GUI.color.a);
		Assert.InRange(music.volume, 0.84f, 0.86f);
		Assert.Equal(0, PlayerPrefs.GetInt("changePositionAfterLoad"));
		// Re-entering sends no second message, so the door sits at 2.1.
		At(toby, -5);
		At(toby, 0);
		Assert.Equal(2.1f, door.position.y, 3);
		// The reload replaces the scene, so the exit is destroyed and a new _GM and music are
		// built.
		EngineHost.Run(0.5f);
		Assert.Equal("Level_05", Application.loadedLevelName);
		Assert.True(exit == null);

		Obj("_GM").AddComponent<Fading>();
		Add<AudioSource>("music");
		// exit2 stays inactive while its target level is set.
		GameObject exit2 = Obj("exit2");
		exit2.SetActive(false);
		exit2.AddComponent<NewLevelMover02>().newLevelName = "Level_06";
		exit2.SetActive(true);
		// MoveToNextLevel switches to Level_06 between 1.45 and 1.55 s.
		exit2.SendMessage("MoveToNextLevel");
		EngineHost.Run(1.45f);
		Assert.Equal("Level_05", Application.loadedLevelName);
		EngineHost.Run(0.1f);
		Assert.Equal("Level_06", Application.loadedLevelName);
	}

	static SaveCreature Creature(int number, float x)
	{
		// The hierarchy is group > rig > creature, with particle_rescue under the group, which the
		// creature reaches through parent.parent.
		Transform group = Obj("creatureGroup", x).transform;
		Obj("particle_rescue", x, 0, group).AddComponent<ParticleSystem>();
		GameObject go = Obj("creature", x, 0, Obj("creatureRig", x, 0, group).transform);
		go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		var creature = Zone(go.AddComponent<SaveCreature>());
		creature.creatureNumber = number;
		creature.destroyDelay = 2;
		return creature;
	}

	[Fact]
	public void J30_CreatureRescue()
	{
		GameObject toby = Body("toby", -5);
		var gui = Add<GUI_SavedCreatures>("SavedCreatures");
		gui.creaturesGUI = Obj("creaturesGUI");
		gui.creaturesGUI.SetActive(false);
		gui.creaturesText = Add<Text>("creaturesText");
		// creature3 is already saved, so that creature hides on the first tick.
		PlayerPrefs.SetInt("creature3", 1);
		SaveCreature saved = Creature(3, 10), creature = Creature(5, 0);
		EngineHost.Tick();
		Assert.False(saved.gameObject.activeSelf);
		At(toby, 0);
		Assert.True(creature.GetComponent<Animator>().GetBool("rescue"));
		Assert.Equal(1, PlayerPrefs.GetInt("creature5"));
		Assert.True(gui.creaturesGUI.activeSelf);
		// The count shows 2: the saved creature3 and the newly rescued creature5.
		Assert.Equal("2", gui.creaturesText.text);
		Assert.Equal(0, Played(creature));
		// The rescue clip plays after about 0.5 s.
		EngineHost.Run(0.5f);
		Assert.Equal(1, Played(creature));
		creature.SendMessage("PlayParticles");
		Assert.True(creature.transform.parent.parent.Find("particle_rescue").GetComponent<ParticleSystem>().isPlaying);
		// With destroyDelay 2 the creature is gone 2 s after rescue.
		EngineHost.Run(1.5f);
		Assert.True(creature == null);
	}

	[Fact]
	public void J31_SharedSoundBank()
	{
		MainAudioPlayer bank = Bank();
		GameObject ram = Body("ram");
		ram.AddComponent<L18_beranidloSoundPlayer>()._mainAudioPlayer = bank;
		// A drop in speed from 3 to 2 between ticks makes the ram play its clip through the bank.
		ram.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
		EngineHost.Tick();
		ram.GetComponent<Rigidbody2D>().velocity = new Vector2(2, 0); // the ram slows on a hit
		EngineHost.Tick();
		bank.PlaySound(3);
		bank.PlaySound(MainAudioPlayer.Sounds.BUTTONNEW);
		Assert.Equal(new[] { "ram", "key", "buttonNew" }, bank.GetComponent<AudioSource>().played.Select(c => c.name));
	}
}
