/*
 * Covers the title menu and its neighbours: start and new-game buttons, returning-player stats,
 * the level map and its camera, unlock and reset of levels, control, sound and loading screens,
 * end screens and achievement zones. Progress passes between scripts only through PlayerPrefs, so
 * each test seeds the keys P and F or reads them back after clicks, which the tests send as
 * OnLeftClick messages or as screen clicks. Ui builds a clickable object with a 2D box collider
 * and an AudioSource next to the script under test.
 */
using UnityEngine;
using Xunit;

public class Menu2Tests : GameTest
{
	/// <summary>
	/// As these tests use them, P holds the level reached, read by the start buttons and the map,
	/// and F set to 1 makes the menu show returning-player stats.
	/// </summary>
	const string P = "aa21d725xw7a", F = "bb21d725xw7a";

	static T Ui<T>(string name, float x = 0, float y = 0) where T : MonoBehaviour
	{
		GameObject go = Obj(name, x, y);
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	[Fact]
	public void J01_ClickOrTapAnObject()
	{
		MainCamera().gameObject.AddComponent<LeftClickController>();
		GameObject text = Obj("newGameText"), start = Obj("startButton");
		start.SetActive(false);
		var no = Ui<L00_menuButtonNO>("NO", 2, 1);
		no.newGameText = text; no.startButton = start;
		// A click at screen (100, 100) hits no button, so the new-game text stays shown.
		Input.Click(new Vector2(100, 100));
		EngineHost.Tick();
		Assert.True(text.activeSelf);
		Input.Click(new Vector2(784, 432)); // world (2, 1)
		EngineHost.Tick();
		Assert.False(text.activeSelf);
		Assert.True(start.activeSelf);
	}

	[Fact]
	public void J03_TitleStartButtons()
	{
		startButton Start(bool over)
		{
			var s = Ui<startButton>("startButton");
			s.StartOverButton = over;
			EngineHost.Tick();
			return s;
		}
		// The stored level chooses the scene: 0 loads LS_00-01, 5 loads LS_04-05 and 21 loads
		// LS_20-21. Each load lands between 0.45 and 0.55 s after the click.
		foreach (var (p, level) in new[] { (0, "LS_00-01"), (5, "LS_04-05"), (21, "LS_20-21") })
		{
			PlayerPrefs.SetInt(P, p);
			Start(false).SendMessage("OnLeftClick");
			EngineHost.Run(0.45f);
			Assert.NotEqual(level, Application.loadedLevelName);
			EngineHost.Run(0.1f);
			Assert.Equal(level, Application.loadedLevelName);
		}
		GameObject text = Obj("newGameText"), cont = Start(false).gameObject;
		text.SetActive(false);
		// The start-over variant shows the new-game question and hides the continue button, and NO
		// swaps them back.
		startButton over = Start(true);
		over.newGameText = text; over._startButton = cont;
		over.SendMessage("OnLeftClick");
		Assert.True(text.activeSelf && !cont.activeSelf);
		var no = Ui<L00_menuButtonNO>("NO");
		no.newGameText = text; no.startButton = cont;
		no.SendMessage("OnLeftClick");
		Assert.True(!text.activeSelf && cont.activeSelf);
		foreach (string key in new[] { P, F, "deaths", "creature1", "creature26" }) PlayerPrefs.SetInt(key, 3);
		// YES zeroes progress, the flag, deaths and creature keys and loads LS_00-00 within one
		// tick.
		Ui<L00_menuButtonYES>("YES").SendMessage("OnLeftClick");
		EngineHost.Tick();
		Assert.Equal("LS_00-00", Application.loadedLevelName);
		foreach (string key in new[] { P, F, "deaths", "creature1", "creature26" }) Assert.Equal(0, PlayerPrefs.GetInt(key));
		PlayerPrefs.SetInt(P, 4); PlayerPrefs.SetInt("creature26", 1);
		Start(false).SendMessage("StartNewGame");
		EngineHost.Tick();
		Assert.Equal("LS_00-01", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt(P) + PlayerPrefs.GetInt("creature26"));
	}

	[Fact]
	public void J04_MenuShowsReturningPlayersStats()
	{
		SaveLoadController Menu(int level)
		{
			TitleScene.Build();
			var s = GameObject.Find("SaveLoadController").GetComponent<SaveLoadController>();
			s.numberOfLevel = level;
			EngineHost.Tick();
			// Each stats object is active exactly when F equals 1, checked again for every menu
			// built.
			Assert.All(new[] { s.GUI_Deaths, s.GUI_DeathsText, s.GUI_CreatureSaved, s.GUI_creatureSavedText, s.GUI_rope,
				s.GUI_creatureText2, s.startOverButton, s.GUI_LevelMenu, s.GUI_About }, g => Assert.Equal(PlayerPrefs.GetInt(F) == 1, g.activeSelf));
			return s;
		}
		Menu(2);
		// On a first visit the scene's numberOfLevel, 2 here, is written into P.
		Assert.Equal(2, PlayerPrefs.GetInt(P));
		EngineHost.Reset();
		PlayerPrefs.SetInt(F, 1); PlayerPrefs.SetInt(P, 5); PlayerPrefs.SetInt("deaths", 7);
		PlayerPrefs.SetInt("creature1", 1); PlayerPrefs.SetInt("creature13", 1); PlayerPrefs.SetInt("creature26", 2);
		// For a returning player the stored 5 is kept although the scene passes 3.
		SaveLoadController save = Menu(3);
		Assert.Equal(new Vector3(-1, 0, 0), save.toby.position);
		Assert.False(save.enemyParent.activeSelf);
		Assert.Equal("7", save.deathsText.text);
		// The expected 4 equals 1 + 1 + 2, the three creature values set above.
		Assert.Equal("4", save.CreaturesSavedText.text);
		Assert.Equal(5, PlayerPrefs.GetInt(P));
	}

	[Fact]
	public void J05_LevelMapOpensReachedLevels()
	{
		LevelMenu_buttonController Map(int n)
		{
			PlayerPrefs.SetInt(P, n);
			GameObject menu = Obj("LevelMenu");
			menu.SetActive(false);
			var c = menu.AddComponent<LevelMenu_buttonController>();
			menu.AddComponent<AudioSource>();
			c.hintRing = Obj("hintRing", 0, 0, menu.transform).transform;
			c.buttons = new Transform[4];
			for (int i = 0; i < 4; i++)
			{
				// Buttons stand 2 apart on x, each with a nit child holding a Map_sheet_31 sprite,
				// and are numbered 1 to 4.
				GameObject b = Obj("button" + i, i * 2, 0, menu.transform);
				b.AddComponent<SpriteRenderer>(); b.AddComponent<Animator>(); b.AddComponent<AudioSource>();
				b.AddComponent<LevelMenu_Button>().buttonNumber = i + 1;
				GameObject nit = Obj("nit", i * 2, 0, b.transform);
				nit.AddComponent<SpriteRenderer>();
				Obj("Map_sheet_31", i * 2, 0, nit.transform).AddComponent<SpriteRenderer>();
				nit.AddComponent<Map_nitShower>();
				c.buttons[i] = b.transform;
			}
			menu.SetActive(true);
			EngineHost.Tick();
			return c;
		}
		LevelMenu_buttonController map = Map(3);
		Transform[] bs = map.buttons;
		// With P at 3 the hint ring starts on button 3. Buttons 1 to 3 are opaque and button 4 is
		// clear, locked and has its nit sprites hidden.
		Assert.Equal(bs[2].localPosition, map.hintRing.localPosition);
		Assert.Equal(new[] { 1f, 1f, 1f, 0f }, System.Array.ConvertAll(bs, b => b.GetComponent<SpriteRenderer>().color.a));
		Assert.False(bs[3].GetComponent<LevelMenu_Button>().isUnlocked);
		Assert.False(bs[3].Find("nit").GetComponent<SpriteRenderer>().enabled || bs[3].Find("nit/Map_sheet_31").GetComponent<SpriteRenderer>().enabled);
		Assert.True(bs[2].Find("nit").GetComponent<SpriteRenderer>().enabled && bs[2].Find("nit/Map_sheet_31").GetComponent<SpriteRenderer>().enabled);
		Pad.SetAxis("Move Horizontal", 0.6f);
		// Holding right moves the ring from button 3 to button 1, skipping locked button 4 and
		// wrapping round.
		EngineHost.Tick(3); // held: one step, then locked for 0.2 s
		Assert.Equal(bs[0].localPosition, map.hintRing.localPosition);
		Pad.SetAxis("Move Horizontal", 0);
		EngineHost.Run(0.2f);
		Pad.SetAxis("Move Horizontal", -0.6f);
		EngineHost.Tick();
		Pad.SetAxis("Move Horizontal", 0);
		// After release and the 0.2 s lock, one left step wraps from button 1 back to button 3.
		Assert.Equal(bs[2].localPosition, map.hintRing.localPosition);
		bs[3].SendMessage("OnLeftClick");
		EngineHost.Run(0.4f);
		// Clicking the locked button 4 loads nothing within 0.4 s.
		Assert.Equal("", Application.loadedLevelName);
		Input.PressButton("USE");
		EngineHost.Tick();
		Assert.True(bs[2].GetComponent<Animator>().GetBool("push"));
		EngineHost.Run(0.32f);
		// USE pushes the selected button 3 and loads build index 4 within 0.32 s.
		Assert.Equal(4, Application.loadedLevel);
		Map(2);
		Pad.PressButton("Back");
		EngineHost.Tick();
		Assert.Equal("Level00", Application.loadedLevelName);
	}

	[Fact]
	public void J06_LevelMapCamera()
	{
		Transform jitter = Obj("camTarget").transform;
		jitter.position = new Vector3(1, 2, 3);
		jitter.gameObject.AddComponent<LevelMenu_CamTarget>();
		var sizer = MainCamera().gameObject.AddComponent<cameraSizer>();
		sizer.sizeSpeed = 1;
		Transform ring = Obj("hintRing", 2, 1).transform, fixedAt = Obj("camTargetTouch_static", 5, 5).transform;
		GameObject Target(bool touch)
		{
			_GAME_SETTINGS.touchControll = touch;
			GameObject t = Obj("target");
			t.SetActive(false);
			var f = t.AddComponent<Map_camTargetFollow>();
			f.hintRing = ring; f.camTargetTouch_static = fixedAt; f.camSize = sizer;
			t.SetActive(true);
			return t;
		}
		// The touch target is built first and pinned to camTargetTouch_static. The other follows
		// the hint ring.
		GameObject touchTarget = Target(true), target = Target(false);
		EngineHost.Tick();
		ring.position = new Vector3(4, 0, 0);
		EngineHost.Tick();
		Assert.Equal(ring.position, target.transform.position);
		Assert.Equal(fixedAt.position, touchTarget.transform.position);
		// One tick after building the targets, the camera's orthographic size reads 5.5.
		Assert.Equal(5.5f, Camera.main.orthographicSize, 3);
		EngineHost.Run(1.9f);
		// The camera target holds its place for 1.9 s. After that it shifts every 2 s within 0.06
		// of (1, 2) and has its z set to 0.
		Assert.Equal(new Vector3(1, 2, 3), jitter.position);
		Vector3 first = Vector3.zero;
		for (int i = 0; i < 2; i++)
		{
			EngineHost.Run(2);
			Assert.NotEqual(first, jitter.position);
			first = jitter.position;
			Assert.True(Mathf.Abs(first.x - 1) <= 0.06f && Mathf.Abs(first.y - 2) <= 0.06f && first.z == 0);
		}
	}

	[Fact]
	public void J07_UnlockOrResetAllLevels()
	{
		// UnlockAllLevels sets P to 21 and ResetAllLevels sets it to 1. Both load Level_Select and
		// destroy the menu, and the buttons show only when the setting was on at activation.
		foreach (var (shown, message, level) in new[] { (false, "UnlockAllLevels", 21), (true, "ResetAllLevels", 1) })
		{
			_GAME_SETTINGS.showUnlockAllLevelsButton = shown;
			GameObject menu = Obj("LevelMenu"), unlock = Obj("unlockAll"), reset = Obj("resetAll");
			menu.SetActive(false);
			var u = menu.AddComponent<LevelMenu_UnlockAllButton>();
			u.unlockAllLevelsButton = unlock; u.resetAllLevelsButton = reset;
			menu.SetActive(true);
			Assert.True(unlock.activeSelf == shown && reset.activeSelf == shown);
			menu.SendMessage(message);
			EngineHost.Tick();
			Assert.Equal(level, PlayerPrefs.GetInt(P));
			Assert.Equal("Level_Select", Application.loadedLevelName);
			Assert.True(menu == null);
		}
	}

	[Fact]
	public void J08_SettingsAndControlMode()
	{
		foreach (bool touch in new[] { false, true })
		{
			_GAME_SETTINGS.touchControll = touch;
			Application.platform = touch ? RuntimePlatform.tvOS : RuntimePlatform.LinuxPlayer;
			var type = Add<ControllType>("_GM");
			GameObject canvas = Add<TouchControlsCanvas>("TouchControlsCanvas").gameObject, hint = Add<tvOSremoteHint>("tvOSremoteHint").gameObject;
			EngineHost.Tick();
			Assert.Equal(touch, type.TouchControllEnabled);
			Assert.Equal(touch, canvas.activeSelf);
			// Outside touch mode the tvOS remote hint object is destroyed, so the Unity null check
			// reports it as gone.
			Assert.Equal(touch, hint != null);
		}
	}

	[Fact]
	public void J09_SoundOptions()
	{
		var ui = Add<UI_SoundEffectsSwitcher>("UI");
		for (int i = 0; i < 2; i++)
		{
			// The first pass turns both sounds and music off and the second turns them on. The
			// listener volume goes 0 and then 1.
			bool on = i == 1;
			ui.SendMessage("AudioSwitchOnOff");
			ui.SendMessage("MusicTurnOnOff");
			Assert.True(_GAME_SETTINGS.playSounds == on && _GAME_SETTINGS.playMusic == on);
			Assert.Equal(on ? 1f : 0f, AudioListener.volume);
		}
		var music = Obj("music").AddComponent<AudioSource>();
		music.volume = 0.7f;
		music.gameObject.AddComponent<MusicVolume>();
		// With music off, MusicVolume leaves the source at its own 0.7.
		Assert.False(_GAME_SETTINGS.playMusic);
		Assert.Equal(0.7f, music.volume);
	}

	[Fact]
	public void J10_LoadingScreen()
	{
		GameObject root = Obj("LoadingScreen"), bg = Obj("bg");
		GameObject screen = Obj("Screen", 0, 0, root.transform), vozik = Obj("vozik", 0, 0, root.transform);
		foreach (GameObject go in new[] { bg, screen, vozik }) go.SetActive(false);
		var ls = root.AddComponent<LoadingScreen>();
		ls.bg = bg;
		ls.SendMessage("ShowLoadingScreen");
		Assert.True(screen.activeSelf && vozik.activeSelf && bg.activeSelf);
		ls.SendMessage("HideLoadingScreen");
		// Hiding turns off vozik and the background but leaves Screen active.
		Assert.True(screen.activeSelf && !vozik.activeSelf && !bg.activeSelf);
	}

	[Fact]
	public void J11_EndScreensReturnToMenu()
	{
		Application.platform = RuntimePlatform.OSXPlayer;
		var end = Add<TheEndController>("TheEnd");
		end._GMFading = Add<Fading>("_GM");
		var sprite = end.gameObject.AddComponent<SpriteRenderer>();
		// On a macOS player the fade starts between 9.9 and 10.9 s. The sprite is hidden by 13.1 s
		// with no load yet, and LS_00-00 is loaded by 14.1 s.
		EngineHost.Run(9.9f);
		Assert.Equal(0f, GUI.color.a);
		EngineHost.Run(1);
		Assert.InRange(GUI.color.a, 0.7f, 0.85f);
		EngineHost.Run(2.2f);
		Assert.False(sprite.enabled);
		Assert.Equal("", Application.loadedLevelName);
		EngineHost.Run(1);
		Assert.Equal("LS_00-00", Application.loadedLevelName);

		// As in a scene: the credits object comes before "GamecenterController", and both exist before any Awake.
		var goodObject = Obj("goodEnd"); goodObject.SetActive(false);
		var good = goodObject.AddComponent<TheEndCredits>();
		good.goodEnd = good.goBackToMenuAfterDelay = true;
		good.delay = 35; good.destroyDelay = 40;
		Add<GamecenterController>("GamecenterController");
		goodObject.SetActive(true);
		var about = Add<TheEndCredits>("about");
		about.aboutScreen = true;
		Add<TheEndCredits>("badEnd").destroyDelay = 40;
		EngineHost.Run(4.9f);
		Assert.Equal(0f, about.transform.position.y);
		EngineHost.Run(1);
		// The about credits hold still until 4.9 s, then rise to between 0.8 and 1 by 5.9 s.
		Assert.InRange(about.transform.position.y, 0.8f, 1f);
		EngineHost.Run(24.2f);
		// By 30.1 s the about screen is destroyed while the good ending's credits remain, and two
		// achievements have been reported.
		Assert.True(about == null && good != null);
		Assert.Equal(new[] { "grp.toby.0002", "grp.toby.0003" }, Social.reported);
		EngineHost.Run(5);
		Assert.Equal("LS_00-00", Application.loadedLevelName);
		Assert.True(good == null);
	}

	[Fact]
	public void J12_AchievementZone()
	{
		Application.platform = RuntimePlatform.Android;
		var gc = Add<GamecenterController>("GamecenterController");
		var zone = Zone(Add<TriggerAchievement>("zone"));
		zone.achievementIDAndroid = "a1"; zone.achievementIDIos = "i1";
		var zone2 = Zone(Add<TriggerAchievement>("zone2", 5));
		zone2.achievementIDAndroid = "a1"; zone2.achievementIDIos = "i2";
		// A body named enemy does not trigger. Renaming it toby and re-entering does, and each
		// zone destroys itself after reporting.
		GameObject toby = Body("enemy");
		EngineHost.Tick();
		Assert.Empty(Social.reported);
		toby.name = "toby";
		toby.transform.position = new Vector3(0, 5, 0);
		EngineHost.Tick();
		toby.transform.position = Vector3.zero;
		EngineHost.Tick();
		Assert.True(zone == null);
		toby.transform.position = new Vector3(5, 0, 0);
		EngineHost.Tick();
		Assert.True(zone2 == null);
		Application.platform = RuntimePlatform.IPhonePlayer;
		var zone3 = Zone(Add<TriggerAchievement>("zone3", 5));
		zone3.achievementIDIos = "i3";
		EngineHost.Tick();
		gc.ReportAchievement("i3");
		// The list holds a1 only once, although both Android zones carry that id.
		Assert.Equal(new[] { "a1", "i3" }, Social.reported);
	}
}
