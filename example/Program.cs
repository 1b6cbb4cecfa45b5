// The start: a console host that does Unity's part. It loads the game's scenes (Scenes.build), runs the
// engine stand-in's frame loop at 60 frames a second from Splash, and takes the player's actions from
// standard input, one a line: wait S, tap, click METHOD [ARG], toggle NAME on|off, pass, hit, life,
// adfinished, show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	const float frameTime = 1 / 60f;

	// an argument, where given, seeds Random for a repeatable run
	public static void Main(string[] args) {
		if (args.Length > 0) {
			UnityEngine.Random.InitState(int.Parse(args[0]));
		}
		start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				act(line);
			} catch (Exception e) {
				Console.WriteLine("! " + (e.InnerException ?? e).Message);
			}
		}
	}

	// the game starts at Splash and runs its first second
	public static void start() {
		Engine.sceneBuilder = Scenes.build;
		Application.LoadLevel("Splash");
		run(1);
	}

	// one of the player's actions; the tests act through it too
	public static void act(string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length > 0 ? words[0] : "") {
			case "":
				return;
			case "wait":
				run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return;
			case "tap":
				Engine.press("Fire1");
				break;
			case "click":
				click(words[1], words.Length > 2 ? words[2] : null);
				break;
			case "toggle":
				Engine.find(words[1]).GetComponent<Toggle>().isOn = words[2] == "on";
				click(Scenes.toggleHandlers[words[1]], null);
				break;
			case "pass":
				touch("OnTriggerExit2D", "Pass");
				break;
			case "hit":
				touch("OnTriggerEnter2D", "Obst");
				break;
			case "life":
				touch("OnTriggerEnter2D", "Life");
				break;
			case "adfinished":
				Action finished = UnityAdsHelper.onFinished ?? (() => Console.WriteLine("! no ad is showing"));
				UnityAdsHelper.onFinished = null;
				finished();
				break;
			case "show":
				show();
				return;
			default:
				Console.WriteLine("! no such action: " + words[0]);
				return;
		}
		run(frameTime);
	}

	static void run(float seconds) {
		for (int i = 0; i < Math.Round(seconds / frameTime); i++) {
			Engine.frame(frameTime);
		}
	}

	// as a UI button's OnClick: METHOD, or SCRIPT.METHOD, on the screen's script that has it
	static void click(string method, string arg) {
		string[] names = method.Split('.');
		foreach (MonoBehaviour script in Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray()) {
			MethodInfo info = script.GetType().GetMethods().FirstOrDefault(m => m.Name == names.Last() && !m.IsStatic);
			if (info == null || names.Length > 1 && script.GetType().Name != names[0]) {
				continue;
			}
			ParameterInfo[] parameters = info.GetParameters();
			object[] args = null;
			if (parameters.Length > 0 && parameters[0].ParameterType == typeof(Button)) {
				args = new object[] { Engine.scene.First(g => g.name == arg && g.activeInHierarchy).GetComponent<Button>() };
			} else if (parameters.Length > 0) {
				args = new object[] { Convert.ChangeType(arg, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
			}
			info.Invoke(script, args);
			return;
		}
		Console.WriteLine("! nothing on the screen has " + method);
	}

	// a trigger event that physics would send the character: with the newest object of that tag
	static void touch(string message, string tag) {
		GameObject bird = Engine.scene.FirstOrDefault(g => g.GetComponent<CharController>() != null);
		GameObject other = Engine.newest(tag);
		if (bird == null || other == null) {
			Console.WriteLine("! no bird, or nothing tagged " + tag);
			return;
		}
		bird.SendMessage(message, other.GetComponent<Collider2D>());
	}

	static void show() {
		Console.WriteLine("== " + Application.loadedLevelName);
		foreach (GameObject g in Engine.scene.Where(g => g.activeInHierarchy)) {
			Text text = g.GetComponent<Text>();
			Button button = g.GetComponent<Button>();
			Toggle toggle = g.GetComponent<Toggle>();
			Image image = g.GetComponent<Image>();
			if (text != null) {
				Console.WriteLine("text " + g.name + ": " + text.text);
			}
			if (button != null) {
				Console.WriteLine("button " + g.name + (button.interactable ? ": enabled" : ": disabled") + (image != null && image.sprite != null ? ", " + image.sprite.name : ""));
			}
			if (toggle != null) {
				Console.WriteLine("toggle " + g.name + (toggle.isOn ? ": on" : ": off"));
			}
			if (g.name.Contains("Panel")) {
				Console.WriteLine("panel " + g.name);
			}
		}
	}
}
