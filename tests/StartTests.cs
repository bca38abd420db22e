/*
 * Checks that prefs arrays survive a write to the save file and a fresh read, and that a missing
 * key returns the default. Also checks the fresh start state and the debug console's command
 * errors, and that a save marked done skips the tutorial and brings cats to home.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void SavedArraysComeBackFromAFreshLoadAndAMissingKeyGivesTheDefault()
	{
		PlayerPrefsX.SetIntArray("PlayerPrefsCharacters", 20, 0, 3, 1);
		PlayerPrefsX.SetBoolArray("PlayerPrefsDispaFlags", true, false, true);
		PlayerPrefs.Save();
		// Save writes the JSON, and reassigning the path forgets memory, so these reads come from
		// the file. The saved 4-value array comes back at 4 values even though 18 is asked for.
		Application.persistentDataPath = save;

		Assert.Equal(new[] { 20, 0, 3, 1 }, PlayerPrefsX.GetIntArray("PlayerPrefsCharacters", 0, 18));
		Assert.Equal(new[] { true, false, true }, PlayerPrefsX.GetBoolArray("PlayerPrefsDispaFlags", false, 23));
		Assert.Equal(new[] { 5, 5 }, PlayerPrefsX.GetIntArray("PlayerPrefsWaitCharacters", 5, 2));
	}

	[Fact]
	public void AFreshSaveStartsInTheTutorialAndAFinishedOneBringsCatsHome()
	{
		Start(tutorialDone: false);
		Assert.Equal("01", Text("rankLabel"));
		Assert.Equal("20/30", Text("ownedLabel"));
		Assert.Equal("500", Text("cFreeLabel"));
		Assert.StartsWith("ようこそ！", Text("tLabel"));
		Tap("nexttalkButton");
		Assert.StartsWith("今日からあなたは", Text("tLabel"));
		var output = Output();
		// Each malformed command still returns true and prints the usage once, three times in all.
		Assert.True(new[] { "tap", "hold nexttalkButton", "wait x" }.All(Game.Execute));
		Assert.Equal(3, output.ToString().Split("Commands: tap NAME").Length - 1);

		Game.Quit();
		Application.persistentDataPath = save;
		PlayerPrefs.SetInt("PlayerPrefsTutorial", 0);
		Game.Start();
		Wait(20);
		Assert.False(GM.tutorialFlag);
		Assert.Null(Game.Find("tLabel"));
		Assert.Equal("20/30", Text("ownedLabel"));
		// This passes when at least one of the four slots can be tapped.
		Assert.Contains(new[] { "scoutButton1", "scoutButton2", "scoutButton3", "scoutButton4" }, CanTap);
	}
}
