using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the title scene holds, as far as its scripts look it up or are wired to it.
/// Toby starts left of the menu trigger; the camera is held on the menu by its bounds. Each script
/// wakes up as it is added, so what it looks up in Awake is built before it.
/// </summary>
public static class TitleScene
{
	static GameObject Obj(string name, float x, float y, Transform parent = null)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static BoxCollider2D Box(GameObject go, float width, float height, bool trigger)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	public static void Build()
	{
		GameObject gm = Obj("_GM", 0, 0);
		gm.AddComponent<ControllType>();
		gm.AddComponent<Fading>();
		Obj("_MainAudioPlayer", 0, 0).AddComponent<AudioSource>().gameObject.AddComponent<MainAudioPlayer>();
		Obj("GamecenterController", 0, 0).AddComponent<GamecenterController>();

		// The main camera, held on the menu by equal bounds.
		GameObject cam = Obj("Main Camera", 3, 1);
		cam.transform.position = new Vector3(3, 1, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraEarthquake>();
		var follow = cam.AddComponent<Camera2DFollow>();
		follow.minX = follow.maxX = 3;
		follow.minY = follow.maxY = 1;
		cam.AddComponent<cameraSizer>().sizeSpeed = 0.1f;
		cam.AddComponent<LeftClickController>();

		// Toby: his children are in place before his controller wakes up.
		GameObject toby = Obj("toby", -6, 0);
		toby.AddComponent<AudioSource>();
		GameObject skeleton = Obj("skeleton", -6, 0, toby.transform);
		skeleton.AddComponent<Animator>();
		skeleton.AddComponent<AudioSource>();
		GameObject followObject = Obj("cameraTobyFollowObject", -5, 1, toby.transform);
		followObject.AddComponent<cameraTobyPositioning>();
		follow.target = followObject.transform;
		var player = toby.AddComponent<PlayerControllerTouchLayer>();
		toby.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 1f);
		player._GM = gm;
		player.skeleton = skeleton;
		player.groundCheck = Obj("groundCheck", -6, -0.5f, toby.transform).transform;
		player.whatIsGround = 1 << 8;
		var bored = toby.AddComponent<MenuBoredTimer>();
		bored.anim = skeleton.GetComponent<Animator>();
		GameObject ground = Obj("ground", 0, -1);
		ground.layer = 8;
		Box(ground, 100, 1, false);

		// The menu: the logo, and the start button under LogoAndButton, shown once toby arrives.
		GameObject logo = Obj("Logo", 3, 2.5f);
		logo.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		logo.AddComponent<LogoFadeIn>().sprite = logo.GetComponent<SpriteRenderer>();
		logo.SetActive(false);
		GameObject logoAndButton = Obj("LogoAndButton", 3, 0);
		logoAndButton.AddComponent<Button>();
		logoAndButton.SetActive(false);
		GameObject start = Obj("startButton", 3, 0, logoAndButton.transform);
		Box(start, 3, 1, false);
		start.AddComponent<AudioSource>();
		var startButton = start.AddComponent<startButton>();
		startButton._GM = gm;
		startButton._startButton = start;

		GameObject menuStarter = Obj("menuStarter", 0, 0);
		Box(menuStarter, 1, 3, true);
		Obj("cameraToFollowNewTarget", 3, 1, menuStarter.transform);
		var starter = menuStarter.AddComponent<L00_menuStarter>();
		starter.Logo = logo;
		starter.LogoAndButton = logoAndButton;
		starter.cameraToChangeSize = cam;

		// The progress shown to a returning player.
		var save = Obj("SaveLoadController", 0, 0).AddComponent<SaveLoadController>();
		save.isThisMenu = true;
		save.GUI_Deaths = Obj("GUI_Deaths", -4, 3);
		save.GUI_DeathsText = Obj("GUI_DeathsText", -3, 3);
		save.GUI_CreatureSaved = Obj("GUI_CreatureSaved", -4, 2);
		save.GUI_creatureSavedText = Obj("GUI_creatureSavedText", -3, 2);
		save.GUI_rope = Obj("GUI_rope", -4, 4);
		save.GUI_creatureText2 = Obj("GUI_creatureText2", -2, 2);
		save.startOverButton = Obj("startOverButton", 6, 0);
		save.GUI_LevelMenu = Obj("GUI_LevelMenu", 6, -1);
		save.GUI_About = Obj("GUI_About", 6, -2);
		save.deathsText = save.GUI_DeathsText.AddComponent<Text>();
		save.CreaturesSavedText = save.GUI_creatureSavedText.AddComponent<Text>();
		save.enemyParent = Obj("enemies", 0, 0);
		save.toby = toby.transform;
		save.tobysSecondPos = Obj("tobysSecondPos", -1, 0).transform;
		save.menuStarter = menuStarter.transform;
		save.menuStarterSecondPos = Obj("menuStarterSecondPos", 0, 0).transform;
		save.LayerDarkerTrigger = Obj("LayerDarkerTrigger", 0, 0).transform;
	}
}
