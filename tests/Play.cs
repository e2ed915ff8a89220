/*
 * Gives each test a fresh PlayerPrefs store in a temp file with a new Guid in its name, set
 * through the PLAYERPREFS_PATH variable, and deletes that file on Dispose. Static helpers drive
 * Host with text commands and read scene objects back.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new run of the start program, with its own PlayerPrefs file that it removes.
public abstract class Play : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
		PlayerPrefs.DeleteAll();
	}

	public void Dispose() => File.Delete(prefs);

	protected static string Run(params string[] commands)
	{
		string status = null;
		// Commands run in the given order. Only the last status is returned, or null when no
		// command is given.
		foreach (var c in commands) status = Host.Run(c);
		return status;
	}
	protected static T Get<T>(string name) => Host.Find(name, true).GetComponent<T>();
	protected static bool Exists(string name) => Engine.objects.Any(o => o.name == name);
	protected static Vector3 PlayerAt => Host.Find("Player").transform.position;

	protected static string NewGame()
	{
		Host.Start("mainMenu");
		return Run("tap NewGame CheckGame", "wait 0.1");
	}
}
