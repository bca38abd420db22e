/*
 * Tests the home screen, where cats appear on up to four scout slots for a while and then leave.
 * They check that slot timing pauses while a dialog is open or home is hidden, and that the bell
 * clears and refills the slots before a ten-minute cooldown. They also cover scouting and its
 * refusals, and share discounts. Slot state is read from Home's private scoutList, comeList and
 * waitList fields by reflection.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeTests : Play
{
	private static string[] Slots() { return Enumerable.Range(1, 4).Select(i => "scoutButton" + i).Where(CanTap).ToArray(); }

	// The first slot that shows a cat of the given kind.
	private static string SlotOf(int cat)
	{
		var list = (int[])Field(Game.Find("home").GetComponent<Home>(), "scoutList");
		// Slot names end in a digit from 1 to 4, so subtracting '1' gives the scoutList index
		// (scoutButton3 → 2). First throws if no tappable slot holds that kind.
		return Slots().First(s => list[s.Last() - '1'] == cat);
	}

	[Fact]
	public void CatsComeOnFreeSlotsAndLeaveButWaitWhileADialogIsOpenOrHomeIsHidden()
	{
		Start();
		// Sixteen seconds is enough for the first cats to arrive.
		Wait(16);
		var cats = Slots();
		Assert.InRange(cats.Length, 2, 4);
		Tap("settingButton");
		Wait(40);
		Tap("closeButton");
		// The 40 s spent with settings open did not count, since the same cats are still there.
		// They leave within the next 33 s.
		Assert.Equal(cats, Slots());
		Wait(33);
		Assert.Empty(Slots());

		Tap("bookButton");
		Wait(20);
		Assert.Empty(Slots());
		Tap("HomeButton");
		Wait(3);
		Assert.InRange(Slots().Length, 2, 4);

		// Cats whose time ends while home is hidden are gone when it shows again.
		var output = Output();
		Tap("bookButton");
		Wait(50);
		Tap("HomeButton");
		Wait(3);
		var home = Get<Home>("home");
		var come = (System.Collections.Generic.List<int>)Field(home, "comeList");
		// Only cats in comeList should be on screen, compared as button names in sorted order.
		Assert.Equal(come.Select(k => "scoutButton" + (k + 1)).OrderBy(s => s), Slots());
		Assert.DoesNotContain("Error", output.ToString());

		// A cat that comes to a slot while its last cat fades out stays.
		var wait = (System.Collections.Generic.List<int>)Field(home, "waitList");
		// Forcing a disappear and then an appear on the last waiting slot checks that the new cat
		// is not removed by the fade of the cat it replaces.
		home.OnDisappear();
		int slot = wait[wait.Count - 1];
		home.OnAppear(0, wait.Count - 1);
		Wait(1);
		Assert.True(CanTap("scoutButton" + (slot + 1)));
	}

	[Fact]
	public void TheBellClearsTheCatsBringsNewOnesAndCountsDownTenMinutes()
	{
		Start();
		Wait(16);
		var output = Output();
		Tap("bellButton");
		Wait(0.6f);
		Assert.Empty(Slots());
		Wait(2);
		Assert.InRange(Slots().Length, 2, 4);
		// The log shows that the disappear finished exactly once, even though several cats left
		// together.
		Assert.Single(output.ToString().Split('\n'), l => l.StartsWith("Disappear Count : Complete"));
		// About 2.6 s after ringing, the ten-minute countdown reads 09:58. Another 598 s makes the
		// bell available again.
		Assert.Equal("09：58", Text("bellTimeLabel"));
		Assert.False(CanTap("bellButton"));
		Wait(598);
		Assert.True(CanTap("bellButton"));
		Assert.False(Active("bellTimeBalloon"));
	}

	[Fact]
	public void ScoutingSpendsTheCatsPriceAddsItAndOpensTheSuccessDialog()
	{
		Cats(new[] { 3 }, new[] { 3 }, new[] { 1 });
		Start();
		Wait(16);
		var slot = SlotOf(0);
		Tap(slot);
		Assert.Equal("13匹", Text("costLabel"));
		Tap("joinButton");
		Assert.True(Active("dScoutSuccess"));
		// 500 − 13 = 487 fish, and owned goes from 3 to 4.
		Assert.Equal("487", Text("cFreeLabel"));
		Assert.Equal("4/30", Text("ownedLabel"));
		Assert.Equal(4, GM.getCharaCount(0));
		Assert.DoesNotContain(slot, Slots());
	}

	[Fact]
	public void ScoutingRefusesShortFishAFullTeamAndASpecialCatAlreadyOwned()
	{
		Cats(new[] { 3, 0, 0, 0, 1 }, new[] { 3, 0, 0, 0, 1 }, new[] { 1, 0, 0, 0, 1 });
		// 12 fish is one short of the 13 a kind-0 cat costs.
		PlayerPrefs.SetInt("PlayerPrefsCurrency_free", 12);
		Start();
		Wait(16);
		Tap(SlotOf(0));
		Assert.False(CanTap("joinButton"));

		PlayerPrefs.SetInt("PlayerPrefsCurrency_free", 500);
		// 4 cats are already owned against a limit of 3, so joining opens dOver and the count
		// stays at 3.
		PlayerPrefs.SetInt("PlayerPrefsMaxOwnedCount", 3);
		Start();
		Wait(16);
		Tap(SlotOf(0), "joinButton");
		Assert.True(Active("dOver"));
		Assert.Equal(3, GM.getCharaCount(0));

		var home = Game.Find("home").GetComponent<Home>();
		Tap("closeButton");
		var slot = Slots()[0];
		((int[])Field(home, "scoutList"))[slot.Last() - '1'] = 4;
		Tap(slot);
		Assert.True(Active("dAlready"));
	}

	[Fact]
	public void SharesTakeTenPercentOffWhileTheyLastAndPostTextWithTheCopiedImage()
	{
		Cats(new[] { 20 }, new[] { 20 }, new[] { 1 });
		Start();
		Wait(16);
		var output = Output();
		Tap(SlotOf(0));
		// The price falls with the first two shares and stays at 23 after that. A discount used up
		// by joining leaves tweetPlus at 0.
		foreach (var cost in new[] { "27匹", "25匹", "23匹", "23匹" })
		{
			Tap("tweetPlusButton", "okButton");
			Assert.Equal(cost, Text("costLabel"));
		}
		Assert.Equal(0, GM.tweetPlus);
		Tap("joinButton", "tweetButton", "okButton", "bookButton");
		Wait(3);
		Tap("chara0", "tweetBookButton");
		Wait(1);
		Assert.True(File.Exists(Path.Combine(save, "share_0.gif")));
		var posts = output.ToString().Split('\n').Where(l => l.StartsWith("[share Twitter] しろのらが仲間になりました！")).ToList();
		// Six posts: four from the discount shares, one after joining, one from the book.
		Assert.Equal(6, posts.Count);
		Assert.DoesNotContain("[share image missing]", output.ToString());
	}
}
