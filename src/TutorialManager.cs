/*
 * Runs the tutorial as a chain of numbered steps. tNum indexes tText, and NextTalk advances it; at
 * chosen indexes it calls an ActionStart method. That method points the arrow at a real button,
 * stores the button's name in tapBtnName and disables the next-talk collider. As NGUI's generic
 * event handler, this object sees every press and click. A press on any object not named
 * tapBtnName clears UICamera.selectedObject, while a click on the named object runs the matching
 * ActionEnd, which advances the step. When the last line is passed, the tutorial deactivates
 * itself, releases the handler and calls GameManager.TutorialEnd.
 */
using UnityEngine;

using dObject;

public class TutorialManager : MonoBehaviour {

	/// <summary>
	/// Index 0 is never shown, since OnEnable starts at 1. The case numbers in OnClick and NextTalk
	/// are indexes into this array, so inserting or removing a line shifts every step.
	/// </summary>
	private string[] tText =
	{
		string.Empty,
		"ようこそ！\n「ねこのそしき」へ",
		"今日からあなたは\n「ねこのそしき」のリーダーです",
		"ねこを23区に送りこんで\nねこ好きニンゲンを増やしましょう！",
		"どうしてねこ好きニンゲンを\n増やすのかって？\nそれはこれから説明します♪",
		"さっそくですが\nねこを「はけん」してみましょう！",
		"矢印がさすねこを\nタップしてみてください",
		"「はけん画面」です\nここからねこを各区に送り込めます",
		"青色のピンをタップしてください",
		"派遣するをタップしてください",
		"まだ仲間は「しろのら」しかいません",
		"でも、安心してください\nこれからどんどん増えていきますよ！",
		"「＋」ボタンを20回タップして\n「しろのら」を\n20匹送り込んでください！",
		"20匹選択したら\n下の「派遣する」ボタンを\nタップしましょう！",
		"これで「はけん」完了です",
		"本当はねこを送り込んだ数だけ\n帰ってくるまで時間が掛かるん\nですが…",
		"今回は特別に\nすぐに帰ってくるアイテムを\n使いましょう！",
		"はけんした区は青いピンのそばに\nねこが表示されます",
		"もう一度タップしてみてください",
		"下の時計のアイコンは\n時間を短縮するアイテムです",
		"今回は特別に赤い時計を1つ\nプレゼントしておきました",
		"赤い時計のアイコンを選択してください\n",
		"「アイテムを使う」ボタンを\nタップしてください",
		"ねこたちが帰ってきました！\nさっそくピンを\nタップしてみましょう",
		"おめでとうございます！",
		"ねこ好きニンゲンの数が増えて\n支配率が上がりました",
		"そして「おさかな」をゲットしました！",
		"「おさかな」を使えば\nねこを増やしたり、",
		"パワーアップさせることが可能です！",
		"じつは、ねこたちはおさかなを\nもらうために",
		"ねこ好きニンゲンを増やしているのです！",
		"それが「ねこのやぼう」！！",
		"ねこ好きニンゲンが多い区ほど\nもらえるおさかなの量は増えます",
		"そして、その区の支配率を100%に\nすると新しい区にはけんできるように\nなるのです",
		"どんどんはけんして、\n23区を制覇しましょう！",
		"はけんの説明は以上です♪\n秘密基地に戻りましょう",
		"おや？見てください！\nねこが遊びにきています",
		"あなたの組織のウワサを聞きつけた\nねこが仲間になりたくて\nやってきたようです",
		"その中に一匹見慣れないねこが\nいますね…",
		"話しかけてみましょう！",
		"ねこを仲間にするには\nおさかなが必要です",
		"今回は特別におさかなを\nプレゼントします！\nこのねこを仲間にしてみましょう",
		"仲間にするボタンを押して下さい",
		"おめでとうございます！\nねこが仲間になりました",
		"「ひろしま」は特殊ねこだったようです",
		"特殊ねこが何かって？\n特殊な力をもったねこのことです♪",
		"はけんするとすごい力を発揮しますよ！",
		"以上でチュートリアルを終わります♪",
		"あとは実際にゲームをプレイしながら\nコツをつかんでいってください",
		"レッツ ねこのやぼう！"
	};

	/// <summary>
	/// Name of the only object whose click advances the current step.
	/// </summary>
	[SerializeField]
	private string tapBtnName;
	[SerializeField]
	private int tNum;
	[SerializeField]
	private Transform tFrame;
	[SerializeField]
	private UILabel tLabel;
	[SerializeField]
	private BoxCollider tBtnBox;
	[SerializeField]
	private Transform tArrowTrans;
	[SerializeField]
	private Pin pin;
	[SerializeField]
	private dDispatch ddsip;
	[SerializeField]
	private dDispatchIn ddsipIn;
	[SerializeField]
	private Transform myUIParent;
	[SerializeField]
	private Transform homeDispBtn;
	[SerializeField]
	private Transform pinBtn;
	[SerializeField]
	private Transform dispathBtn;
	[SerializeField]
	private Transform plusBtn;
	[SerializeField]
	private Transform dispathBtn2;
	[SerializeField]
	private Transform redWatchBtb;
	[SerializeField]
	private Transform useBtn;
	[SerializeField]
	private Transform homeBtn;
	[SerializeField]
	private Transform scoutButton;
	[SerializeField]
	private Transform joinBtn;

	void Start(){
		ShowNextTalkBtn();
		// With genericEventHandler set, OnPress and OnClick here receive events for every touched
		// object, not just this one.
		UICamera.genericEventHandler = gameObject;
	}
	void OnEnable(){
		// OnEnable resets to the first line, and Start, which runs after the first OnEnable, puts
		// the next-talk button in charge.
		tNum = 1;
		tLabel.text = tText[tNum];
	}

	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			string name = UICamera.currentTouch.current.name;
			Debug.Log("OnPress   : " + name);
			Debug.Log("isPressed : TRUE  : " + isPressed);
			// Matching is by GameObject name only, so any object sharing the expected name passes.
			if(name != tapBtnName){
				Debug.Log("Not selectedObject");
				UICamera.selectedObject	= null;
			}
		}
	}

	void OnClick()
	{
		var name = UICamera.currentTouch.current.name;
		if(name == "nexttalkButton"){
			NextTalk();
		}
		else if(name == tapBtnName){

			switch(tNum){
			case 6:
				ActionEnd1();
				break;
			case 8:
				ActionEnd2();
				break;
			case 9:
				ActionEnd3();
				break;
			case 12:
				// At step 12 a click advances only once ddsip.tutorialCount reaches 20; fewer
				// simply leaves the step unchanged.
				if(ddsip.tutorialCount >= 20){
					ActionEnd4();
				}
				break;
			case 13:
				ActionEnd5();
				break;
			case 18:
				ActionEnd6();
				break;
			case 21:
				ActionEnd7();
				break;
			case 22:
				ActionEnd8();
				break;
			case 23:
				ActionEnd9();
				break;
			case 35:
				ActionEnd10();
				break;
			case 39:
				ActionEnd11();
				break;
			case 42:
				ActionEnd12();
				break;
			}
		}
	}

	void NextTalk()
	{
		Debug.Log("NextTalk");
		
		// With 50 lines, the tutorial ends when next is pressed while tNum is 49.
		if(tText.Length-1 == tNum){
			gameObject.SetActive(false);
			UICamera.genericEventHandler = null;
			GameManager.Instance.TutorialEnd();
		}
		else {

			// The index is incremented before the lookup, and the switch below acts on the new
			// index.
			tLabel.text = tText[++tNum];

			switch(tNum){
			case 6:
				ActionStart1();
				break;
			case 8:
				ActionStart2();
				break;
			case 9:
				ActionStart3();
				break;
			case 12:
				ActionStart4();
				break;
			case 13:
				ActionStart5();
				break;
			case 18:
				ActionStart6();
				break;
			case 21:
				ActionStart7();
				break;
			case 22:
				ActionStart8();
				break;
			case 23:
				ActionStart9();
				break;
			case 34:
				GameManager.Instance.HideDialog();
				break;
			case 35:
				ActionStart10();
				break;
			case 39:
				ActionStart11();
				break;
			case 42:
				ActionStart12();
				break;
			case 47:
				GameManager.Instance.HideDialog();
				break;
			}

		}
	}


	void ActionStart1(){
		OnBtnArrow(true,homeDispBtn,-54);
		HideNextTalkBtn("dispatchNaviButton");
	}
	/// <summary>
	/// NextTalk runs first, so the next index's start action, if any, runs inside it. After that,
	/// the arrow is hidden and next-talk is restored.
	/// </summary>
	void ActionEnd1(){
		NextTalk();
		tArrowTrans.gameObject.SetActive(false);
		ShowNextTalkBtn();
	}
	
	void ActionStart2(){
		OnBtnArrow(false,pinBtn,15);
		// Parented to the pin so the arrow follows it; ActionEnd2, 6 and 9 return it to
		// myUIParent.
		tArrowTrans.parent = pinBtn;
		HideNextTalkBtn("PinButton_area1_16");
	}
	void ActionEnd2(){
		NextTalk();
		tArrowTrans.parent = myUIParent;
	}

	void ActionStart3(){
		OnBtnArrow(true,dispathBtn,-15);
		HideNextTalkBtn("dispatchButton");
	}
	void ActionEnd3(){
		NextTalk();
		tArrowTrans.gameObject.SetActive(false);
		ShowNextTalkBtn();
	}

	void ActionStart4(){
		OnBtnArrow(true,plusBtn,-10);
		HideNextTalkBtn("plusButton01");
	}
	void ActionEnd4(){
		// Keeps the arrow because advancing to 13 runs ActionStart5, which re-aims it at the
		// second dispatch button.
		NextTalk();
	}
	
	void ActionStart5(){
		OnBtnArrow(true,dispathBtn2,-10);
		HideNextTalkBtn("dispatchButton");
	}
	void ActionEnd5(){
		NextTalk();
		tArrowTrans.gameObject.SetActive(false);
		ShowNextTalkBtn();
	}

	void ActionStart6(){
		OnBtnArrow(false,pinBtn,15);
		tArrowTrans.parent = pinBtn;
		HideNextTalkBtn("PinButton_area1_16");
	}
	void ActionEnd6(){
		NextTalk();
		tArrowTrans.gameObject.SetActive(false);
		ShowNextTalkBtn();
		tArrowTrans.parent = myUIParent;
	}

	void ActionStart7(){
		OnBtnArrow(false,redWatchBtb,15);
		HideNextTalkBtn("Item100Button");
	}
	void ActionEnd7(){
		// Advancing to 22 runs ActionStart8, so the arrow moves straight to the use button.
		NextTalk();
	}
	
	void ActionStart8(){
		OnBtnArrow(false,useBtn,15);
		HideNextTalkBtn("useItemButton");
	}
	void ActionEnd8(){
		NextTalk();
		// Called after NextTalk has already moved to step 23 and re-aimed the arrow at the pin.
		ddsipIn.TutorialCountComplete();
	}
	
	void ActionStart9(){
		OnBtnArrow(false,pinBtn,15);
		tArrowTrans.parent = pinBtn;
		HideNextTalkBtn("PinButton_area1_16");
	}
	void ActionEnd9(){
		NextTalk();
		tArrowTrans.gameObject.SetActive(false);
		ShowNextTalkBtn();
		tArrowTrans.parent = myUIParent;
	}

	void ActionStart10(){
		OnBtnArrow(true,homeBtn,-15);
		HideNextTalkBtn("HomeButton");
	}
	void ActionEnd10(){
		NextTalk();
		tArrowTrans.gameObject.SetActive(false);
		ShowNextTalkBtn();
		// Runs after the step advances to 36 and next-talk is restored.
		GameManager.Instance.OnScoutAppearTutorial();
	}

	void ActionStart11(){
		OnBtnArrow(true,scoutButton,-45);
		HideNextTalkBtn("scoutButton4");
	}
	void ActionEnd11(){
		NextTalk();
		tArrowTrans.gameObject.SetActive(false);
		ShowNextTalkBtn();
	}

	void ActionStart12(){
		OnBtnArrow(true,joinBtn,-15);
		HideNextTalkBtn("joinButton");
	}
	void ActionEnd12(){
		NextTalk();
		tArrowTrans.gameObject.SetActive(false);
		ShowNextTalkBtn();
	}




	void ShowNextTalkBtn(){
		tapBtnName = "nexttalkButton";
		tBtnBox.enabled = true;
	}
	/// <summary>
	/// Disabling tBtnBox keeps the next-talk button from being tapped while a real button is
	/// expected.
	/// </summary>
	void HideNextTalkBtn(string name){
		tapBtnName = name;
		tBtnBox.enabled = false;
	}

	/// <summary>
	/// Overload with no vertical offset.
	/// </summary>
	void OnBtnArrow(bool directionTop ,Transform position){
		OnBtnArrow(directionTop,position,0);
	}

	/// <summary>
	/// Moves the arrow to the target's world position, then applies fixY through addLocalPositionY.
	/// It sets Y scale through setScaleY to 1 when directionTop is true and -1 otherwise.
	/// </summary>
	void OnBtnArrow(bool directionTop ,Transform position,float fixY){
		tArrowTrans.gameObject.SetActive(true);
		tArrowTrans.position = position.position;
		tArrowTrans.addLocalPositionY(fixY);
		if(directionTop){
			tArrowTrans.setScaleY(1);
		}
		else {
			tArrowTrans.setScaleY(-1);
		}
	}
}
