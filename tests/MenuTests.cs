/*
 * Tests the book, shop and settings menus on seeded saves. The book shows owned cats and unlocks
 * stories from each ward's saved progress. Its second tab levels cats up and lets them go, with
 * refusal dialogs for cats not owned or away. The shop spends paid cans on clocks and sells packs
 * only when the purchase stub answers paid. Settings flags are checked after a reload from the
 * save folder, and restart is checked to go back to the tutorial.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void TheBookShowsOwnedCatsStoriesByProgressAndReplaysAStory()
	{
		Cats(new[] { 2, 1 }, new[] { 2, 1 }, new[] { 1, 1 });
		// Progress of 30, 1500 and 3000 in wards 0 to 2 unlocks one, two and three stories, as the
		// shown list asserts.
		PlayerPrefs.SetInt("PlayerPrefsWardNow0", 30);
		PlayerPrefs.SetInt("PlayerPrefsWardNow1", 1500);
		PlayerPrefs.SetInt("PlayerPrefsWardNow2", 3000);
		Start();
		Tap("bookButton");
		Wait(3);
		Assert.False(CanTap("chara2"));
		Tap("chara1");
		Assert.True(Active("dCharacterInfo"));
		Tap("closeButton", "storyButton");
		// Builds every story button name for wards 0–3 and stories 0–2, keeping those that can be
		// tapped.
		var shown = Enumerable.Range(0, 4).SelectMany(w => Enumerable.Range(0, 3).Select(n => "story" + w + "_" + n)).Where(CanTap);
		Assert.Equal(new[] { "story0_0", "story1_0", "story1_1", "story2_0", "story2_1", "story2_2" }, shown);

		Tap("story1_1");
		Assert.Equal("中央区のニンゲンの半分がねこ好きになったにゃ！", Text("talkLabel"));
		Wait(1);
		Tap("talkButton");
		Assert.Equal("ねこの噂が中央区じゅうに広まっていく…", Text("talkLabel"));
		// The second line of this story has no speaker, so the name frame is hidden.
		Assert.False(Active("nameFrame"));
		Tap("talkButton");
		Wait(1);
		Assert.False(Active("talk"));
		Assert.Null(Get<DialogManager>("Dialogs").dialog);
		Assert.True(CanTap("storyBackButton"));
	}

	[Fact]
	public void TheSecondTabDetailsCatsLevelsThemUpAndSaysGoodbye()
	{
		// Kind 3 is owned but has no idle cat, and kind 1 is already at level 5.
		Cats(new[] { 2, 1, 0, 1, 1 }, new[] { 2, 1, 0, 0, 1 }, new[] { 1, 5, 1, 1, 1 });
		PlayerPrefs.SetInt("PlayerPrefsCurrency_free", 120);
		Start();
		Tap("bookButton");
		Wait(3);
		Tap("bookTab2Button");
		Wait(0.1f);
		// From level 1 to level 2, kind 0 goes from charm 10 and 60 s to charm 12 and 55 s.
		Assert.Equal("Lv.1 / みりょく：10 / 時間：60秒", Text("detailLabelBefore").Replace("\n", " / "));
		Assert.Equal("Lv.2 / みりょく：12 / 時間：55秒", Text("detailLabelAfter").Replace("\n", " / "));
		Tap("rightButton");
		Assert.Equal("これ以上\nレベルアップ\nできません！", Text("detailLabelAfter"));
		Assert.False(CanTap("levelUpButton"));
		Tap("rightButton", "rightButton", "rightButton");
		// Kind 4's entry shows its skill and cannot be let go.
		Assert.Equal("しろのらのみりょく+20%", Text("skillLabelBefore"));
		Assert.False(CanTap("rightButton"));
		Assert.False(CanTap("goodByeButton"));

		// Dragging the scroll view to entry 0 brings the detail back to kind 0.
		Assert.True(Game.Drag("bookScrollView", "0"));
		Tap("levelUpButton");
		Assert.Equal("おさかなを50匹消費して\nレベルアップしますか？", Text("infoLabel"));
		Tap("levelButton", "okButton");
		Assert.StartsWith("Lv.2", Text("detailLabelBefore"));
		Tap("levelUpButton");
		Assert.Equal(2, GM.getCharaLv(0));
		// The level-up costs 50 fish: 120 − 50 = 70.
		Assert.Equal("70", Text("cFreeLabel"));
		Assert.False(CanTap("levelButton"));

		Tap("goodByeSameButton", "okButton");
		// Letting one go gives 10 fish back: 70 + 10 = 80.
		Assert.Equal("おさかなを10匹もらったよ！", Text("label"));
		Assert.Equal(new[] { "80", "3/30" }, new[] { Text("cFreeLabel"), Text("ownedLabel") });
		Tap("okButton");
		Game.Drag("bookScrollView", "2");
		Tap("goodByeButton");
		// The entries at positions 2 and 3 refuse the goodbye with two different dialogs.
		Assert.True(Active("dGoodByeNotIn"));
		Game.Drag("bookScrollView", "3");
		Tap("closeButton", "goodByeButton");
		Assert.True(Active("dGoodByeAbsent"));
	}

	[Fact]
	public void TheShopSellsClocksForPaidCansAndPacksOnlyWhenTheStorePays()
	{
		PlayerPrefs.SetInt("PlayerPrefsCurrency_charge", 3);
		Start();
		Tap("shopButton");
		Wait(3);
		Assert.Equal("時短クロック（ブルー）", Text("detailName"));
		Assert.EndsWith("所持数 1個", Text("detailLabel"));
		Assert.False(CanTap("leftButton"));
		Tap("rightButton", "selectButton", "okButton");
		Assert.EndsWith("所持数 2個", Text("detailLabel"));
		// Two of the three cans pay for the second clock. The next purchase does not go through,
		// so the count stays at 2 and one can is left.
		Assert.Equal("1", Text("cChargeLabel"));
		Tap("selectButton", "okButton");
		Assert.Equal(2, GM.getConsumeItem2());
		Assert.Equal("1", Text("cChargeLabel"));

		Tap("rightButton", "rightButton", "rightButton", "rightButton", "rightButton");
		Assert.Equal("ねこかん 超セール!!", Text("detailName"));
		Assert.False(CanTap("rightButton"));
		Tap("selectButton");
		// While the purchase stub does not answer paid, the pack shows no loading and adds
		// nothing. Once it does, 72 cans are added: 1 → 73.
		Assert.False(Active("billingLoading"));
		Assert.Equal("1", Text("cChargeLabel"));
		UM_InAppPurchaseManager.answerPaid = true;
		Tap("selectButton");
		Assert.Equal("73", Text("cChargeLabel"));

		Tap("shopTab1Button");
		Wait(0.1f);
		Assert.Equal("Lv.1\n仲間にするには1匹につき\nおさかなが10匹必要です。", Text("detailLabel"));
		Game.Drag("shopScrollView", "3");
		// The fourth entry in the scout tab costs 40 fish per cat.
		Assert.EndsWith("40匹必要です。", Text("detailLabel"));
	}

	[Fact]
	public void SettingsToggleSoundAndPushAreKeptAndRestartWipesTheSave()
	{
		Start();
		Tap("settingButton", "bgmButton", "seButton", "pushButton");
		Assert.Equal("help_off", Get<UIButton>("bgmButton").normalSprite);
		// Turning the sound effects off sets the global volume to 0.
		Assert.Equal(0f, NGUITools.soundVolume);
		Tap("creditButton");
		Assert.True(Active("dCredit"));
		Tap("closeButton", "settingButton", "howToButton", "openingButton");
		Assert.True(Active("opening"));
		Tap("openingSkipButton");
		Assert.False(Active("opening"));
		var output = Output();
		Tap("closeButton", "settingButton", "urlButton", "restoreButton");
		Assert.Contains("[OpenURL] https://app.example/neko", output.ToString());

		Game.Quit();
		Application.persistentDataPath = save;
		Start(tutorialDone: false);
		// The three flags turned off above come back false from the save folder, and the music
		// source is muted.
		Assert.False(GM.bgmFlag || GM.seFlag || GM.pushFlag);
		Assert.True(GM.GetComponent<AudioSource>().mute);
		Tap("settingButton", "restartButton");
		Wait(3);
		// Restart wipes the save, so music is back on and the tutorial starts again.
		Assert.True(GM.bgmFlag && GM.tutorialFlag);
		Assert.StartsWith("ようこそ！", Text("tLabel"));
	}
}
