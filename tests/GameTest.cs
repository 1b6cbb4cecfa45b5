using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test begins as a fresh process would: every static field of the game, its stand-ins and the
// example gets back its first value (a new empty one for a collection); then, unless the test starts
// it itself, the game starts from Splash as the example starts it.
public abstract class GameTest {

	static readonly Dictionary<FieldInfo, object> firstValues = typeof(IAPController).Assembly.GetTypes().Concat(typeof(Scenes).Assembly.GetTypes())
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.ToDictionary(f => f, f => f.GetValue(null));

	protected GameTest(bool started = true) {
		foreach (KeyValuePair<FieldInfo, object> first in firstValues) {
			first.Key.SetValue(null, first.Value is ICollection ? Activator.CreateInstance(first.Value.GetType()) : first.Value);
		}
		UnityEngine.Random.InitState(7);
		if (started) {
			Program.start();
		}
	}

	protected static T find<T>(string name) {
		return Engine.find(name).GetComponent<T>();
	}

	protected static T script<T>() where T : Component {
		return Engine.scene.Select(g => g.GetComponent<T>()).First(s => s != null);
	}

	protected static void act(params string[] lines) {
		foreach (string line in lines) {
			Program.act(line);
		}
	}

	// what the game printed while it ran
	protected static string log(Action run) {
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			run();
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	protected static bool shown(string name) {
		return Engine.find(name).activeInHierarchy;
	}
}
