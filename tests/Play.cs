using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static fields, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays player/'s scenes on the stand-in, as a player would.
public abstract class Play {
	protected readonly StringWriter output = new StringWriter(), errors = new StringWriter();

	static Play () { Scenes.Register(); }

	protected Play () {
		Console.SetOut(output);
		Console.SetError(errors);
	}

	// Loads the scene and runs its first step (its Starts).
	protected static void Load (string scene) {
		Host.Load(scene);
		Host.Step();
	}

	protected static void Click (float x, float y, int button = 0) {
		Host.Press(button, x, y);
		Host.Step();
	}

	protected static void Wait (float seconds) { Host.Step((int)Math.Round(seconds / Time.deltaTime)); }

	protected static T Get<T> (string name) { return GameObject.Find(name).GetComponent<T>(); }

	protected static Vector3 At (string name) { return GameObject.Find(name).transform.position; }

	protected static void Near (float expected, float actual) { Assert.InRange(actual, expected - 0.05f, expected + 0.05f); }
}
