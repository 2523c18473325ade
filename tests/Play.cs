using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through host/ from SL_preloader, as a player does, with a PlayerPrefs file of its own.
class Play : IDisposable
{
	public string prefs = Path.GetTempFileName();
	StringWriter output = new StringWriter();
	Host host;

	public Play(params string[] savedPrefs) {
		File.WriteAllLines(prefs, savedPrefs);
		UnityEngine.Random.seed = 1;
		host = new Host(prefs, output);
	}

	// A new game at that difficulty, played until the level has loaded.
	public static Play Level(string difficulty, params string[] savedPrefs) {
		Play p = new Play(savedPrefs);
		p.Do("wait 2; click newGame; click " + difficulty + "; wait 9");
		return p;
	}

	// Runs the commands, split by ';', and returns what they printed.
	public string Do(string commands) {
		int start = output.ToString().Length;
		foreach (string c in commands.Split(';')) host.Do(c.Trim());
		return output.ToString().Substring(start);
	}

	// Walks ahead along the pages, taking whatever lies at each step with E.
	public string Pages(int steps) { return Do(string.Join(";", System.Linq.Enumerable.Repeat("hold W 0.8; key E", steps))); }

	// How many times a sound started since the last look.
	public int Played(string clip) {
		System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(Do("look"), @"\[played\] " + clip + @" x(\d+)");
		return m.Success ? int.Parse(m.Groups[1].Value) : 0;
	}

	public static void Near(float x, float z, Vector3 actual) { Assert.True(Vector3.Distance(new Vector3(x, 0, z), actual) < 0.05f, "at " + actual); }

	public string Output { get { return output.ToString(); } }

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
	public string Pref(string key) { return Array.Find(File.ReadAllLines(prefs), l => l.StartsWith(key + "="))?.Substring(key.Length + 1); }

	public void Dispose() {
		Assert.DoesNotContain("Exception", output.ToString());
		File.Delete(prefs);
	}
}
