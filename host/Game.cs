// The host's commands: what a player types, and what the tests call.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Game
{
	public static void Start() { Engine.Load(Scene.Build); }

	/// <summary>Runs one command; false after quit.</summary>
	public static bool Execute(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		try
		{
			switch (words[0])
			{
				case "tap": Tap(words[1]); break;
				case "hold": Tap(words[1], Seconds(words[2])); break;
				case "drag": Drag(words[1], words[2]); break;
				case "wait": Wait(Seconds(words[1])); break;
				case "show": Console.Write(Show()); break;
				case "pause": Engine.Broadcast("OnApplicationPause", true); break;
				case "resume": Engine.Broadcast("OnApplicationPause", false); break;
				case "quit": Quit(); return false;
				default: Console.WriteLine(Usage); break;
			}
		}
		// A word missing or seconds that are no number (the game's own exceptions are caught by the engine).
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) { Console.WriteLine(Usage); }
		return true;
	}

	private const string Usage = "Commands: tap NAME, hold NAME SECONDS, drag SCROLLVIEW CHILD, wait SECONDS, show, pause, resume, quit";

	private static float Seconds(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	public static void Quit()
	{
		Engine.Broadcast("OnApplicationQuit");
		PlayerPrefs.Save();
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * Engine.FramesPerSecond); i++) Engine.Step();
	}

	/// <summary>The object of that name; where several share it, the one that can be tapped now.</summary>
	public static GameObject Find(string name)
	{
		var named = Engine.Objects.Where(o => o.name == name).ToList();
		return named.FirstOrDefault(UICamera.CanTap) ?? named.FirstOrDefault(o => o.activeInHierarchy) ?? named.FirstOrDefault();
	}

	public static bool Tap(string name, float holdSeconds = 0f)
	{
		var go = Find(name);
		if (go != null && UICamera.Tap(go, holdSeconds)) return true;
		Console.WriteLine("Nothing to tap: " + name);
		return false;
	}

	/// <summary>Drags a scroll view until it rests centred on the named child of its centred grid.</summary>
	public static bool Drag(string scrollView, string child)
	{
		var view = Find(scrollView)?.GetComponent<UIScrollView>();
		var grid = view?.centerOnChild?.transform;
		var target = grid == null ? null : Enumerable.Range(0, grid.childCount).Select(grid.GetChild).FirstOrDefault(t => t.name == child && t.gameObject.activeInHierarchy);
		if (!view || !view.gameObject.activeInHierarchy || target == null) { Console.WriteLine("Nothing to drag: " + scrollView + " " + child); return false; }
		view.Drag(target);
		return true;
	}

	/// <summary>Every active label's path and text, then the names that can be tapped now.</summary>
	public static string Show()
	{
		var text = new StringBuilder();
		foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			var label = go.GetComponent<UILabel>();
			if (label != null && label.text != string.Empty) text.AppendLine(Path(go.transform) + ": " + label.text.Replace("\n", " / "));
		}
		text.AppendLine("Tap: " + string.Join(" ", Engine.Objects.Where(UICamera.CanTap).Select(o => o.name).Distinct()));
		return text.ToString();
	}

	private static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}
