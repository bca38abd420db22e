/*
 * Drives the dispatch map and the tutorial through the game's own scene. Each test seeds a save
 * through PlayerPrefs and the Play helpers, starts the game, then taps named objects and advances
 * simulated time. It checks labels, saved keys and GameManager state, reading private fields by
 * reflection where nothing on screen shows the value. DispatchTests covers pins, team building,
 * clocks and a team's return. TutorialAndTimeTests walks the whole tutorial and checks how time
 * spent paused or closed is taken off running timers.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DispatchTests : Play
{
	private static void ToMap()
	{
		// Callers tap pins right after this, so it also waits four seconds of game time after
		// opening the map.
		Tap("dispatchNaviButton");
		Wait(4);
	}

	// Taps through the story talks that are showing, line by line.
	private static int ReadStories()
	{
		int lines = 0;
		// The cap of 100 rounds keeps a talk that never closes from looping forever. The 0.6 s
		// wait comes before each tap, and a round only counts when talkButton can be tapped.
		for (int i = 0; i < 100 && Active("talk"); i++)
		{
			Wait(0.6f);
			if (CanTap("talkButton")) { Tap("talkButton"); lines++; }
		}
		return lines;
	}

	[Fact]
	public void TheMapRevealsTheReachedAreasPinsOneAfterAnotherAndZoomStopsAtItsLimits()
	{
		// Progress at area 2 should reveal pins of areas 1 and 2 but none of area 3, as the last
		// checks below assert.
		PlayerPrefs.SetInt("PlayerPrefsProgressArea", 2);
		Start();
		Tap("dispatchNaviButton");
		bool partly = false;
		// Steps at 1/30 s, for at most 200 steps (about 6.7 s), until the last expected pin
		// appears. partly records a frame where some area-1 pins show but area2_0 does not yet,
		// which proves the pins come in turn. The check inside the loop requires that no pin is
		// visible while loadingUI is still up.
		for (int i = 0; i < 200 && !Active("PinButton_area2_3"); i++)
		{
			Wait(1 / 30f);
			int shown = new[] { 14, 15, 16 }.Count(w => Active("PinButton_area1_" + w));
			partly |= shown > 0 && !Active("PinButton_area2_0");
			Assert.True(shown == 0 || !Active("loadingUI"));
		}
		Assert.True(partly);
		Wait(1);
		Assert.True(new[] { "area1_14", "area1_16", "area2_0", "area2_3" }.All(p => CanTap("PinButton_" + p)));
		Assert.False(Active("PinButton_area3_4"));

		var map = Game.Find("map").transform;
		// Three zoom-ins reach the 0.9 ceiling and a fourth changes nothing. Six zoom-outs then
		// end at the 0.6 floor.
		Tap("zoomInButton", "zoomInButton", "zoomInButton");
		Assert.Equal(0.9f, map.localScale.x, 3);
		Tap("zoomInButton");
		Assert.Equal(0.9f, map.localScale.x, 3);
		for (int i = 0; i < 6; i++) Tap("zoomOutButton");
		Assert.Equal(0.6f, map.localScale.x, 3);
	}

	[Fact]
	public void ATeamIsChosenFromTheIdleCatsAndSentWithItsTimeAndCharm()
	{
		// 20 cats of kind 0 and 2 of kind 1, all idle and at level 1.
		Cats(new[] { 20, 2 }, new[] { 20, 2 }, new[] { 1, 1 });
		Start();
		ToMap();
		Tap("PinButton_area1_16");
		Assert.Equal("このエリアのニンゲン 1,400人", Text("total"));
		Assert.Equal("0%", Text("possession"));
		Tap("dispatchButton");
		Assert.Equal(new[] { "020", "002" }, new[] { Text("waitCount1"), Text("waitCount2") });
		Assert.False(CanTap("dispatchButton"));
		// Three plus taps and one minus leave 2 of kind 0 on the team and 18 waiting. That gives 2
		// min and charm 20, which matches two cats at the level-1 figures of 60 s and charm 10
		// checked in MenuTests.
		Tap("plusButton01", "plusButton01", "plusButton01", "minusButton01");
		Assert.Equal(new[] { "2", "018", "00：02：00", "20" }, new[] { Text("dispatchCount1"), Text("waitCount1"), Text("timeLabel"), Text("charmLabel") });
		// The next assertion shows this single call puts both kind-1 cats on the team. Together
		// they add 5 min and charm 60, taking the team to 7 min and charm 80.
		Assert.True(Game.Tap("plusButton02", 1f));
		Assert.Equal(new[] { "2", "000", "00：07：00", "80" }, new[] { Text("dispatchCount2"), Text("waitCount2"), Text("timeLabel"), Text("charmLabel") });
		Tap("dispatchButton");

		Assert.False(Active("dDispatch"));
		Assert.Equal(new[] { 18, 0 }, GM.getWaitCharaCount().Take(2));
		Wait(1);
		// One second after sending, 7:00 has become 6:59.
		Assert.Equal("00：06：59", Text("timeLabel"));
		Game.Quit();
		// The saved time of 419 s is that 6:59. The saved team array holds counts per kind: 2 of
		// kind 0 and 2 of kind 1.
		Assert.Equal(419, PlayerPrefs.GetInt("PlayerPrefsDispaTime16"));
		Assert.Equal(new[] { 2, 2, 0, 0 }, PlayerPrefsX.GetIntArray("PlayerPrefsDispaCharas16"));
	}

	[Fact]
	public void EachSpecialCatsSkillChangesTheTeamsTimeOrCharm()
	{
		// Besides 10 of kind 0 and 2 of kind 1, it owns one each of kinds 4, 7, 11, 15, 16 and 17,
		// matching the comments on the expected rows.
		var owned = new[] { 10, 2, 0, 0, 1, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0, 1, 1, 1 };
		Cats(owned, owned, owned.Select(n => n > 0 ? 1 : 0).ToArray());
		Start();
		ToMap();
		Tap("PinButton_area1_16", "dispatchButton");
		for (int i = 0; i < 10; i++) Tap("plusButton01");
		Tap("plusButton02", "plusButton02");
		var expected = new[] {
			("00：15：00", "160", 32),	// no bonus cat
			("00：20：00", "230", 46),	// 4: kind 0's charm +20%
			("00：18：30", "210", 42),	// 7: time -10%, then its own time
			("00：24：20", "280", 56),	// 11: kind 1's time -20 s each
			("00：35：00", "0", 164),	// 15: charm 0, fish doubled
			("00：45：00", "460", 92),	// 16: below 80% the usual fish
			("00：30：00", "376", 75) };	// 17: the kinds' charm +10%
		// Each round compares the labels and the private acquire field of dDispatch with one row,
		// then moves the bonus choice right while it still can.
		foreach (var (time, charm, acquire) in expected)
		{
			Assert.Equal((time, charm, acquire), (Text("timeLabel"), Text("charmLabel"), (int)Field(Get<dDispatch>("dDispatch"), "acquire")));
			if (CanTap("bonusRightButton")) Tap("bonusRightButton");
		}
		// After kind 17 there is nothing further right, and one step left returns to kind 16's 45
		// minutes.
		Assert.False(CanTap("bonusRightButton"));
		Tap("bonusLeftButton");
		Assert.Equal("00：45：00", Text("timeLabel"));
	}

	[Fact]
	public void ClocksShortenATeamsTimeAndAtZeroThePinTurnsRedWithTheCutIn()
	{
		// All 20 cats are away in ward 16 with 1000 s left, so none is idle.
		Cats(new[] { 20 }, new[] { 0 }, new[] { 1 });
		Away(16, 1000, 200, 40, 18, new[] { 20, 0, 0, 0 }, new[] { 0, 0, 0, 0 });
		Start();
		ToMap();
		Tap("PinButton_area1_16");
		Assert.True(Active("dDispatchIn"));
		// The time label is built from the ward's own remaining seconds, split into minutes and
		// seconds.
		int before = Ward(16).dispatchTime;
		Assert.Equal(string.Format("00：{0:d2}：{1:d2}", before / 60, before % 60), Text("timeLabel"));
		Tap("Item50Button", "useItemButton");
		// The Item50 clock halves the remaining time. Afterwards useItemButton is disabled until
		// another clock is chosen.
		Assert.Equal(before / 2, Ward(16).dispatchTime);
		Assert.False(CanTap("useItemButton"));
		Tap("Item100Button", "useItemButton");
		bool cutIn = false;
		// The Item100 clock ends the dispatch. About two seconds of frames are watched because
		// returnCutIn may show only briefly.
		for (int i = 0; i < 60; i++) { Wait(1 / 30f); cutIn |= Active("returnCutIn"); }
		Assert.True(cutIn);
		Assert.False(Active("dDispatchIn"));
		Assert.Equal("mark_red", Get<UIButton>("PinButton_area1_16").normalSprite);
	}

	[Fact]
	public void AReturnPaysTellsItsStoryAndLeadsThroughResultRunawaysAndRankUp()
	{
		// The save holds a team of 5 kind-0 cats already due home (time 0) from ward 16, with 2 of
		// them set to run away.
		Cats(new[] { 20, 0, 0, 0, 1 }, new[] { 15, 0, 0, 0, 0 }, new[] { 1, 0, 0, 0, 1 });
		Away(16, 0, 500, 77, 4, new[] { 5, 0, 0, 0 }, new[] { 2, 0, 0, 0 });
		PlayerPrefs.SetInt("PlayerPrefsWardNow16", 1000);
		Start();
		ToMap();
		Tap("PinButton_area1_16");
		Assert.Equal("北区はねこ好きでいっぱいにゃ！", Text("talkLabel"));
		Wait(0.6f);
		// While the story talk is open, other pins cannot be tapped.
		Assert.False(Game.Tap("PinButton_area1_14"));
		Assert.Equal("chara_name0", Game.Find("nameFrame").transform.GetChild(0).GetComponent<UISprite>().spriteName);
		Assert.Equal(4, ReadStories());
		Assert.Equal("+500\n+77", Text("scoreLabel"));
		Assert.Equal("支配率     100%", Text("possessionLabel"));
		// 15 idle + 5 returning − 2 runaways = 18 idle of kind 0.
		Assert.Equal(new[] { 18, 0, 0, 0, 1 }, GM.getWaitCharaCount().Take(5));
		// 577 is the starting 500 fish that StartTests shows plus the acquire of 77.
		Assert.Equal("577", Text("cFreeLabel"));
		// Home stays blocked while the result dialog is open.
		Assert.False(Game.Tap("HomeButton"));
		Tap("tweetResultButton");
		Wait(1);
		// Sharing the result writes its image into the test's save folder.
		Assert.True(File.Exists(Path.Combine(save, "result_16.png")));
		Tap("okButton");
		Assert.StartsWith("【しろのら×2匹】", Text("escapeLabel"));
		Tap("okButton");
		Assert.True(Active("dAchieve"));
		Assert.Equal(new[] { "02", "18/35" }, new[] { Text("rankLabel"), Text("ownedLabel") });
		Tap("okButton");
		Assert.Equal("unlock_01", ((UISprite)Field(Get<dRelease>("dRelease"), "chara")).spriteName);
		Tap("okButton");
		// After the result, runaway, rank-up and release dialogs there is no dialog left, and the
		// pin has turned yellow.
		Assert.Null(Get<DialogManager>("Dialogs").dialog);
		Assert.Equal("mark_yellow", Get<UIButton>("PinButton_area1_16").normalSprite);
	}

	[Fact]
	public void AFirstGainPlaysEveryStoryInTurnAndClearingTheLastWardOfAnAreaOpensTheNext()
	{
		Cats(new[] { 20 }, new[] { 19 }, new[] { 1 });
		PlayerPrefs.SetInt("PlayerPrefsRank", 3);
		// A team is due home from ward 15 at rank 3.
		Away(15, 0, 1400, 10, 18, new[] { 1, 0, 0, 0 }, new[] { 0, 0, 0, 0 });
		Start();
		ToMap();
		Tap("PinButton_area1_15");
		// A first gain plays every story of the ward in turn: 3, 2 and 4 lines.
		Assert.Equal(3 + 2 + 4, ReadStories());
		Tap("okButton", "okButton", "okButton");
		Wait(1);
		Assert.True(CanTap("PinButton_area2_0"));

		// The second half starts again on the same save with rank 23, progress area 6 and a team
		// due from ward 22, the ward that closes its area.
		PlayerPrefs.SetInt("PlayerPrefsRank", 23);
		PlayerPrefs.SetInt("PlayerPrefsProgressArea", 6);
		Away(22, 0, 48000, 10, 18, new[] { 1, 0, 0, 0 }, new[] { 0, 0, 0, 0 });
		Start();
		ToMap();
		Tap("PinButton_area6_22");
		ReadStories();
		Tap("okButton");
		Assert.True(Active("dComplete"));
		// Clearing it shows dComplete and moves the current area to 7.
		Assert.Equal(7, GM.getNowArea());
	}
}

public class TutorialAndTimeTests : Play
{
	[Fact]
	public void TheTutorialRunsFromItsFirstLineToItsLastAndIsNotShownAgain()
	{
		// The save does not mark the tutorial as done, so the game starts at its first line.
		Start(tutorialDone: false);
		void Next(int times) { for (int i = 0; i < times; i++) Tap("nexttalkButton"); }
		Next(4);
		// Four lines in, the dispatch button does not open the dispatch screen.
		Assert.False(Game.Tap("dispatchNaviButton") && Active("dispatch"));
		Next(1);
		Tap("dispatchNaviButton");
		Wait(4);
		Next(1);
		Tap("PinButton_area1_16", "dispatchButton");
		Next(2);
		for (int i = 0; i < 20; i++) Tap("plusButton01");
		Tap("dispatchButton");
		Next(4);
		Tap("PinButton_area1_16");
		Next(2);
		Tap("Item100Button", "useItemButton");
		Wait(2);
		Tap("PinButton_area1_16");
		// Ward 16 shows 14% after the Item100 clock ends the tutorial's dispatch.
		Assert.Equal("支配率     14%", Text("possessionLabel"));
		Next(11);
		Tap("HomeButton");
		Wait(4);
		Next(3);
		Tap("scoutButton4");
		Next(2);
		Tap("joinButton");
		Assert.Equal(1, GM.getCharaCount(4));
		Next(6);
		Assert.Equal("レッツ ねこのやぼう！", Text("tLabel"));
		Next(1);
		Assert.False(GM.tutorialFlag);
		Assert.Null(UICamera.genericEventHandler);
		// Cats lists the scout slots that are active, as opposed to tappable.
		string[] Cats() { return Enumerable.Range(1, 4).Select(i => "scoutButton" + i).Where(Active).ToArray(); }
		Assert.Equal(3, Cats().Length);
		// Three slots show when the tutorial ends, all have left 32 s later, and 2 to 4 are back
		// 20 s after that.
		Wait(32);
		Assert.Empty(Cats());
		Wait(20);
		Assert.InRange(Cats().Length, 2, 4);

		Game.Quit();
		// Reassigning the path makes PlayerPrefs forget its memory and read the save folder again,
		// so the restart sees only what was kept there.
		Application.persistentDataPath = save;
		Game.Start();
		Assert.False(GM.tutorialFlag);
		Assert.Null(Game.Find("tLabel"));
	}

	[Fact]
	public void TimeAwayIsTakenOffTheTeamsAndTheBellAndOneNotificationIsScheduled()
	{
		// A team with 500 s left in ward 16 and a bell with 300 s left.
		Away(16, 500, 0, 0, 18, new[] { 0, 0, 0, 0 }, new[] { 0, 0, 0, 0 });
		PlayerPrefs.SetInt("PlayerPrefsBellTime", 300);
		var output = Output();
		Start();
		Assert.Contains("[notification] cancel all", output.ToString());
		var notes = UM_NotificationController.Instance.scheduled;
		Game.Execute("pause");
		// Start waits 3 s, so pausing schedules a single return notice at 500 − 3 = 497 s.
		Assert.Equal(new[] { "ねこのやぼう: 派遣していたねこ達が帰ってきたようです！ (497 s)" }, notes);
		// A timestamp 100 s in the past makes resume take 100 s off: the team falls to about 397 −
		// 100, the bell to about 197 − 100, and the pending notice is dropped.
		PlayerPrefs.SetString("PrefsTimeStamp", DateTime.Now.AddSeconds(-100).ToString());
		Game.Execute("resume");
		Assert.Empty(notes);
		Assert.InRange(Ward(16).dispatchTime, 395, 397);
		Assert.InRange((int)Field(GM, "bellTime"), 195, 197);

		Game.Quit();
		// Another 200 s away with push turned off. The team falls to about 197 s, the bell's 197 s
		// runs out so it can be rung, and pausing schedules nothing.
		PlayerPrefs.SetString("PrefsTimeStamp", DateTime.Now.AddSeconds(-200).ToString());
		PlayerPrefs.SetInt("PlayerPrefsPush", 0);
		Game.Start();
		Assert.InRange(Ward(16).dispatchTime, 195, 197);
		Assert.False(Active("bellTimeBalloon"));
		Wait(3);
		Assert.True(CanTap("bellButton"));
		Game.Execute("pause");
		Assert.Empty(notes);
	}
}
