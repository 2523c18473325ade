// Stands in for the Unity player's part: runs frames on the engine stand-in's loop, takes the player's keys and clicks,
// and prints the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	TextWriter output;
	Dictionary<string, string> buttons = new Dictionary<string, string> {
		{ "E", "PickUp" }, { "F", "Flashlight" }, { "Tab", "Book" }, { "Escape", "Pause" }, { "Shift", "Sprint" } };

	public Host(string playerPrefsFile, TextWriter output) {
		this.output = output;
		Engine.Reset();
		Engine.log = output.WriteLine;
		Engine.buildLevel = level => { output.WriteLine("scene: " + level); Scenes.Build(level); };
		PlayerPrefs.path = playerPrefsFile;
		Input.mousePosition = new Vector3(512, 384, 0);
		Engine.Load("SL_preloader");
	}

	// Runs one command; false once the game has quit.
	public bool Do(string line) {
		output.WriteLine("> " + line);
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = word.Length > 0 ? line.Trim().Substring(word[0].Length).Trim() : "";
		switch (word.Length > 0 ? word[0] : "") {
			case "wait": Frames(Seconds(word[1])); break;
			case "key": Frames(1, word[1]); Frames(1); break;
			case "hold": Frames(Seconds(word[2]), word[1].Split('+')); Frames(1); break;
			case "mouse":
				Input.mousePosition += new Vector3(Number(word[1]), Number(word[2]), 0);
				Input.SetAxis("Mouse X", Number(word[1]));
				Input.SetAxis("Mouse Y", Number(word[2]));
				Frames(1);
				break;
			case "scroll": Input.SetAxis("Mouse ScrollWheel", Number(word[1])); Frames(1); break;
			case "click":
				Engine.click = rest;
				Frames(1);
				if (Engine.click != null) output.WriteLine("no button " + rest);
				else foreach (string shown in Engine.screen) output.WriteLine(shown);
				Engine.click = null;
				break;
			case "slide": Engine.slide = Number(word[1]); Frames(1); break;
			case "look": Look(); break;
			case "inspect": Inspect(rest); break;
			default: output.WriteLine("commands: wait S, key K, hold K[+K] S, mouse DX DY, scroll N, click TEXT, slide V, look, inspect NAME"); break;
		}
		if (Engine.quit) output.WriteLine("quit");
		return !Engine.quit;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
	static int Seconds(string text) { return (int)Math.Round(Number(text) / Time.fixedDeltaTime); }

	// Runs frames with the keys held; they are let go after the last one.
	void Frames(int count, params string[] keys) {
		for (int i = 0; i < count && !Engine.quit; i++) {
			foreach (string k in keys) Press(k, true);
			Engine.Step();
			Input.SetAxis("Mouse X", 0);
			Input.SetAxis("Mouse Y", 0);
			Input.SetAxis("Mouse ScrollWheel", 0);
		}
		foreach (string k in keys) Press(k, false);
	}

	void Press(string key, bool down) {
		float axis = down ? 1 : 0;
		switch (key) {
			case "W": case "Up": Input.SetAxis("Vertical", axis); break;
			case "S": case "Down": Input.SetAxis("Vertical", -axis); break;
			case "D": case "Right": Input.SetAxis("Horizontal", axis); break;
			case "A": case "Left": Input.SetAxis("Horizontal", -axis); break;
			default: Input.SetButton(buttons.ContainsKey(key) ? buttons[key] : key, down); break;
		}
	}

	void Look() {
		output.WriteLine("scene: " + Application.loadedLevelName + ", time " + Time.time.ToString("F2", CultureInfo.InvariantCulture));
		foreach (string s in Engine.screen) output.WriteLine(s);
		foreach (GameObject g in Engine.objects.Where(o => o.activeInHierarchy)) {
			TextMesh text = g.GetComponent<TextMesh>();
			if (text != null && text.text != "" && g.renderer != null && g.renderer.material.color.a > 0.01f) output.WriteLine("[text] " + text.text);
			AudioSource sound = g.audio;
			if (sound != null && sound.isPlaying && sound.volume > 0.01f) output.WriteLine("[sound] " + sound.clip);
		}
		foreach (IGrouping<string, string> p in Engine.played.GroupBy(n => n)) output.WriteLine("[played] " + p.Key + " x" + p.Count());
		Engine.played.Clear();
	}

	void Inspect(string name) {
		GameObject g = Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Engine.objects.FirstOrDefault(o => o.name == name);
		if (g == null) {
			output.WriteLine("no object " + name);
			return;
		}
		output.WriteLine(name + (g.activeInHierarchy ? "" : " (inactive)") + " at " + g.transform.position + " facing " + g.transform.forward);
		foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform))) {
			output.WriteLine("  " + c.GetType().Name + (c is Behaviour && !((Behaviour)c).enabled ? " (disabled)" : ""));
			foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				if (m is FieldInfo) output.WriteLine("    " + m.Name + ": " + Show(((FieldInfo)m).GetValue(c)));
				if (m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0) output.WriteLine("    " + m.Name + ": " + Show(((PropertyInfo)m).GetValue(c)));
			}
			if (c is IEnumerable) output.WriteLine("    states: " + Show(((IEnumerable)c).Cast<object>().ToArray()));
		}
	}

	static string Show(object v) {
		if (v is UnityEngine.Object) return (UnityEngine.Object)v == null ? "null" : v.ToString();
		if (v is string || v == null || v is AnimationState) return v + "";
		if (v is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Show)) + "]";
		if (v.GetType().IsClass) return "{" + string.Join(", ", v.GetType().GetFields().Select(f => f.Name + " " + Show(f.GetValue(v)))) + "}";
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
