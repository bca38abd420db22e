// The scene's screens: book, shop, the dispatch map with its pins, the story talk and the tutorial.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scene
{
	private static Transform Find(Transform from, string path)
	{
		foreach (var name in path.Split('/'))
			from = Enumerable.Range(0, from.childCount).Select(from.GetChild).First(c => c.name == name);
		return from;
	}

	private static (string, object)[] Tabs(Transform t)
	{
		return new[] { "tab1_on", "tab2_on", "tab1_off", "tab2_off" }.Select(n => (n, (object)Obj(n, t))).ToArray();
	}

	private static UICenterOnChild Grid(Transform parent, string name, int children)
	{
		var grid = Obj(name, parent);
		grid.AddComponent<UIGrid>();
		foreach (var i in Enumerable.Range(0, children)) Obj(i.ToString(), grid.transform);
		return grid.AddComponent<UICenterOnChild>();
	}

	private static Book BuildBook(Transform root)
	{
		var b = Obj("book", root, false);
		var book = b.AddComponent<Book>();
		var t = b.transform;
		Button("bookTab1Button", t, book.OnTab1);
		Button("bookTab2Button", t, book.OnTab2);
		var tab1 = Obj("charaList", t);
		var charas = Obj("charas", tab1.transform).transform;
		foreach (var i in Enumerable.Range(0, Cats))
			Label("name", Button("chara" + i, charas, () => book.OnSelect(i.ToString())).transform).text = CatNames[i];
		var storyPanel = Obj("story", t, false);
		Button("storyBackButton", storyPanel.transform, book.OnHideStoryTab);
		var sGrid = Obj("sGrid", storyPanel.transform).transform;
		foreach (var w in Enumerable.Range(0, Wards))
		{
			var ward = Obj("ward" + w, sGrid).transform;
			Label("title", ward).text = WardNames[w] + "区";
			foreach (var n in Enumerable.Range(0, 3))
				Button("story" + w + "_" + n, ward, () => book.OnSelectStory(w.ToString(), n.ToString())).SetActive(false);
		}
		var levelup = Obj("levelup", t, false);
		var view = Obj("bookScrollView", levelup.transform).AddComponent<UIScrollView>();
		var center = view.centerOnChild = Grid(view.transform, "tab2Grid", Cats);
		var l = levelup.transform;
		var lv = Button("levelUpButton", l, book.OnSelectLevelUP);
		var bye = Button("goodByeButton", l, book.OnSelectGoodBye);
		return Set(book, Tabs(t).Concat(new (string, object)[] { ("book", tab1), ("charas", charas), ("levelup", levelup), ("story", storyPanel),
			("sGrid", sGrid), ("scrollview", view), ("tab2Grid", center.transform), ("zero", center.transform.GetChild(0)), ("tab2Center", center),
			("detailName", Sprite("detailName", l)), ("detailCount", Label("detailCount", l)), ("detailLabelBefore", Label("detailLabelBefore", l)),
			("detailLabelAfter", Label("detailLabelAfter", l)), ("skillLabelBefore", Label("skillLabelBefore", l)), ("skillLabelAfter", Label("skillLabelAfter", l)),
			("storyBtn", Button("storyButton", t, book.OnShowStoryTab)), ("leftBtn", Button("leftButton", l, book.OnLeft)),
			("rightBtn", Button("rightButton", l, book.OnRight)), ("lvBtn", lv.GetComponent<UIButton>()), ("goodByeBtn", bye.GetComponent<UIButton>()),
			("lvBox", lv.GetComponent<BoxCollider>()), ("goodByeBox", bye.GetComponent<BoxCollider>()) }).ToArray());
	}

	private static Shop BuildShop(Transform root, GameManager gm)
	{
		var s = Obj("shop", root, false);
		var shop = s.AddComponent<Shop>();
		var t = s.transform;
		Button("shopTab1Button", t, shop.OnTab1);
		Button("shopTab2Button", t, shop.OnTab2);
		var view = Obj("shopScrollView", t).AddComponent<UIScrollView>();
		var tab1 = Grid(view.transform, "tab1Grid", 4);
		var tab2 = Grid(view.transform, "tab2Grid", 7);
		var select = Button("selectButton", t, () => gm.BuySelect(shop.count));
		return Set(shop, Tabs(t).Concat(new (string, object)[] { ("scrollview", view), ("tab1Grid", tab1.transform), ("tab2Grid", tab2.transform),
			("zero", tab2.transform.GetChild(0)), ("tab1Center", tab1), ("tab2Center", tab2), ("detailName", Label("detailName", t)),
			("detailCount", Label("detailCount", t)), ("detailLabel", Label("detailLabel", t)), ("leftBtn", Button("leftButton", t, shop.OnLeft)),
			("rightBtn", Button("rightButton", t, shop.OnRight)), ("selectBtn", select.AddComponent<UISprite>()) }).ToArray());
	}

	private static Dispatch BuildDispatch(Transform root, DialogManager dm, ScreenManager screens, out GameObject buttons)
	{
		var d = Obj("dispatch", root, false);
		var dispatch = d.AddComponent<Dispatch>();
		var view = Obj("mapView", d.transform).AddComponent<UIScrollView>();
		var map = Obj("map", view.transform).transform;
		map.localScale = new Vector3(0.6f, 0.6f, 1f);
		var pins = Many(Wards, w =>
		{
			var p = Obj("pin" + w, map, false);
			p.transform.localPosition = new Vector3(40 * (w % 6), 40 * (w / 6), 0);
			var pin = p.AddComponent<Pin>();
			var button = Button("PinButton_area" + AreaOf(w) + "_" + w, p.transform, pin.OnTapPin);
			Label("wardName", p.transform).text = WardNames[w] + "区";
			var timer = Obj("timer", p.transform, false);
			return Set(pin, ("areaNumber", AreaOf(w)), ("wardNumber", w), ("myObj", p), ("button", button), ("timer", timer),
				("pinSP", button.AddComponent<UISprite>()), ("pinBtn", button.GetComponent<UIButton>()),
				("myTimeLabel", Label("timeLabel", timer.transform)), ("myAnime", p.AddComponent<Animation>()));
		});
		Set(dispatch, ("pins", pins), ("mapView", view), ("map", map));
		buttons = Obj("dispatchBtns", root, false);
		Button("HomeButton", buttons.transform, screens.OnBackHomeScreen);
		Button("zoomInButton", buttons.transform, dispatch.ScaleUP);
		Button("zoomOutButton", buttons.transform, dispatch.ScaleDown);
		Button("pinHelpButton", buttons.transform, dm.OnPinDialog);
		return dispatch;
	}

	private static Story BuildStory(Transform root)
	{
		var s = Obj("Story", root);
		var opening = Cover(Obj("opening", s.transform, false));
		Label("openingText", opening.transform).text = "ねこ達は考えた。ねこ好きのニンゲンを増やせば、おさかなをもっともらえるはず…";
		Button("openingSkipButton", opening.transform, () => opening.SetActive(false));
		var talk = Obj("talk", s.transform, false);
		var ts = talk.AddComponent<talkStory>();
		var tt = talk.transform;
		var box = Cover(Button("talkButton", tt, ts.OnNextTalk)).GetComponent<BoxCollider>();
		box.enabled = false;
		var cats = new[] { "L", "C", "R" }.SelectMany(side =>
		{
			var cat = Sprite("chara" + side, tt);
			return new (string, object)[] { ("chara" + side, cat), ("charaAnime" + side, cat.gameObject.AddComponent<UISpriteAnimation>()),
				("Anime" + side, cat.gameObject.AddComponent<Animation>()) };
		});
		var nameFrame = Obj("nameFrame", tt);
		Set(ts, cats.Concat(new (string, object)[] { ("talkLabel", Label("talkLabel", tt)), ("name", Sprite("name", nameFrame.transform)),
			("nameFrame", nameFrame), ("talkBtn", box), ("myAnime", talk.AddComponent<Animation>()), ("stData", Stories()) }).ToArray());
		return Add<Story>(s, ("openning", opening), ("talk", ts));
	}

	private static TutorialManager BuildTutorial(Transform root)
	{
		var tu = Obj("tutorial", root, false);
		var frame = Obj("tFrame", tu.transform);
		var next = Obj("nexttalkButton", tu.transform).AddComponent<BoxCollider>();
		var arrow = Obj("tArrow", tu.transform, false);
		arrow.AddComponent<UISprite>();
		Func<string, Transform> at = path => Find(root, path);
		return Add<TutorialManager>(tu, ("tFrame", frame.transform), ("tLabel", Label("tLabel", frame.transform)), ("tBtnBox", next),
			("tArrowTrans", arrow.transform), ("pin", at("dispatch/mapView/map/pin16").GetComponent<Pin>()),
			("ddsip", at("Dialogs/dDispatch").GetComponent<dDispatch>()), ("ddsipIn", at("Dialogs/dDispatchIn").GetComponent<dDispatchIn>()),
			("myUIParent", tu.transform), ("homeDispBtn", at("home/dispatchNaviButton")), ("pinBtn", at("dispatch/mapView/map/pin16/PinButton_area1_16")),
			("dispathBtn", at("Dialogs/dDispatchConfirm/dispatchButton")), ("plusBtn", at("Dialogs/dDispatch/plusButton01")),
			("dispathBtn2", at("Dialogs/dDispatch/dispatchButton")), ("redWatchBtb", at("Dialogs/dDispatchIn/Item100Button")),
			("useBtn", at("Dialogs/dDispatchIn/useItemButton")), ("homeBtn", at("dispatchBtns/HomeButton")),
			("scoutButton", at("home/scoutButton4")), ("joinBtn", at("Dialogs/dScout/joinButton")));
	}
}
