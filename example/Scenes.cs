// The scenes the game loads. Unity would load them from the game's scene files, which are not here: each
// builder makes the scene's objects and sets its scripts' public fields, as the scene would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// toggleHandlers is static and never cleared, so each load of Setting writes the same keys again
/// rather than starting from an empty map.
/// </summary>
public static class Scenes {

	// the Setting screen's toggles, each with the handler it calls when it changes
	public static Dictionary<string, string> toggleHandlers = new Dictionary<string, string>();

	/// <summary>
	/// Engine.load calls this through Engine.sceneBuilder once the old scene's objects are gone, so
	/// Engine.find sees only objects made since that load; every name not listed below, not just a
	/// season's, builds a season.
	/// </summary>
	public static void build(string name) {
		switch (name) {
			case "Splash":
				put<SplashController>("SplashController");
				put<IAPController>("IAPController");
				put<InitializeGameCenter>("InitializeGameCenter");
				break;
			case "MainMenu":
				mainMenu();
				break;
			case "Setting":
				setting();
				break;
			case "Profile":
				script<ProfileController>("ProfileController");
				break;
			case "UnlockSeasion":
				unlockSeasion();
				break;
			default:
				season();
				break;
		}
	}

	static void mainMenu() {
		// script fills the menu's UI fields with objects named after them, hiding the five listed;
		// the loop below finds the ones whose names start with seasions among those objects.
		MainMenuContoller menu = script<MainMenuContoller>("MainMenuContoller", "loadingLbl", "seasionUnlockPanel", "unlockNotificationPanel", "AdPanel", "adMessagePanel");
		// its 14 icons, which the intro fades in: one for each of the seven season buttons and the seven unlock buttons
		menu.levelIcon = new List<GameObject>();
		// ToArray takes a snapshot first, because make adds each new icon to Engine.scene while
		// the loop runs, and changing a List during its foreach throws.
		foreach (GameObject button in Engine.scene.Where(g => g.name.StartsWith("seasions")).ToArray()) {
			GameObject icon = make(button.name + "Icon", "Untagged", typeof(CanvasGroup));
			// With the icon as parent, the button's activeInHierarchy follows the icon's, so
			// hiding the icon hides the button and showing the icon brings the button back.
			button.transform.parent = icon.transform;
			icon.SetActive(false);
			menu.levelIcon.Add(icon);
		}
		// put only adds the script; unlike script it leaves the public fields as they are.
		put<IAPController>("IAPController");
		put<ShowAD>("ShowAD");
		put<GameCenterController>("GameCenterController");
		script<SeasionsController>("SeasionsController");
		script<LevelContoller>("LevelContoller", "scorePanel");
		put<QualityController>("QualityController");
	}

	static void setting() {
		// fill names each toggle's object after its field, so the keys group writes into
		// toggleHandlers are those field names, which the host's toggle action looks up.
		SettingController settings = script<SettingController>("SettingController");
		group("enableMainParticle", settings.toggleON, settings.toggleOff);
		group("setQuality", settings.lowQualityToggle, settings.normalQualityToggle, settings.highQualityToggle);
		group("setVsync", settings.vsyncONToggle, settings.vsyncOffToggle);
		group("setFps", settings.fps60Toggle, settings.fps30Toggle);
		// muteToggle gets a handler but no ToggleGroup.
		toggleHandlers["muteToggle"] = "mute";
	}

	/// <summary>
	/// Puts the toggles in one new ToggleGroup on an object named after the handler and maps each
	/// toggle's object name to that handler; a toggle passed to two groups keeps the later group
	/// and handler.
	/// </summary>
	static void group(string handler, params Toggle[] toggles) {
		ToggleGroup group = new GameObject(handler).AddComponent<ToggleGroup>();
		foreach (Toggle toggle in toggles) {
			toggle.group = group;
			toggleHandlers[toggle.name] = handler;
		}
	}

	static void unlockSeasion() {
		SeasionUnlockController unlock = put<SeasionUnlockController>("SeasionUnlockController");
		unlock.spriteList = new List<Sprite>();
		unlock.buttonList = new List<GameObject>();
		GameObject buttons = new GameObject("seasionsButtons");
		// One pass builds both lists, so spriteList[i - 1] and buttonList[i - 1] both belong to
		// season i, for i from 1 to 7.
		for (int i = 1; i <= 7; i++) {
			unlock.spriteList.Add(new Sprite { name = "Seasion" + i });
			GameObject button = make("unlockButton" + i, "Untagged", typeof(Button));
			button.transform.parent = buttons.transform;
			unlock.buttonList.Add(button);
		}
		// collectedMsg and waitPanel start hidden; fill has to run before the next line, which
		// reads lifeBorder, or that field could still be null.
		fill(unlock, "collectedMsg", "waitPanel");
		unlock.lifeBorder.fillAmount = 0;
	}

	// a season to play: the bird, the obstacles and pickups, the HUD, and the scrolling world
	static void season() {
		GameObject camera = make("mainCamera", "MainCamera", typeof(CameraController), typeof(Mover));
		Mover mover = camera.GetComponent<Mover>();
		// The prefab is out of the scene and a live grassSet of the same name and tag is made
		// below, so Engine.find("grassSet") and Engine.newest("GrassSet") give the live one.
		mover.grassSet = prefab("grassSet", "GrassSet", typeof(SpriteRenderer), typeof(Collider2D));
		mover.grassDistance = 20;
		make("grassSet", "GrassSet", typeof(SpriteRenderer), typeof(Collider2D));

		ObstacleController obstacles = put<ObstacleController>("obstController");
		// Two calls make two separate prefabs, each with its own Pass and Obst children.
		obstacles.obstacle = new GameObject[] { obstacle(), obstacle() };
		obstacles.life = prefab("life", "Life", typeof(LifeController), typeof(Collider2D));
		obstacles.enableObst = true;
		// Chained assignments: all three fields get -2 here and 2 on the next line.
		obstacles.yMinPos = obstacles.yLifeMinPos = obstacles.minRotation = -2;
		obstacles.yMaxPos = obstacles.yLifeMaxPos = obstacles.maxRotation = 2;

		// AddComponent runs Awake at once, so CharController's Awake has already run when the
		// Rigidbody2D is added on the next line; its Start runs only in the first frame, when the
		// Rigidbody2D is there.
		CharController bird = script<CharController>("Char", "finalScorePanel", "levelUpPanel");
		bird.gameObject.AddComponent<Rigidbody2D>();
		bird.levelBorder.fillAmount = 0;
		script<HudController>("HudController", "gameOverPanel", "continuePanel", "fadeInPanel");
		script<LevelContoller>("LevelContoller", "scorePanel", "seasionUnlockPanel");
		// put reuses a scene object of the same name, so where an earlier fill already made
		// levelUpPanel hidden, this script goes onto that object and gets no Start or Update while
		// it stays hidden.
		script<LevelPanelController>("levelUpPanel", "levelIcon", "preLevelText", "btn1", "btn2", "levelUpText");
		put<ScorePanelController>("finalScorePanel");

		DecCreator decoration = put<DecCreator>("DecCreator");
		decoration.grass01 = prefab("grass01", "Untagged", typeof(SpriteRenderer));
		decoration.grass02 = prefab("grass02", "Untagged", typeof(SpriteRenderer));
		decoration.grass03 = prefab("grass03", "Untagged", typeof(SpriteRenderer));
		decoration.treeSprite = new GameObject[] { prefab("bush", "Untagged", typeof(SpriteRenderer)) };
		decoration.plantSprite = new GameObject[] { prefab("flower", "Untagged", typeof(SpriteRenderer)) };
		put<TreeCreator>("TreeCreator").treeSprite = new GameObject[] { prefab("tree", "Untagged", typeof(SpriteRenderer), typeof(PunchRotate)), prefab("tree", "Untagged", typeof(SpriteRenderer), typeof(PunchRotate)) };
		put<TreeDec>("TreeDec").treeSprite = new GameObject[] { prefab("plant", "Untagged", typeof(SpriteRenderer), typeof(PunchPosition)) };
		// The component's transform is its object's, so this places the Terminator object at x
		// -15.
		put<Terminator>("Terminator").transform.position = new Vector3(-15, 0);
		// Parented to the camera, each of these moves by the same step whenever the camera's
		// position is set, since the Transform setter shifts its children.
		foreach (string follower in new[] { "obstController", "DecCreator", "TreeCreator", "TreeDec", "Terminator" }) {
			Engine.find(follower).transform.parent = camera.transform;
		}

		cloudMover clouds = put<cloudMover>("cloudMover");
		clouds.sprites = new GameObject[] { prefab("cloud", "Cloud", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(Collider2D), typeof(CloudController)) };
		clouds.randomOpacity = true;
		put<CloudDestroyer>("CloudDestroyer");
		make("sky", "Untagged", typeof(SpriteRenderer), typeof(SkyController));
		make("quad", "Untagged", typeof(Renderer), typeof(QuadController));
		put<PrtController>("particles");
		put<ScreenMover>("ScreenMover");
		script<test>("test");
	}

	// an obstacle: a gap tagged Pass between the parts tagged Obst
	static GameObject obstacle() {
		// Built in the scene, then Engine.prefab takes the root and both children back out, so
		// only copies of it run and are found by tag.
		GameObject root = new GameObject("obstacle");
		Obst obst = root.AddComponent<Obst>();
		obst.yMinPos = -2;
		obst.yMaxPos = 2;
		make("OBSTPASS", "Pass", typeof(Collider2D)).transform.parent = root.transform;
		make("pipe", "Obst", typeof(Collider2D)).transform.parent = root.transform;
		return Engine.prefab(root);
	}

	/// <summary>
	/// The object joins Engine.scene in its constructor, and each component's Awake runs as it is
	/// added, in the order given, so an Awake sees only the components listed before its own.
	/// </summary>
	static GameObject make(string name, string tag, params Type[] components) {
		GameObject made = new GameObject(name);
		made.tag = tag;
		foreach (Type component in components) {
			made.AddComponent(component);
		}
		return made;
	}

	static GameObject prefab(string name, string tag, params Type[] components) {
		return Engine.prefab(make(name, tag, components));
	}

	// the script on the scene object of that name
	static T put<T>(string name) where T : Component {
		// Adds a new component even when the found object already has one of type T.
		return (Engine.find(name) ?? new GameObject(name)).AddComponent<T>();
	}

	static T script<T>(string name, params string[] hidden) where T : MonoBehaviour {
		T script = put<T>(name);
		fill(script, hidden);
		return script;
	}

	// gives each still-empty UI field the scene object named after it (a new one where there is none), and each
	// still-null string the empty string; the objects named in hidden start hidden
	static void fill(MonoBehaviour script, params string[] hidden) {
		// Only public instance fields; private ones are never filled.
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			Type type = field.FieldType;
			// A null string becomes the empty string and is then skipped by the next check, being
			// no longer null.
			if (type == typeof(string) && field.GetValue(script) == null) {
				field.SetValue(script, "");
			}
			// A field already set, by its initializer or by earlier code, is kept and never
			// hidden; so is any field whose type is not a UnityEngine.Object, such as a list or a
			// number.
			if (field.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(type)) {
				continue;
			}
			// An asset type such as Sprite gets a fresh instance named after the field, with no
			// scene object.
			if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) {
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
				asset.name = field.Name;
				field.SetValue(script, asset);
				continue;
			}
			// The name is looked up first, so fields of the same name in two scripts share one
			// object, and an object an earlier fill hid stays hidden even where this hidden list
			// leaves it out.
			GameObject holder = Engine.find(field.Name) ?? make(field.Name, "Untagged", typeof(CanvasGroup));
			if (hidden.Contains(field.Name)) {
				holder.SetActive(false);
			}
			// A GameObject field gets the holder itself; a component field gets the holder's first
			// component of that type, or a new one: a Text field named score would get an object
			// score with a CanvasGroup and a Text.
			field.SetValue(script, type == typeof(GameObject) ? holder : holder.GetComponent(type) ?? holder.AddComponent(type));
		}
	}
}
