// The scene's dialogs: each its object with its component under the dialog root, and their buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scene
{
	private static GameObject Dialog(Transform parent, string name, string title = null)
	{
		var d = Obj(name, parent, false);
		if (title != null) Label("title", d.transform).text = title;
		return d;
	}

	// The name plate, the cat and its sprite animation that most dialogs show.
	private static (string, object)[] CatSprites(GameObject d, bool namePlate = true, string animeField = "spAnime")
	{
		var chara = Sprite("chara", d.transform);
		var sprites = new (string, object)[] { ("chara", chara), (animeField, chara.gameObject.AddComponent<UISpriteAnimation>()) };
		return namePlate ? sprites.Append(("name", Sprite("name", d.transform))).ToArray() : sprites;
	}

	private static T Add<T>(GameObject go, (string, object)[] first, params (string, object)[] rest) where T : Component, new()
	{
		return Add<T>(go, first.Concat(rest).ToArray());
	}

	private static DialogManager BuildDialogs(Transform root, GameManager gm, PurcharseManager purchase)
	{
		var dialogRoot = Obj("Dialogs", root);
		var dm = dialogRoot.AddComponent<DialogManager>();
		var t = dialogRoot.transform;
		Action hide = gm.HideDialog;
		var black = Cover(Obj("black", t, false));
		var frame = Sprite("frame", t);
		frame.gameObject.SetActive(false);
		Add<BgValid>(frame.gameObject, ("frame", frame), ("bg", Sprite("frameBg", frame.transform)), ("fix", 10));
		var close = Button("closeButton", frame.transform, hide);
		close.SetActive(false);
		var cutIn = Obj("returnCutIn", t, false);
		cutIn.AddComponent<Animation>().clip = "returnCutIn";
		Label("cutInText", cutIn.transform).text = "ねこ達が帰ってきた！";

		var dSetting = Dialog(t, "dSetting", "せってい");
		var toggles = new[] { "bgm", "se", "push" }.Select(n => Button(n + "Button", dSetting.transform)).ToArray();
		var setting = Add<dSetting>(dSetting, ("bgmBtn", toggles[0].GetComponent<UIButton>()), ("seBtn", toggles[1].GetComponent<UIButton>()),
			("pushBtn", toggles[2].GetComponent<UIButton>()), ("bgmSP", toggles[0].AddComponent<UISprite>()),
			("seSP", toggles[1].AddComponent<UISprite>()), ("pushSP", toggles[2].AddComponent<UISprite>()));
		toggles[0].GetComponent<UIButton>().onClick.Add(setting.OnBgm);
		toggles[1].GetComponent<UIButton>().onClick.Add(setting.OnSE);
		toggles[2].GetComponent<UIButton>().onClick.Add(setting.OnPush);
		Button("creditButton", dSetting.transform, dm.OnCreditDialog);
		Button("howToButton", dSetting.transform, dm.OnHowToDialog);
		Button("urlButton", dSetting.transform, gm.OpenURL);
		Button("restoreButton", dSetting.transform, purchase.Restore);
		Button("restartButton", dSetting.transform, gm.OnInitReStart);

		var dHowTo = Dialog(t, "dHowTo", "あそびかた");
		Button("openingButton", dHowTo.transform, () => gm.story.ShowOpening());
		var dCharacterInfo = Dialog(t, "dCharacterInfo", "ねこの情報");
		Button("tweetBookButton", dCharacterInfo.transform, gm.OnTweetBook);

		var dScout = Dialog(t, "dScout");
		var join = Button("joinButton", dScout.transform, gm.OnScoutResult);
		Add<dScout>(dScout, CatSprites(dScout), ("infoLabel", Label("infoLabel", dScout.transform)), ("costLabel", Label("costLabel", dScout.transform)),
			("joinBox", join.GetComponent<BoxCollider>()), ("joinBtn", join.GetComponent<UIButton>()));
		Button("tweetPlusButton", dScout.transform, dm.OnTweetPlusDialog);
		Button("cancelButton", dScout.transform, hide);

		var dScoutSuccess = Dialog(t, "dScoutSuccess", "仲間になりました！");
		Add<dScoutSuccess>(dScoutSuccess, CatSprites(dScoutSuccess), ("infoLabel", Label("infoLabel", dScoutSuccess.transform)),
			("costLabel", Label("costLabel", dScoutSuccess.transform)), ("point", Obj("point", dScoutSuccess.transform)),
			("tutorial", Obj("tutorial", dScoutSuccess.transform, false)));
		Button("tweetButton", dScoutSuccess.transform, dm.OnTweetDialog);
		Button("okButton", dScoutSuccess.transform, gm.ShowAdScout, hide);

		var dOver = Dialog(t, "dOver", "これ以上ねこを持てません");
		Add<dOver>(dOver, CatSprites(dOver));
		var dAlready = Dialog(t, "dAlready", "このねこはもう仲間です");
		Button("okButton", dAlready.transform, hide);

		var dTweet = Dialog(t, "dTweet");
		Add<dTweet>(dTweet, ("back", Sprite("back", dTweet.transform)), ("chara", Sprite("chara", dTweet.transform)),
			("spAnime", dTweet.AddComponent<UISpriteAnimation>()), ("infoLabel", Label("infoLabel", dTweet.transform)));
		Button("okButton", dTweet.transform, gm.OnTweet, hide);
		Button("cancelButton", dTweet.transform, hide);

		var dTweetPlus = Dialog(t, "dTweetPlus");
		Add<dTweetPlus>(dTweetPlus, ("back", Sprite("back", dTweetPlus.transform)), ("chara", Sprite("chara", dTweetPlus.transform)),
			("spAnime", dTweetPlus.AddComponent<UISpriteAnimation>()), ("infoLabel", Label("infoLabel", dTweetPlus.transform)),
			("countLabel", Label("countLabel", dTweetPlus.transform)));
		Button("okButton", dTweetPlus.transform, gm.OnTweetPlus);
		Button("cancelButton", dTweetPlus.transform, dm.OnScoutDialog);

		var dDispatchConfirm = Dialog(t, "dDispatchConfirm", "この区にはけんしますか？");
		Add<dDispatchConfirm>(dDispatchConfirm, ("ward", Sprite("ward", dDispatchConfirm.transform)), ("wardSP", Sprite("wardSP", dDispatchConfirm.transform)),
			("total", Label("total", dDispatchConfirm.transform)), ("score", Label("score", dDispatchConfirm.transform)),
			("possession", Label("possession", dDispatchConfirm.transform)));
		Button("dispatchButton", dDispatchConfirm.transform, dm.OnDispatchDialog);
		Button("cancelButton", dDispatchConfirm.transform, hide);

		var dDispatch = BuildDispatchDialog(t, hide);
		var dDispatchIn = BuildDispatchInDialog(t);

		var dResult = Dialog(t, "dResult", "はけん結果");
		Add<dResult>(dResult, ("wardSP", Sprite("wardSP", dResult.transform)), ("scoreLabel", Label("scoreLabel", dResult.transform)),
			("percentLabel", Label("percentLabel", dResult.transform)), ("possessionLabel", Label("possessionLabel", dResult.transform)));
		Button("okButton", dResult.transform, dm.OnEscapeDialog);
		Button("tweetResultButton", dResult.transform, gm.OnTweetResult);

		var dEscape = Dialog(t, "dEscape");
		Add<dEscape>(dEscape, ("escapeLabel", Label("escapeLabel", dEscape.transform)));
		Button("okButton", dEscape.transform, dm.OnAchieveDialogConfirm);

		var dAchieve = Dialog(t, "dAchieve", "支配率100%達成！ランクアップ！");
		Button("okButton", dAchieve.transform, dm.OnReleaseDialog);
		var dComplete = Dialog(t, "dComplete", "23区をすべて制覇しました！");
		Button("okButton", dComplete.transform, dm.OnReleaseDialog);
		var dRelease = Dialog(t, "dRelease", "新しいねこが出会えるようになりました！");
		Add<dRelease>(dRelease, ("chara", Sprite("chara", dRelease.transform)));
		Button("okButton", dRelease.transform, dm.OnNewAreaRelaseConfirm);

		var dLevelUP = Dialog(t, "dLevelUP");
		var levelButton = Button("levelButton", dLevelUP.transform, gm.OnLevelUPChara);
		Add<dLevelUP>(dLevelUP, CatSprites(dLevelUP), ("infoLabel", Label("infoLabel", dLevelUP.transform)),
			("levelBtn", levelButton.GetComponent<UIButton>()), ("levelBox", levelButton.GetComponent<BoxCollider>()));
		Button("goodByeSameButton", dLevelUP.transform, gm.setGoodByeSameChara);
		Button("cancelButton", dLevelUP.transform, hide);
		var dLevelUPResult = Dialog(t, "dLevelUPResult", "レベルアップしました！");
		Add<dLevelUPResult>(dLevelUPResult, CatSprites(dLevelUPResult));
		Button("okButton", dLevelUPResult.transform, hide);

		var dGoodBye = Dialog(t, "dGoodBye", "このねことお別れしますか？");
		Add<dGoodBye>(dGoodBye, CatSprites(dGoodBye, false, "charaAnime"));
		Button("okButton", dGoodBye.transform, gm.OnGoodByeChara);
		Button("cancelButton", dGoodBye.transform, hide);
		var dGoodByeResult = Dialog(t, "dGoodByeResult", "ねこが旅立ちました");
		Add<dGoodByeResult>(dGoodByeResult, ("label", Label("label", dGoodByeResult.transform)));
		Button("okButton", dGoodByeResult.transform, hide);
		var dGoodByeNotIn = Dialog(t, "dGoodByeNotIn", "このねこはいません");
		var dGoodByeAbsent = Dialog(t, "dGoodByeAbsent", "このねこは今はけん中です");
		Add<dGoodByeFailed>(dGoodByeAbsent, CatSprites(dGoodByeAbsent, false, "charaAnime"));

		var dBuyItem = Dialog(t, "dBuyItem", "ねこかんでアイテムを買いますか？");
		Button("okButton", dBuyItem.transform, gm.BuyItem, hide);
		Button("cancelButton", dBuyItem.transform, hide);

		return Set(dm, ("cutAnime", cutIn.GetComponent<Animation>()), ("dFrame", frame), ("dFrameTrans", frame.transform),
			("closeBtn", close.transform), ("dPin", Dialog(t, "dPin", "ピンの色：青 未制覇 / 黄 制覇 / 赤 帰還")), ("dSetting", dSetting),
			("dCharacterInfo", dCharacterInfo), ("dScout", dScout), ("dScoutSuccess", dScoutSuccess), ("dOver", dOver), ("dAlready", dAlready),
			("dTweet", dTweet), ("dTweetPlus", dTweetPlus), ("dDispatchConfirm", dDispatchConfirm), ("dDispatch", dDispatch),
			("dDispatchIn", dDispatchIn), ("dResult", dResult), ("dEscape", dEscape), ("dAchieve", dAchieve), ("dComplete", dComplete),
			("dRelease", dRelease), ("dLevelUP", dLevelUP), ("dLevelUPResult", dLevelUPResult), ("dGoodBye", dGoodBye),
			("dGoodByeResult", dGoodByeResult), ("dGoodByeNotIn", dGoodByeNotIn), ("dGoodByeAbsent", dGoodByeAbsent),
			("dBuyItem", dBuyItem), ("dCredit", Dialog(t, "dCredit", "クレジット")), ("dHowTo", dHowTo),
			("animeScale1", new Vector3(1.1f, 1.1f, 1f)), ("animeScale2", new Vector3(0.95f, 0.95f, 1f)), ("black", black));
	}

	// The four kinds' rows of the dispatch dialogs: a label or sprite each, locked until owned.
	private static T[] Row<T>(Transform parent, string name) where T : Component, new()
	{
		return Many(4, i => Obj(name + (i + 1), parent).AddComponent<T>());
	}

	private static GameObject[] Locks(Transform parent, string name) { return Many(4, i => Obj(name + (i + 1), parent)); }

	// The bonus cat panel that both dispatch dialogs fill.
	private static (string, object)[] BonusPanel(Transform t)
	{
		return new (string, object)[] { ("bonusSP", Sprite("bonusSP", t)), ("bonusNameSP", Sprite("bonusNameSP", t)), ("bonusName", Label("bonusName", t)),
			("bonusInfo", Label("bonusInfo", t)), ("bonusLabel", Label("bonusLabel", t)), ("timeLabel", Label("timeLabel", t)), ("charmLabel", Label("charmLabel", t)) };
	}

	private static GameObject BuildDispatchDialog(Transform t, Action hide)
	{
		var d = Dialog(t, "dDispatch", "はけんするねこを選んでください");
		var dd = d.AddComponent<dDispatch>();
		var send = Button("dispatchButton", d.transform, dd.OnDispatch, hide);
		var plus = new Action[] { dd.CharaPlus1, dd.CharaPlus2, dd.CharaPlus3, dd.CharaPlus4 };
		var minus = new Action[] { dd.CharaMinus1, dd.CharaMinus2, dd.CharaMinus3, dd.CharaMinus4 };
		for (int i = 0; i < 4; i++)
		{
			Add<LongTap>(Button("plusButton0" + (i + 1), d.transform, plus[i]), ("plusFlag", true), ("num", i + 1), ("disp", dd));
			Add<LongTap>(Button("minusButton0" + (i + 1), d.transform, minus[i]), ("plusFlag", false), ("num", i + 1), ("disp", dd));
		}
		Set(dd, BonusPanel(d.transform).Concat(new (string, object)[] { ("owendWaitBonusList", new List<int>()),
			("waitCountLabel", Row<UILabel>(d.transform, "waitCount")), ("dispaCountLabel", Row<UILabel>(d.transform, "dispatchCount")),
			("levelLabel", Row<UISprite>(d.transform, "level")), ("waitLock", Locks(d.transform, "waitLock")), ("selectLock", Locks(d.transform, "selectLock")),
			("leftBtn", Button("bonusLeftButton", d.transform, dd.LeftBonus)), ("rightBtn", Button("bonusRightButton", d.transform, dd.RightBonus)),
			("dispaBtn", send.GetComponent<UIButton>()), ("dispaBox", send.GetComponent<BoxCollider>()) }).ToArray());
		Button("cancelButton", d.transform, hide);
		return d;
	}

	private static GameObject BuildDispatchInDialog(Transform t)
	{
		var d = Dialog(t, "dDispatchIn", "はけん中");
		var din = d.AddComponent<dDispatchIn>();
		var blue = Button("Item50Button", d.transform, din.UseItemSelect1);
		var red = Button("Item100Button", d.transform, din.UseItemSelect2);
		blue.transform.localPosition = new Vector3(-100, -200, 0);
		red.transform.localPosition = new Vector3(100, -200, 0);
		var use = Button("useItemButton", d.transform, din.UseItem);
		Set(din, BonusPanel(d.transform).Concat(new (string, object)[] { ("wardSP", Sprite("wardSP", d.transform)),
			("select1", blue.transform), ("select2", red.transform), ("selectFrame", Obj("selectFrame", d.transform).transform),
			("useBox", use.GetComponent<BoxCollider>()), ("useBtn", use.GetComponent<UIButton>()),
			("dispaCountLabel", Row<UILabel>(d.transform, "dispatchCount")), ("levelLabel", Row<UISprite>(d.transform, "level")),
			("selectLock", Locks(d.transform, "selectLock")) }).ToArray());
		return d;
	}
}
