/*
 * Shows one popup at a time over a dimmed background. Each public On...Dialog handler plays a
 * sound through GameManager, then passes its panel, frame size and close-button height to
 * showDialogSetting. That method hides the previous panel, resizes the shared frame and restarts a
 * scale tween one frame later. The dialog field holds the open panel, and OnCloseDialog hides it
 * and clears the field. Start must run before any dialog opens, because showDialog restarts the
 * sequence that Start builds. Some handlers read GameManager state to jump to another dialog, and
 * two more methods play cut-in animations that will not start while they are already playing.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class DialogManager : MonoBehaviour {

	/// <summary>
	/// Currently shown panel, or null after OnCloseDialog; showDialogSetting hides it before
	/// switching to the new one.
	/// </summary>
	public GameObject dialog;

	bool animeFlag = false;

	[SerializeField]
	private Animation myAnime;

	[SerializeField]
	private Animation cutAnime;

	[SerializeField]
	private UISprite dFrame;
	[SerializeField]
	private Transform dFrameTrans;
	[SerializeField]
	private Transform closeBtn;

	[SerializeField]
	private GameObject dPin;
	[SerializeField]
	private GameObject dSetting;
	[SerializeField]
	private GameObject dCharacterInfo;
	[SerializeField]
	private GameObject dScout;
	[SerializeField]
	private GameObject dScoutSuccess;
	[SerializeField]
	private GameObject dOver;
	[SerializeField]
	private GameObject dAlready;
	[SerializeField]
	private GameObject dTweet;
	[SerializeField]
	private GameObject dTweetPlus;
	[SerializeField]
	private GameObject dDispatchConfirm;
	[SerializeField]
	private GameObject dDispatch;
	[SerializeField]
	private GameObject dDispatchIn;
	[SerializeField]
	private GameObject dResult;
	[SerializeField]
	private GameObject dEscape;
	[SerializeField]
	private GameObject dAchieve;
	[SerializeField]
	private GameObject dComplete;
	[SerializeField]
	private GameObject dRelease;
	[SerializeField]
	private GameObject dLevelUP;
	[SerializeField]
	private GameObject dLevelUPResult;
	[SerializeField]
	private GameObject dGoodBye;
	[SerializeField]
	private GameObject dGoodByeResult;
	[SerializeField]
	private GameObject dGoodByeNotIn;
	[SerializeField]
	private GameObject dGoodByeAbsent;
	[SerializeField]
	private GameObject dBuyItem;
	[SerializeField]
	private GameObject dCredit;
	[SerializeField]
	private GameObject dHowTo;

// アニメ用
	[SerializeField]
	private Sequence showAnime;
	/// <summary>
	/// Intermediate scales the frame passes through before settling back at Vector3.one.
	/// </summary>
	[SerializeField]
	private Vector3 animeScale1;
	[SerializeField]
	private Vector3 animeScale2;

	[SerializeField]
	private GameObject black;


	// Use this for initialization
	void Start () {
		// Three 0.2 s scale steps, 0.6 s in all: to animeScale1, to animeScale2, then back to 1.
		showAnime = DOTween.Sequence().Append(dFrameTrans.DOScale(animeScale1,0.2f)).Append(dFrameTrans.DOScale(animeScale2,0.2f)).Append(dFrameTrans.DOScale(Vector3.one,0.2f));
		// With auto-kill off the sequence survives completion, so showDialog can Restart the same
		// sequence on every open.
		showAnime.SetAutoKill(false);
	}


	// ダイアログ設定

	public void OnPinDialog(){
		GameManager.Instance.DialogSE ();
		// Arguments are the panel, the frame's width and height for the UISprite, and the close
		// button's local Y; here 570×450 with the button at 188.
		showDialogSetting (dPin, 570, 450, 188f);
	}
	public void OnSettingDialog(){
		GameManager.Instance.DialogSE ();
		showDialogSetting (dSetting, 570, 660, 290f);
	}
	public void OnCharacterInfoDialog(){
		GameManager.Instance.DialogSE ();
		showDialogSetting (dCharacterInfo, 570, 570, 245f);
	}
	public void OnDispatchInDialog(){
		GameManager.Instance.DialogSE ();
		showDialogSetting (dDispatchIn, 570, 810, 370f);
	}
	public void OnGoodByeNotInDialog(){
		GameManager.Instance.BadSE ();
		showDialogSetting (dGoodByeNotIn, 570, 450, 188f);
	}
	public void OnGoodByeAbsentDialog(){
		GameManager.Instance.BadSE ();
		showDialogSetting (dGoodByeAbsent, 570, 450, 188f);
	}
	public void OnCreditDialog(){
		GameManager.Instance.DialogSE ();
		showDialogSetting (dCredit, 570, 660, 290f);
	}
	public void OnHowToDialog(){
		GameManager.Instance.DialogSE ();
		showDialogSetting (dHowTo, 570, 660, 290f);
	}

	public void OnOverDialog(){
		GameManager.Instance.BadSE ();
		showDialogSetting (dOver, 570, 500, 205f);
	}

	public void OnScoutDialog(){
		GameManager.Instance.DialogSE ();
		// No height argument, so the close button is hidden (height 0) and the panel must offer
		// its own way to close.
		showDialogSetting (dScout, 570, 700);
	}
	public void OnAlreadyDialog(){
		GameManager.Instance.DialogSE ();
		showDialogSetting (dAlready, 570, 535);
	}
	public void OnDispatchConfirmDialog(){
		GameManager.Instance.DialogSE ();
		showDialogSetting (dDispatchConfirm, 570, 640);
	}
	public void OnDispatchDialog(){
		GameManager.Instance.DialogSE ();
		if (dialog) {
			dialog.SetActive (false);
		}
		showDialogSetting (dDispatch, 570, 800);
	}

	public void OnLevelUPDialog(){
		GameManager.Instance.DialogSE ();
		showDialogSetting (dLevelUP, 570, 550);
	}
	public void OnLevelUPResultDialog(){
		GameManager.Instance.UnlockSE ();
		showDialogSetting (dLevelUPResult, 570, 520);
	}
	public void OnGoodByeDialog(){
		GameManager.Instance.UnlockSE ();
		showDialogSetting (dGoodBye, 570, 670);
	}
	public void OnGoodByeResultDialog(){
		GameManager.Instance.UnlockSE ();
		showDialogSetting (dGoodByeResult, 570, 400);
	}

	public void OnTweetDialog(){
		GameManager.Instance.DialogSE ();
		showDialogSetting (dTweet, 570, 535);
	}
	public void OnTweetPlusDialog(){
		GameManager.Instance.DialogSE ();
		showDialogSetting (dTweetPlus, 570, 660);
	}
	public void OnScoutSuccessDialog(){
		GameManager.Instance.OKSE ();
		showDialogSetting (dScoutSuccess, 570, 660);
	}
	public void OnBuyItemDialog(){
		GameManager.Instance.OKSE ();
		showDialogSetting (dBuyItem, 570, 660);
	}
	public void OnResultDialog(){
		GameManager.Instance.ResultSE ();
		showDialogSetting (dResult, 570, 660);
	}

	public void OnEscapeDialog(){
		// The escape panel appears only when escapeFlag is set; otherwise this goes straight to
		// the achievement check.
		if (GameManager.Instance.getWardDatas ().escapeFlag == true) {
			GameManager.Instance.DialogSE ();
			showDialogSetting (dEscape, 570, 570);
		} else {
			OnAchieveDialogConfirm ();
		}
	}
	public void OnAchieveDialogConfirm(){
		// firstFlag is cleared here, so the achievement or area-complete dialog shows only the
		// first time for this ward data. Area 7 gets the complete dialog instead. Later calls
		// close the dialog and show the dispatch-result ad.
		if (GameManager.Instance.getWardDatas ().firstFlag == true) {
			GameManager.Instance.getWardDatas ().firstFlag = false;
			if (GameManager.Instance.getNowArea () == 7) {
				OnAreaCompleteDialog ();
			} else {
				OnAchieveDialog ();
			}
		} else {
			OnCloseDialog ();
			GameManager.Instance.ShowAdDispatchResult ();
		}
	}
	public void OnAchieveDialog(){
		GameManager.Instance.OKSE ();
		showDialogSetting (dAchieve, 570, 500);
	}

	public void OnReleaseDialog(){
		// A nonzero value from getReleaseChara shows the release panel; zero skips straight to
		// advancing the area.
		if (GameManager.Instance.getReleaseChara () != 0) {
			GameManager.Instance.UnlockSE ();
			showDialogSetting (dRelease, 570, 570);
		} else {
			OnNewAreaRelaseConfirm ();
		}
	}
	public void OnNewAreaRelaseConfirm(){
		Debug.Log ("OnNewAreaRelaseConfirm");
		GameManager.Instance.UnlockSE ();
		GameManager.Instance.OnNextArea ();
		// OnCloseDialog adds CancelSE right after UnlockSE.
		OnCloseDialog ();
	}
	public void OnAreaCompleteDialog(){
		Debug.Log ("Complete Dialog");
		GameManager.Instance.CompSE ();
		// A 0×0 frame and no close button, so only the panel's own content is visible.
		showDialogSetting (dComplete, 0, 0);
	}

	private void showDialogSetting(GameObject d, int frameX, int frameY){
		showDialogSetting (d, frameX, frameY, 0f);
	}
	private void showDialogSetting(GameObject d, int frameX, int frameY, float height){
		// Unity's bool conversion is false for null and also for destroyed objects.
		if (dialog) {
			dialog.SetActive (false);
		}
		dialog = d;
		dialog.SetActive (true);

		dFrame.SetDimensions (frameX, frameY);
		dFrame.gameObject.SetActive (true);
		CloseBtnPositionY (height);
		black.SetActive (true);
		// Started by name, so the string must match the method name exactly.
		StartCoroutine ("showDialog");
	}
	private IEnumerator showDialog(){
		// Waiting to the end of the frame lets the new panel and frame size take effect before the
		// tween scales the frame.
		yield return new WaitForEndOfFrame ();
		showAnime.Restart (true);
	}

	private void CloseBtnPositionY(float height){
		// A height of 0 means the dialog has no close button.
		if (height == 0f) {
			closeBtn.gameObject.SetActive (false);
		} else {
			closeBtn.localPositionY (height);
			closeBtn.gameObject.SetActive (true);
		}
	}

	public void OnCloseDialog(){
		GameManager.Instance.CancelSE ();
		black.SetActive (false);
		// Expects an open dialog: the field is used here without a null check.
		dialog.SetActive (false);
		dFrame.gameObject.SetActive (false);
		dialog = null;
	}

	// カットイン終わり
	public void OnReturnCutIn(){
		// Ignored while the cut-in is still playing, so only one CutInEnd coroutine polls it.
		if (cutAnime.isPlaying) {
			return;
		}
		cutAnime.gameObject.SetActive (true);
		StartCoroutine ("CutInEnd");
	}
	private IEnumerator CutInEnd(){
		// The first wait keeps isPlaying from being read in the same frame the object was
		// activated.
		yield return new WaitForEndOfFrame ();
		while (cutAnime.isPlaying) {
			yield return new WaitForEndOfFrame ();
		}
		// Hides the cut-in once its animation has stopped.
		cutAnime.gameObject.SetActive (false);
	}

	// カットイン再生
	public void StartAnimation(){
		// No cut-in during the tutorial or while one is already playing.
		if (GameManager.Instance.tutorialFlag) {
			return;
		}
		if (myAnime.isPlaying) {
			return;
		}
		// Plays the clip by name; the clip "dCharaAnime2" must exist on myAnime.
		myAnime.Play ("dCharaAnime2");
	}
		
}
