// Does Unity's part for the game's scripts on the stand-in engine: the scene list, each scene's objects
// built in code, Awake then Start on a load, Update then two OnGUI passes a frame, and loads at a frame's
// end. It reads one command a line; see the README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Scene names in build order; Run hands this array to Application.levels, so LoadLevel(int)
	/// indexes it, and Load refuses any name not in it.
	/// </summary>
	static readonly string[] scenes = { "MainMenu", "BirdSelection", "Pigeon", "Seagull", "Duck", "Crow" };
	/// <summary>
	/// A click or key from a command waits here until the next Frame moves it into the engine and
	/// clears it, so it is seen for exactly one frame; a later command of the same kind before that
	/// frame overwrites it.
	/// </summary>
	static float[] pendingClick;
	static KeyCode? pendingKey;

	public static void Main() { Run(Console.In, Console.Out); }

	/// <summary>Runs the commands from a fresh start; all that the game prints goes to output.</summary>
	public static void Run(TextReader input, TextWriter output)
	{
		// Set first, so that lines the scripts write through Console (print, ads, sounds) land in
		// output too.
		Console.SetOut(output);
		Application.levels = scenes;
		// Saved values and time scale are static and outlive a call, so they are reset here; scene
		// objects are cleared by each load instead.
		PlayerPrefs.values.Clear();
		Time.timeScale = 1;
		string line;
		while ((line = input.ReadLine()) != null) {
			// A blank line splits to no words, so FirstOrDefault yields null and the line is
			// skipped.
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				switch (word.FirstOrDefault()) {
				case null: break;
				case "load": Load(word[1]); break;
				case "frames": for (int i = int.Parse(word[1]); i > 0; i--) Frame(); break;
				case "click": pendingClick = new[] { float.Parse(word[1]), float.Parse(word[2]) }; break;
				case "key": pendingKey = Enum.Parse<KeyCode>(word[1]); break;
				case "pref":
					// A value that parses as an int is saved as one, so "pref Sound 0" stores the
					// number 0 while "pref Sound muted" stores text.
					if (int.TryParse(word[2], out int number))
						PlayerPrefs.SetInt(word[1], number);
					else
						PlayerPrefs.SetString(word[1], word[2]);
					break;
				case "levelcomplete": GameGUI.isLevelComplete = true; break;
				case "show": Show(); break;
				default: throw new FormatException();
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine("not a command: " + line);
			}
		}
	}

	static void Load(string name)
	{
		// Checked before anything changes, so an unknown name leaves the current scene in place.
		if (!scenes.Contains(name))
			throw new ArgumentException();
		GameObject.all.Clear();
		Application.loadedLevelName = name;
		if (name == "BirdSelection")
			BuildSelection();
		else if (name != "MainMenu")
			BuildLevel();
		// Taken once after building and including inactive objects, so every Awake runs before any
		// Start; MainMenu builds nothing, so no script runs there.
		List<MonoBehaviour> behaviours = Behaviours();
		foreach (MonoBehaviour behaviour in behaviours)
			Call(behaviour, "Awake");
		foreach (MonoBehaviour behaviour in behaviours)
			Call(behaviour, "Start");
		Console.WriteLine("loaded " + name);
	}

	static void BuildSelection()
	{
		SelectionBird picker = new GameObject("BirdSelection").AddComponent<SelectionBird>();
		// As Unity's serializer does, every GUIStyle field starts as a plain style.
		foreach (FieldInfo field in typeof(SelectionBird).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
			field.SetValue(picker, new GUIStyle());
		picker.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle() } };
		picker.BG = new Texture2D { name = "Background" };
		picker.Tittle = new Texture2D { name = "Title" };
		picker.LoadingTex = new Texture2D { name = "Loading" };
		picker.backBtn = new Texture2D { name = "Back" };
		picker.playClickSound = new AudioClip { name = "Click" };
	}

	static void BuildLevel()
	{
		new GameObject("Player").AddComponent<GameGUI>().guiSkin = new GUISkin { customStyles = new[] { new GUIStyle() } };
		for (int wave = 1; wave <= 5; wave++) {
			GameObject bird = new GameObject("Wave" + wave);
			bird.transform.position = new Vector3(200, 40, 300);
			IMove move = bird.AddComponent<IMove>();
			move.position1 = Waypoint(bird.name + " point1", new Vector3(250, 40, 300));
			move.position2 = Waypoint(bird.name + " point2", new Vector3(250, 45, 250));
			move.position3 = Waypoint(bird.name + " point3", new Vector3(200, 40, 250));
			bird.AddComponent<BirdScript>();
		}
	}

	/// <summary>
	/// Waypoints carry no components, so Show never lists them, but they stay active, so
	/// GameObject.Find reaches them by name.
	/// </summary>
	static GameObject Waypoint(string name, Vector3 position)
	{
		GameObject point = new GameObject(name);
		point.transform.position = position;
		return point;
	}

	static void Frame()
	{
		// Advances by 0.02 s times timeScale, so with timeScale 0 the clock stands still.
		Time.time += Time.deltaTime;
		Input.released = pendingKey;
		GUI.click = pendingClick;
		pendingKey = null;
		pendingClick = null;
		// The active list is taken before the loop, so an object switched on or off during Update
		// changes who gets OnGUI but not who gets Update this frame.
		foreach (MonoBehaviour behaviour in Behaviours(true))
			Call(behaviour, "Update");
		for (int pass = 0; pass < 2; pass++) {
			// Cleared per pass, so after a frame GUI.drawn holds only the second pass's controls,
			// which Show prints.
			GUI.drawn.Clear();
			foreach (MonoBehaviour behaviour in Behaviours(true))
				Call(behaviour, "OnGUI");
			// Only the first pass handles the click; the second repaints.
			GUI.click = null;
		}
		// Cleared before loading, so a LoadLevel made in the new scene's Awake or Start survives
		// to the next frame's end; of several requests in one frame, only the last is loaded.
		string requested = Application.requested;
		Application.requested = null;
		if (requested != null)
			Load(requested);
	}

	static List<MonoBehaviour> Behaviours(bool activeOnly = false)
	{
		// Components come in object order, then in the order they were added; without activeOnly,
		// inactive objects are included.
		return GameObject.all.Where(g => g.activeSelf || !activeOnly).SelectMany(g => g.components).ToList();
	}

	static void Call(MonoBehaviour behaviour, string method)
	{
		// Looks up a method of that name among public and non-public instance methods and invokes
		// it with no arguments; a behaviour without one is skipped.
		behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale + ", AudioListener.pause " + AudioListener.pause);
		// PlayerPrefs.values is a sorted dictionary, so saved keys print in key order.
		Console.WriteLine("saved " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
		foreach (GameObject g in GameObject.all.Where(g => g.activeSelf && g.components.Count > 0))
			Console.WriteLine("object " + g.name + " at " + g.transform.position + " facing " + g.transform.rotation);
		// These come from the last frame run and are not cleared by a load, so a show right after
		// a load with no frame in between repeats them.
		foreach (string control in GUI.drawn)
			Console.WriteLine(control);
	}
}
