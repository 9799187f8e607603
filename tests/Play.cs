using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example's scenes by the device's own commands, each run with a new PlayerPrefs file
static class Play
{
	public static string prefs;

	public static void From(int scene, params string[] saved)
	{
		prefs = Path.GetTempFileName();
		File.WriteAllLines(prefs, saved);
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Scenes.Register();
		Engine.Start(scene);
	}

	// From the menu into the game scene by map 1's button; the scene is built and has not run a frame
	public static void Map(params string[] saved)
	{
		From(2, saved);
		Do("frames 1", "press 1", "frames 6");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Device.Command(c);
	}

	public static string[] Shown(string kind)
	{
		return Engine.screen.Where(i => i.kind == kind).Select(i => i.text).ToArray();
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
