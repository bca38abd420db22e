// Test helpers: each test runs the host's scene on a fresh temporary save folder.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for every test, so the constructor and Dispose bracket each one.
/// </summary>
public abstract class Play : IDisposable
{
	/// <summary>
	/// A unique folder per test. The save JSON and any shared images are written there.
	/// </summary>
	protected readonly string save = Directory.CreateTempSubdirectory("neko").FullName;

	protected Play()
	{
		// Setting the path also drops the prefs in memory, so nothing carries over from an earlier
		// test.
		Application.persistentDataPath = save;
		UM_InAppPurchaseManager.answerPaid = false;
		UM_NotificationController.Instance.scheduled.Clear();
		Engine.exceptions.Clear();
		// A fixed seed makes random cat arrivals and choices repeat from run to run.
		UnityEngine.Random.InitState(7);
	}

	/// <summary>Starts the game; with tutorialDone the save says the tutorial was finished.</summary>
	protected void Start(bool tutorialDone = true)
	{
		// The value 0 marks the tutorial done. The 3 s wait after starting shows up in the tests'
		// timer numbers, such as 500 − 3 = 497.
		if (tutorialDone) PlayerPrefs.SetInt("PlayerPrefsTutorial", 0);
		Game.Start();
		Game.Wait(3);
	}

	/// <summary>Saves owned cats: counts, idle counts and levels of the 18 cats, by index.</summary>
	protected static void Cats(int[] count, int[] idle, int[] level)
	{
		PlayerPrefsX.SetIntArray("PlayerPrefsCharacters", Pad(count));
		PlayerPrefsX.SetIntArray("PlayerPrefsWaitCharacters", Pad(idle));
		PlayerPrefsX.SetIntArray("PlayerPrefsCharactersLv", Pad(level));
	}

	/// <summary>
	/// Fills up to the 18 cat kinds with zeros. More than 18 values makes the array size negative,
	/// which throws.
	/// </summary>
	private static int[] Pad(int[] values) { return values.Concat(new int[18 - values.Length]).ToArray(); }

	/// <summary>Captures what the game prints until disposed.</summary>
	protected static StringWriter Output()
	{
		var writer = new StringWriter();
		// This replaces the process-wide output until Dispose puts standard output back.
		Console.SetOut(writer);
		return writer;
	}

	protected static GameManager GM { get { return GameManager.Instance; } }
	protected static void Wait(float seconds) { Game.Wait(seconds); }
	/// <summary>
	/// A tap that fails fails the test and names the object.
	/// </summary>
	protected static void Tap(params string[] names) { foreach (var n in names) Assert.True(Game.Tap(n), "could not tap " + n); }
	protected static bool CanTap(string name) { return UICamera.CanTap(Game.Find(name)); }
	protected static string Text(string name) { return Game.Find(name).GetComponent<UILabel>().text; }
	protected static bool Active(string name) { return Game.Find(name).activeInHierarchy; }
	protected static T Get<T>(string name) where T : class { return Game.Find(name).GetComponent<T>(); }
	/// <summary>
	/// Reads a private field through Scene.FieldOf.
	/// </summary>
	protected static object Field(object target, string field) { return Scene.FieldOf(target, field).GetValue(target); }

	protected static WardDispaData Ward(int ward) { return ((System.Collections.Generic.List<WardDispaData>)Field(GM, "wardDatas"))[ward]; }

	// A save with a team away in one ward.
	protected static void Away(int ward, int time, int charm, int acquire, int bonus, int[] charas, int[] escape)
	{
		// One flag for each of the 23 wards. Only the given ward is marked as having a team away.
		var flags = new bool[23];
		flags[ward] = true;
		PlayerPrefsX.SetBoolArray("PlayerPrefsDispaFlags", flags);
		PlayerPrefs.SetInt("PlayerPrefsDispaTime" + ward, time);
		PlayerPrefs.SetInt("PlayerPrefsDispaCharm" + ward, charm);
		PlayerPrefs.SetInt("PlayerPrefsDispaAcquire" + ward, acquire);
		PlayerPrefs.SetInt("PlayerPrefsDispaBonus" + ward, bonus);
		PlayerPrefsX.SetIntArray("PlayerPrefsDispaCharas" + ward, charas);
		PlayerPrefsX.SetIntArray("PlayerPrefsEscapeCharas" + ward, escape);
	}

	public virtual void Dispose()
	{
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		// Any exception the engine recorded during the test fails it, and then the save folder is
		// deleted.
		Assert.Empty(Engine.exceptions);
		Directory.Delete(save, true);
	}
}
