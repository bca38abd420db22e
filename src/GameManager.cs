/*
 * Keeps the game's saved state and drives the home screen, cat scouting, ward dispatches, the bell
 * timer, shop items, audio and sharing. Awake reads PlayerPrefs, builds the pools of cats that can
 * appear from the rank, and restores ward dispatches. Start sets up audio, labels, the tutorial,
 * the bell and ads. While playing, one-second InvokeRepeating timers loop cats appearing and
 * leaving on the home screen. Pausing or quitting stores a timestamp, and resuming or starting
 * subtracts the elapsed seconds from each dispatch and from the bell. Cat kinds below 4 are
 * ordinary and count toward the owned limit; higher kinds are special, and many methods act on the
 * ward in selectWardNum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Other components reach this through the singleton base. The array lengths set in the inspector
/// decide how many entries GetPlayerPrefs reads back.
/// </summary>
public class GameManager : SingletonMonoBehaviourFast<GameManager>
{
	[SerializeField]
	private string partnerid;
	[SerializeField]
	private string mediaid;
	[SerializeField]
	private string spotid_banner;
	[SerializeField]
	private string spotid_inter;
	
	[SerializeField]
	private bool debugFlag;
	
	/// <summary>
	/// When set, GetPlayerPrefs marks every kind as level 1 with waiting cats. This is not written
	/// at load, but any later save of those arrays stores it.
	/// </summary>
	[SerializeField]
	private bool charaReleaseDebug;
	
	// ゲームあそびかた初期化フラグ
	[SerializeField]
	private bool resetFlag;

	/// <summary>
	/// Stops SetTimeStamp from saving twice when a pause is followed by a quit; GetTimeStamp clears
	/// it once it uses a stored stamp.
	/// </summary>
	[SerializeField]
	private bool timeStampFlag;
	
	// ストーリー再生フラグ
	[SerializeField]
	private bool storyFlag1;
	[SerializeField]
	private bool storyFlag2;
	[SerializeField]
	private bool storyFlag3;
	
	// チュートリアルフラグ
	[SerializeField]
	public bool tutorialFlag;

	[SerializeField]
	private bool adFlag;

	// Audio関係
	public bool bgmFlag;
	public bool seFlag;
	public bool pushFlag;

	[SerializeField]
	private AudioSource audioBGM;
	[SerializeField]
	private AudioSource audioSE;

	/// <summary>
	/// Indexed by the PlayAudio value, so element 0 is the game track and element 1 the dispatch
	/// track.
	/// </summary>
	[SerializeField]
	private AudioClip[] aClipBGM;
	
	/// <summary>
	/// The last track requested. ChangeBGM returns at once for the same value, so if the inspector
	/// already holds game, the call in Start assigns no clip.
	/// </summary>
	[SerializeField]
	private PlayAudio playAudio;

	[SerializeField]
	private AudioClip cancelSE;
	[SerializeField]
	private AudioClip btnSE;
	[SerializeField]
	private AudioClip okSE;
	[SerializeField]
	private AudioClip badSE;
	[SerializeField]
	private AudioClip compSE;
	[SerializeField]
	private AudioClip dialogSE;
	[SerializeField]
	private AudioClip resultSE;
	[SerializeField]
	private AudioClip unlockSE;
	[SerializeField]
	private AudioClip dogSE;

	/// <summary>
	/// Starts at 1 and addRank caps it at 24. It also indexes releaseRankChara, which needs rank +
	/// 1 entries.
	/// </summary>
	[SerializeField]
	private int rank;
	[SerializeField]
	private int progressArea;
	/// <summary>
	/// Total of charaCount for kinds 0 to 3; OnScoutResult refuses ordinary cats once it equals
	/// maxOwnedCount.
	/// </summary>
	[SerializeField]
	private int ownedCount;
	[SerializeField]
	private int maxOwnedCount;

	[SerializeField]
	private string[] charaName;
	/// <summary>
	/// Owned cats per kind. Its length is the number of kinds, and that same length marks "no bonus
	/// cat" in the dispatch methods.
	/// </summary>
	[SerializeField]
	private int[] charaCount;
	/// <summary>
	/// 0 means the kind was never obtained; addCharacterLv raises it by one up to 5.
	/// </summary>
	[SerializeField]
	private int[] characterLv;
	
	// どちらが先に起こるのかチェック
	[SerializeField]
	private bool appearWaitFlag;
	
	// 登場猫出現カウント
	[SerializeField]
	private int appearTime;
	[SerializeField]
	private int appearTimeMin;
	[SerializeField]
	private int appearTimeMax;
	// 登場猫消去カウント
	[SerializeField]
	private int disappearTime;
	[SerializeField]
	private int disappearTimeMax;
	
	// 登場したねこ
	public int scoutNum;
	// 登場したねこが配置されていた場所
	public int scoutPosi;
	// 仲間になれる猫の勧誘ポイント
	public int scoutPoint;

	// ツイート回数
	public int tweetPlus;

	[SerializeField]
	//　固定ツイート文
	private string tweetText;

	[SerializeField]
	// 勧誘ポイント
	private int[] needScountPoints;

	//選択中のアイテムNo (購入画面用)
	public int selectItemNum;

	public int selectBookTabNum;
	public int selectLevelTabNum;
	
	/// <summary>
	/// The ward that SetWardDatas, the item use methods, addNowWardCount and the getNowWard*
	/// getters act on; OnDispatchConfirm sets it.
	/// </summary>
	public int selectWardNum;

	[SerializeField]
	private List<WardDispaData> wardDatas;
	
	[SerializeField]
	private int[] wardMax;
	
	[SerializeField]
	private int[] dwardMax;
	
	[SerializeField]
	private int[] wardNow;
	
	[SerializeField]
	private int[] possession;

	// エリア解放フラグ
	public bool areaReleaseFlag;

	// ねこ待機中猫
	[SerializeField]
	private int[] waitCount;
	
	// Lv毎に必要なかつぶしてん
	[SerializeField]
	private int[] levelUPPoint;
	// 優秀なねこ以外の計算式
	[SerializeField]
	private int[] normalCoefficient;
	// 優秀なねこの計算定数
	[SerializeField]
	private int[] bonusCoefficient;
	// 各エリアの無理じゃないヨ制覇に必要な冒険ランク
	[SerializeField]
	private int[] AreaAchieveCount;

	/// <summary>
	/// The kind unlocked at each rank, 0 for none. Values below 4 go to the ordinary pool and
	/// others to the special pool.
	/// </summary>
	[SerializeField] 
	private int[] releaseRankChara;
	
	[SerializeField] 
	private List <int> releaseSCharaList; 
	
	[SerializeField] 
	private List <int> releaseNCharaList;

	/// <summary>
	/// Earned currency, 500 on a new save; currency_charge is the paid currency BuyItem spends.
	/// </summary>
	private int currency_free;
	private int currency_charge;
	private int consumeItem1;
	private int consumeItem2;

	[SerializeField]
	private UILabel rankLabel;
	[SerializeField]
	private UILabel rankingLabel;
	[SerializeField]
	private UILabel ownedLabel;
	[SerializeField]
	private UILabel cFreeLabel;
	[SerializeField]
	private UILabel cChargeLabel;

	[SerializeField]
	private DialogManager dManager;
	public LoadingManager loadingManager;
	[SerializeField]
	private TutorialManager tutorialManager;
	[SerializeField]
	private PurcharseManager pManager;
	[SerializeField]
	private Shop shopManager;
	[SerializeField]
	private Home home;
	[SerializeField]
	public Dispatch disp;
	[SerializeField]
	public Story story;
	[SerializeField]
	private BoxCollider bellBox;
	[SerializeField]
	private UIButton bellBtn;

	[SerializeField]
	private int bellTime;
	/// <summary>
	/// Two-digit minutes and seconds for the bell label.
	/// </summary>
	private string timeFormat = "{0:d2}：{1:d2}";
	[SerializeField]
	private UILabel bellTimeLabel;
	[SerializeField]
	private GameObject bellTimeBalloon;
	[SerializeField]
	private TweenScale bellAnime;

	[Serializable]
	public enum PlayAudio
	{
		game,
		dispatch,
		stop,
	}

	protected override void Awake()
	{
		Debug.Log("GameManager : Awake");

		// Wipes every saved key before loading, so all values fall back to their defaults.
		if (resetFlag) {
			PlayerPrefs.DeleteAll();
		}

		GetPlayerPrefs();
		// The loop is inclusive: at rank 3 it reads releaseRankChara[0] to [3], so every kind
		// unlocked up to the current rank is in a pool.
		for (int i = 0; i <= rank; i++)
		{
			int tmp = releaseRankChara[i];
			if(tmp != 0){
				if (tmp < 4) {
					releaseNCharaList.Add(tmp);
				} else {
					releaseSCharaList.Add(tmp);
				}
			}
		}

		// Arguments: no recycling by default, safe mode on, and only errors are logged.
		DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

		// Runs after GetPlayerPrefs and sets each dispatch map pin from the saved flags.
		LoadWardDatas();
    }

	private void Start()
	{
		Debug.Log("GameManager : Start");

		// Elapsed time is applied before the bell check below. A bell that reaches 0 here
		// completes, and because bellTime is then 0 the countdown is not restarted.
		GetTimeStamp();

		audioBGM.mute = !bgmFlag;
		audioSE.mute = !seFlag;
		
		// UI sounds play through NGUITools, so they need their own volume as well as the muted
		// AudioSource.
		if (seFlag) {
			NGUITools.soundVolume = 1f;
		} else {
			NGUITools.soundVolume = 0f;
		}

		ChangeBGM(PlayAudio.game, true);

		// 初期ステータス表示

		UpdateStatus();

		// 初期ねこ生成カウント開始

		if (!tutorialFlag) {
			OnStartAppearCount();

			Destroy(tutorialManager.gameObject);
			tutorialManager = null;
		} else {
			tutorialManager.gameObject.SetActive(true);
		}

        if (bellTime > 0) {
			BellCountInitStart();
        }

		loadingManager.hideLoading(2f);
		
		// Registers and starts the banner and full-screen ad spots with the configured IDs, then
		// shows the banner at bottom centre. The full-screen spot is shown only through
		// ShowAdInter.
		IMobileSdkAdsUnityPlugin.registerInline(partnerid, mediaid, spotid_banner); 
		IMobileSdkAdsUnityPlugin.start(spotid_banner); 
		IMobileSdkAdsUnityPlugin.registerFullScreen(partnerid, mediaid, spotid_inter);
		IMobileSdkAdsUnityPlugin.start(spotid_inter);
		IMobileSdkAdsUnityPlugin.show(spotid_banner, IMobileSdkAdsUnityPlugin.AdType.AdType_Inline, IMobileSdkAdsUnityPlugin.AdAlignPosition.AdAlignPosition_Center, IMobileSdkAdsUnityPlugin.AdValignPosition.AdValignPosition_Bottom);
	}

	public void TutorialStart(){
	}

	public void TutorialEnd(){
		tutorialFlag = false;

		// Storing 0 makes GetPlayerPrefs read tutorialFlag as false on the next launch.
		PlayerPrefs.SetInt("PlayerPrefsTutorial", 0);
		PlayerPrefs.Save();

		// The tutorial's cats leave first, then the usual cycle follows.
		OnStartDisappearCount();
	}

	public void ShowAdDispatch(){
		ShowAdInter(20);
	}

	public void ShowAdDispatchResult(){
		ShowAdInter(15);
	}

	public void ShowAdScout(){
		ShowAdInter(20);
	}

	/// <summary>
	/// percent is the chance out of 100: Random.Range(0,100) gives 0 to 99, so 20 shows the ad for
	/// 20 of the 100 values. Never during the tutorial.
	/// </summary>
	private void ShowAdInter(int percent){
		if(tutorialFlag) {
			return;
		}
		
		if (UnityEngine.Random.Range(0,100) < percent) {
			IMobileSdkAdsUnityPlugin.show(spotid_inter); 
		}
	}

	// 	*****************
	// お
	// 家
	// 時
	// 計
	// 				*****************
	
	private void OnApplicationPause(bool pauseStatus) {
		Debug.Log ("OnApplicationPause : " + pauseStatus);
		
		// Going to the background saves state and a timestamp; coming back applies the seconds
		// that passed.
		if (pauseStatus) {
			SetTimeStamp();
		} else {
			GetTimeStamp();
		}
	}


	private void SetTimeStamp (){
		
		// Nothing is saved during the tutorial, and nothing twice in a row until GetTimeStamp
		// clears the flag.
		if(tutorialFlag) {
			return;
		}
		if (timeStampFlag) {
			return;
		}
		timeStampFlag = true;
		
		SaveWardDatas();
		PlayerPrefs.SetInt ("PlayerPrefsBellTime", bellTime);
		PlayerPrefs.SetString("PrefsTimeStamp", DateTime.Now.ToString());
		PlayerPrefs.Save();

		if(!pushFlag) return;

		// The notification is timed by the longest remaining dispatch. If no ward is dispatched,
		// or all are done, maxTime stays 0 and none is scheduled.
		int maxTime = 0;
		foreach(var data in wardDatas) {
			if(data.dispatchFlag && maxTime < data.dispatchTime) {
				maxTime = data.dispatchTime;
			}
		}
		
		if(maxTime != 0) {
			SA_Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification("ねこのやぼう", "派遣していたねこ達が帰ってきたようです！", maxTime);
		}
	}

	private void GetTimeStamp() {
		// Pending notifications are dropped as soon as the app is back in front.
		SA_Singleton<UM_NotificationController>.Instance.CancelAllLocalNotifications();

		string tmp = PlayerPrefs.GetString("PrefsTimeStamp", string.Empty);
		
		if (!string.IsNullOrEmpty (tmp)) {
			timeStampFlag = false;

			// Clearing the stamp before applying it keeps the same gap from being subtracted
			// twice. Example: saved 10:00:00, now 10:05:30 gives elapse 330.
			PlayerPrefs.SetString("PrefsTimeStamp", string.Empty);
			int elapse = (int)(DateTime.Now - DateTime.Parse(tmp)).TotalSeconds;
			
			Debug.Log("前回アプリ停止時からの経過時間 : " + elapse);
			
			OnCalcTime (elapse);
		}
	}
	
	// タイムスタンプが 得られたとき
	private void OnCalcTime (int elapse){
		Debug.Log ("OnCalcTime : " + elapse);
		
		// Example: 300 seconds left and 330 elapsed gives 0, so the next OnDispatchConfirm settles
		// that ward.
		foreach (var item in wardDatas) {
			if (item.dispatchFlag) {
				item.dispatchTime = Mathf.Max (0, item.dispatchTime - elapse);
			}
		}
			
		if (bellTime > 0) {
			bellTime = Mathf.Max (0, bellTime - elapse);
			// A bell that ran out while away is ready; one with time left goes on counting.
			if (bellTime == 0) {
				BellCountComplete ();
			}
		}
	}
	
	private void OnApplicationQuit() {
		Debug.Log ("OnApplicationQuit");
		// The timeStampFlag guard in SetTimeStamp keeps a pause followed by a quit from saving
		// twice.
		SetTimeStamp();
	}

	// 	*****************
	// 派
	// 遣
	// の
	// 保
	// 存
	// 				*****************
	
	private void LoadWardDatas(){
		// Missing keys read as false, one per ward. clearFlag is restored for every ward, but
		// dispatch details only for wards flagged as dispatched.
		var dispaFlags = PlayerPrefsX.GetBoolArray("PlayerPrefsDispaFlags", false, wardDatas.Count);
		int i = 0;
		foreach (var item in dispaFlags) {
			wardDatas[i].clearFlag = PlayerPrefs.GetInt("PlayerPrefsDispaClear" + i, 0) == 1;
			if (item) {
				Debug.Log("LoadWardDatas : true" + i);
				wardDatas[i].dispatchFlag = true;
				wardDatas[i].dispatchTime = PlayerPrefs.GetInt("PlayerPrefsDispaTime" + i, 0);
				wardDatas[i].dispatchCharm = PlayerPrefs.GetInt("PlayerPrefsDispaCharm" + i, 0);
				wardDatas[i].dispaAcquire = PlayerPrefs.GetInt("PlayerPrefsDispaAcquire" + i, 0);
				wardDatas[i].dispatchBonus = PlayerPrefs.GetInt("PlayerPrefsDispaBonus" + i, 0);
				// Per-kind arrays for the four ordinary kinds, zero-filled when missing.
				wardDatas[i].dispatchCharas = PlayerPrefsX.GetIntArray("PlayerPrefsDispaCharas" + i, 0, 4);
				wardDatas[i].dispatchEscape = PlayerPrefsX.GetIntArray("PlayerPrefsEscapeCharas" + i, 0, 4);

				// escapeFlag is not stored; it is rebuilt as true when any kind has at least one
				// escaped cat.
				foreach (var item1 in wardDatas[i].dispatchEscape) {
					if(item1 > 0) {
						wardDatas[i].escapeFlag = true;
						break;
					}
				}
			}
			disp.OnPinChange(i,item);
			i++;
		}
	}

	/// <summary>
	/// Records a new dispatch for the selected ward. Only waitCount is saved here; the ward itself
	/// is saved by SaveWardDatas when the app pauses or quits.
	/// </summary>
	public void SetWardDatas (bool escape, int time, int charm, int acquire, int bonus, int[] charas, int[] echaras){
		wardDatas [selectWardNum].dispatchFlag = true;
		wardDatas [selectWardNum].escapeFlag = escape;
		wardDatas [selectWardNum].dispatchTime = time;
		wardDatas [selectWardNum].dispatchCharm = charm;
		wardDatas [selectWardNum].dispaAcquire = acquire;
		wardDatas [selectWardNum].dispatchBonus = bonus;
		wardDatas [selectWardNum].dispatchCharas = charas;
		wardDatas [selectWardNum].dispatchEscape = echaras;

		// bonus is the kind of the special cat sent along, or the kind count for none. That cat
		// must be at home (1) and becomes 0; otherwise only an error is logged.
		if (bonus != getMaxCharaCount()) {
			if (waitCount [bonus] != 1) {
				Debug.Log ("SetWardDatas : ERROR :" + bonus);
			} else {
				waitCount [bonus] = 0;
			}
		}

		// Example: charas {2,1,0,0} with waitCount {5,3,…} leaves {3,2,…}.
		for(int i=0; i< charas.Length; i++)
		{
			waitCount[i] -= charas[i];
		}
		PlayerPrefsX.SetIntArray ("PlayerPrefsWaitCharacters", waitCount);
		disp.OnPinChange(selectWardNum,true);
	}

	/// <summary>
	/// Pre-decrement: each call takes one second off the ward and returns the new value, so 5
	/// returns 4.
	/// </summary>
	public int getWardDispatchTime(int num) {
		return --wardDatas [num].dispatchTime;
	}

	public bool getWardClearFlag(int num){
		return wardDatas [num].clearFlag;
	}

	/// <summary>
	/// The stored object itself is returned (WardDispaData must be a class, since OnCalcTime
	/// assigns to the foreach variable's field), so changes to it change the ward.
	/// </summary>
	public WardDispaData getWardDatas(){
		return wardDatas [selectWardNum];
	}

	/// <summary>
	/// Flags are written for every ward, details only for active ones. Old detail keys of idle
	/// wards stay behind but are ignored, because LoadWardDatas reads details only when the flag is
	/// set.
	/// </summary>
	private void SaveWardDatas(){
		bool[] dispaFlags = new bool[wardDatas.Count];
		int i = 0;
		foreach (var item in wardDatas) {
			dispaFlags[i] = wardDatas[i].dispatchFlag;
			if(item.dispatchFlag)
			{
				Debug.Log("SaveWardDatas : true" + i);
				PlayerPrefs.SetInt("PlayerPrefsDispaTime" + i, wardDatas[i].dispatchTime);
				PlayerPrefs.SetInt("PlayerPrefsDispaCharm" + i, wardDatas[i].dispatchCharm);
				PlayerPrefs.SetInt("PlayerPrefsDispaAcquire" + i, wardDatas[i].dispaAcquire);
				PlayerPrefs.SetInt("PlayerPrefsDispaBonus" + i, wardDatas[i].dispatchBonus);
				PlayerPrefsX.SetIntArray("PlayerPrefsDispaCharas" + i, wardDatas[i].dispatchCharas);
				PlayerPrefsX.SetIntArray("PlayerPrefsEscapeCharas" + i, wardDatas[i].dispatchEscape);
			}
			i++;
		}
		PlayerPrefsX.SetBoolArray ("PlayerPrefsDispaFlags", dispaFlags);
	}

	// 	*****************
	// セーブデータ保存処理
	// 				*****************
	private void GetPlayerPrefs ()
	{	
		// Defaults for a new save: rank 1, area 1, 500 free currency, no paid currency, one of
		// each item. Arrays are read at their inspector lengths.
		rank = PlayerPrefs.GetInt("PlayerPrefsRank", 1);
		progressArea = PlayerPrefs.GetInt("PlayerPrefsProgressArea", 1);

		currency_free = PlayerPrefs.GetInt("PlayerPrefsCurrency_free", 500);
		currency_charge = PlayerPrefs.GetInt("PlayerPrefsCurrency_charge", 0);

		consumeItem1 = PlayerPrefs.GetInt("PlayerPrefsConsume1", 1);
		consumeItem2 = PlayerPrefs.GetInt("PlayerPrefsConsume2", 1);

		charaCount = PlayerPrefsX.GetIntArray("PlayerPrefsCharacters", 0, charaCount.Length);

		waitCount = PlayerPrefsX.GetIntArray("PlayerPrefsWaitCharacters", 0, waitCount.Length);

		characterLv = PlayerPrefsX.GetIntArray("PlayerPrefsCharactersLv", 0, characterLv.Length);

		tutorialFlag = PlayerPrefs.GetInt("PlayerPrefsTutorial", 1) == 1;

		// The first tutorial run gives 20 cats of kind 0, which also raises that kind to level 1.
		if (tutorialFlag && characterLv[0] == 0) {
			addCharacter (0, 20);
		}

		// BOOK開放確認用
		if (charaReleaseDebug) {
			for (int i = 0; i < getMaxCharaCount(); i++) {
				waitCount [i] = 1;
				characterLv [i] = 1;
			}

			waitCount [0] = 30;
			waitCount [1] = 30;
			waitCount [2] = 30;
			waitCount [3] = 30;
		}

		// Recomputed from the first four kinds, so it matches charaCount whatever happened above.
		ownedCount = charaCount [0] + charaCount [1] + charaCount [2] + charaCount [3];
		maxOwnedCount = PlayerPrefs.GetInt ("PlayerPrefsMaxOwnedCount", 30);

		bellTime = PlayerPrefs.GetInt("PlayerPrefsBellTime", 0);

		bgmFlag = PlayerPrefs.GetInt("PlayerPrefsBgm", 1) == 1;
		seFlag = PlayerPrefs.GetInt("PlayerPrefsSE", 1) == 1;
		pushFlag = PlayerPrefs.GetInt("PlayerPrefsPush", 1) == 1;

		// Example: wardNow 30 of wardMax 120 gives possession 25.
		for(int i = 0; i < wardMax.Length; i++) {
			wardNow[i] = PlayerPrefs.GetInt("PlayerPrefsWardNow"+ i, 0);

			possession[i] = Mathf.FloorToInt((float)wardNow[i] / wardMax[i] * 100);
		}
	}

	/// <summary>
	/// Each call raises the owned limit by 5 and caps rank at 24. It then adds the kind unlocked at
	/// the new rank to a pool and may advance the area.
	/// </summary>
	public void addRank(){
		rank++;
		maxOwnedCount += 5;
		rank = Mathf.Min (rank, 24);

		PlayerPrefs.SetInt ("PlayerPrefsRank", rank);
		PlayerPrefs.SetInt ("PlayerPrefsMaxOwnedCount", maxOwnedCount);
		UpdateRank ();
		UpdateOwned ();

		int tmp = releaseRankChara[rank];
		
		if(tmp != 0) {
			if (tmp < 4) {
				releaseNCharaList.Add(tmp);
			} else {
				releaseSCharaList.Add(tmp);
			}
		}

		// Example: AreaAchieveCount[1] = 3 and rank going to 4 moves to area 2 and sets
		// areaReleaseFlag, which OnNextArea uses. Reaching area 7 advances without setting the
		// flag.
		if(rank > AreaAchieveCount[progressArea]) {
			progressArea++;
			if (progressArea != 7) {
				areaReleaseFlag = true;
			}

			PlayerPrefs.SetInt("PlayerPrefsProgressArea", progressArea);
			PlayerPrefs.Save();
		}
	}

	public int getNowRank(){
		return rank;
	}

	public int getNowArea(){
		return progressArea;
	}

	public int getReleaseChara(){
		return releaseRankChara [rank];
	}

	/// <summary>
	/// Example: levelUPPoint[2] = 100 at level 3 with normalCoefficient[3] = 4 costs 400.
	/// </summary>
	public int getLevelUPNeedPoint(int num) {
		if (num < 4) {
			return levelUPPoint [num] * normalCoefficient[characterLv[num]];
		} else {
			return levelUPPoint [num] * bonusCoefficient[characterLv[num]];
		}
	}

	// 	*****************
	// 通 貨
	// 				*****************

	public bool confirmCurrencyFree(int cost){
		// The absolute value is compared, so a cost passed as positive or negative is checked the
		// same way.
		if(currency_free < Mathf.Abs(cost)){
			return false;
		}
		return true;
	}

	/// <summary>
	/// Callers pass a negative amount. The check uses its size and the same signed value is added,
	/// so scoutPoint 50 arrives as -50 and lowers the balance by 50 only when at least 50 is held.
	/// </summary>
	private bool useCurrencyFree(int use){
		if(currency_free < Mathf.Abs(use)){
			return false;
		}
		addCurrencyFree (use);
		return true;
	}
	/// <summary>
	/// Does no check of its own, so OnLevelUPChara's negative cost is charged whatever the balance;
	/// callers check first.
	/// </summary>
	private void addCurrencyFree(int add){
		currency_free += add;
		PlayerPrefs.SetInt ("PlayerPrefsCurrency_free", currency_free);
		UpdateCurrency ();
	}

	public int getCurrencyFree(){
		return currency_free;
	}

	public bool confirmCurrencyCharge(int cost){
		if(currency_charge < Mathf.Abs(cost)){
			return false;
		}
		return true;
	}
	private bool useCurrencyCharge(int use){
		if(currency_charge < Mathf.Abs(use)){
			return false;
		}
		addCurrencyCharge (use);
		return true;
	}
	public void addCurrencyCharge(int add){
		currency_charge += add;
		PlayerPrefs.SetInt ("PlayerPrefsCurrency_charge", currency_charge);
		UpdateCurrency ();
	}
	
	public int getCurrencyCharge(){
		return currency_charge;
	}

	// 	*****************
	// 道 具
	// 				*****************
	public bool confirmItem1(){
		return consumeItem1 > 0;
	}

	public bool confirmItem2(){
		return consumeItem2 > 0;
	}

	public void addConsumeItem1(){
		consumeItem1 += 1;
		PlayerPrefs.SetInt ("PlayerPrefsConsume1", consumeItem1);
		PlayerPrefs.Save ();
	}
	public void addConsumeItem2(){
		consumeItem2 += 1;
		PlayerPrefs.SetInt ("PlayerPrefsConsume2", consumeItem2);
		PlayerPrefs.Save ();
	}
	
	public void useConsumeItem1(){
		consumeItem1 -= 1;
		// Integer halving of the selected ward's remaining time: 7 becomes 3. The count is not
		// checked here; confirmItem1 does that.
		wardDatas [selectWardNum].dispatchTime = wardDatas [selectWardNum].dispatchTime / 2;
		PlayerPrefs.SetInt ("PlayerPrefsConsume1", consumeItem1);
		PlayerPrefs.Save ();
	}
	public void useConsumeItem2(){
		consumeItem2 -= 1;
		// Zero makes the dispatch finished, so the next OnDispatchConfirm settles it.
		wardDatas [selectWardNum].dispatchTime = 0;
		PlayerPrefs.SetInt ("PlayerPrefsConsume2", consumeItem2);
		PlayerPrefs.Save ();
	}

	public int getConsumeItem1(){
		return consumeItem1;
	}
	public int getConsumeItem2(){
		return consumeItem2;
	}

	// 	*****************
	// ね こ 関 係
	// 				*****************

	public int getCharaLv (int num)
	{
		return characterLv [num];
	}

	public int [] getCharaLv ()
	{
		return characterLv;
	}

	public int getCharaCount(int num){
		return charaCount [num];
	}

	/// <summary>
	/// Returning cats minus escaped ones go back to waiting, and the escaped ones leave the
	/// collection. Example: rchara {3,0,1,0}, escape {1,0,0,0} adds 2 and 1 to waiting and takes 1
	/// from charaCount[0] and from ownedCount.
	/// </summary>
	private void dReturnCharacter (int [] rchara, int[] escape, int bonus)
	{

		for (int i = 0; i < 4; i++) {
			waitCount [i] += rchara [i] - escape [i];
			if (waitCount [i] < 0) {
				Debug.Log ("RETURN ERROR RETURN ERROR RETURN ERROR");
				waitCount [i] = 0;
			}
		}
		
		// The bonus special cat, if any, is marked at home again.
		if (bonus != getMaxCharaCount()) {
			if (waitCount [bonus] != 0) {
				Debug.Log ("Dispatch Bonus Character ERROR");
			} else {
				waitCount [bonus] = 1;
			}
		}

		PlayerPrefsX.SetIntArray ("PlayerPrefsWaitCharacters", waitCount);
		
		for (int i = 0; i < 4; i++) {
			ownedCount -= escape[i];
			charaCount [i] -= escape[i];
		}
		
		PlayerPrefsX.SetIntArray ("PlayerPrefsCharacters", charaCount);
	}
	
	/// <summary>
	/// Kinds 4 and up do not count toward ownedCount. The first cat of a kind raises its level from
	/// 0 to 1, which OnScoutConfirm treats as already known.
	/// </summary>
	private void addCharacter (int num, int add)
	{
		charaCount [num] += add;
		PlayerPrefsX.SetIntArray ("PlayerPrefsCharacters", charaCount);

		if (num < 4) {
			ownedCount += add;
		}

		waitCount [num] += add;
		PlayerPrefsX.SetIntArray ("PlayerPrefsWaitCharacters", waitCount);

		if (characterLv [num] == 0) {
			addCharacterLv (num);
		}

		UpdateOwned ();
	}

	private void addCharacterLv(int num){
		if (characterLv [num] == 5) {
			return;
		}

		characterLv [num]++;
		PlayerPrefsX.SetIntArray ("PlayerPrefsCharactersLv", characterLv);
	}

	// 	*****************
	// U I 更 新
	// 				*****************
	public void UpdateStatus ()
	{
		// d2 pads the rank (3 shows as 03) and "#,0" adds thousands separators (12345 shows as
		// 12,345).
		rankLabel.text = string.Format ("{0:d2}", rank);
		rankingLabel.text = "999,999";
		ownedLabel.text = string.Format ("{0}/{1}", ownedCount, maxOwnedCount);
		cFreeLabel.text = currency_free.ToString ("#,0");
		cChargeLabel.text = currency_charge.ToString ("#,0");
	}
	
	public void UpdateRank ()
	{
		rankLabel.text = string.Format ("{0:d2}", rank);
	}

	public void UpdateRanking ()
	{
		rankingLabel.text = "0";
	}

	
	public void UpdateOwned ()
	{
		ownedLabel.text = string.Format ("{0}/{1}", ownedCount, maxOwnedCount);
	}

	public void UpdateCurrency ()
	{
		cFreeLabel.text = currency_free.ToString ("#,0");
		cChargeLabel.text = currency_charge.ToString ("#,0");
	}

	// 	*****************
	// ね こ ス カ ウ ト 処 理
	// 				*****************
	
	public void OnScoutResult ()
	{
		// 持ち猫加算

		if (scoutNum < 4 && ownedCount == maxOwnedCount) {
			dManager.OnOverDialog();
			return;
		}

		// The cost is paid before the cat is added. With too little currency nothing changes and
		// this method shows no dialog; the owned-limit check above applies only to ordinary kinds.
		if(useCurrencyFree(-scoutPoint)){

			addCharacter (scoutNum, 1);
			home.OnDisappear(scoutPosi);
			dManager.OnScoutSuccessDialog ();
		}
	}

	// 		*****************
	// ね こ 出 現 関 係
	// 					*****************

	public void OnScoutConfirm (int character, int position)
	{
		Debug.Log ("OnScoutConfirm");
		scoutNum = character;
		scoutPosi = position;
		
		// 獲得ポイント計算
		if (scoutNum < 4) {
			// ねこ達
			switch (scoutNum) {
			case 0:
				scoutPoint = needScountPoints[0]+ charaCount[scoutNum] *1;
				break;
			case 1:
				scoutPoint = needScountPoints[1]+ charaCount[scoutNum] *2;
				break;
			case 2:
				scoutPoint = needScountPoints[2]+ charaCount[scoutNum] *3;
				break;
			case 3:
				scoutPoint = needScountPoints[3]+ charaCount[scoutNum] *4;
				break;
			}
		} else {
			scoutPoint = needScountPoints[scoutNum];
		}

		// A special kind already obtained (level above 0) gets the "already" dialog instead of the
		// scout offer.
		if (scoutNum < 4 || characterLv [scoutNum] == 0) {
			dManager.OnScoutDialog ();
		} else {
			dManager.OnAlreadyDialog ();
		}
	}

	public void AppearConfirm()
	{
		Debug.Log ("Appear Count : Confirm");
		// Cats are shown here only when the appear count finished while home was hidden; the flag
		// is cleared so this happens once.
		if (appearWaitFlag) {
			appearWaitFlag = false;
			OnScoutAppear();
		}
	}

	public void OnBellButton(){

		// Makes the next appear tick happen one second after the restart, and clears the current
		// cats right away; the running disappear count is stopped so it cannot complete again.
		appearTime = 1;
		disappearTime = 0;

		CancelInvoke ("OnDisappearCount");
		OnDisappearCountComplete();
		BellCountStart();
	}
	
	public void OnStartAppearCount()
	{
		Debug.Log ("Appear Count : Start");

		// A nonzero value left from before is kept. Otherwise Random.Range with int bounds draws
		// from appearTimeMin up to appearTimeMax - 1.
		if (appearTime == 0) {
			appearTime = UnityEngine.Random.Range (appearTimeMin, appearTimeMax);
		}

		InvokeRepeating("OnAppearCount", 1, 1);
	}

	private void OnAppearCount()
	{
		// The count is checked before it is lowered, so a value of n completes on tick n + 1.
		if (appearTime == 0) {
			CancelInvoke ("OnAppearCount");
			OnAppearCountComplete ();
		} else {
			appearTime--;
		}
	}
	
	private void OnAppearCountComplete()
	{
		Debug.Log ("Appear Count : Complete");

		if(home.gameObject.activeSelf) {
			OnScoutAppear ();
		} else {
			appearWaitFlag = true;
		}
	}
	
	public void OnScoutAppear()
	{
		int lastSpecial = 0;
		int num; // 出現数
		int chara;

		// The integer roll gives one cat for 0 to 79, two for 80 to 94 and three for 95 to 99.
		float prob = UnityEngine.Random.Range (0, 100);

		if (prob < 80) {
			num = 1;
		} else if (prob < 95) {
			num = 2;
		} else {
			num = 3;
		}

		// The loop runs while num is 0 or more, so home.OnAppear is called num + 1 times.
		for (; num>=0; num--) {
			float kindProb = UnityEngine.Random.Range (0, 100);
			
			// Out of 100 rolls, 97 pick from the ordinary pool and the rest from the special pool.
			if(kindProb < 97) {
				chara = releaseNCharaList[UnityEngine.Random.Range(0,releaseNCharaList.Count)];
			} else {
				chara = releaseSCharaList[UnityEngine.Random.Range(0,releaseSCharaList.Count)];

				// The same special kind picked twice in one batch is replaced by kind 0 the second
				// time.
				if(lastSpecial == chara) {
					chara = 0;
				} else {
					lastSpecial = chara;
				}
			}
			home.OnAppear(chara);
		}

		OnStartDisappearCount ();
	}

	public void OnScoutAppearTutorial() {
		StartCoroutine ("ScoutAppearTutorial");
	}

	IEnumerator ScoutAppearTutorial() {
		int count = 3;

		// Waits frame by frame until home is visible. Then, within one frame, kind 4 goes to slot
		// 3 and kind 0 to slots 2, 1 and 0.
		while(!home.gameObject.activeSelf){
			yield return new WaitForEndOfFrame();
		}

		while (count >= 0) {
			if(count != 3) {
				home.OnAppear(0,count);
			} else {
				home.OnAppear(4,count);
			}
			count -- ;
		}
	}

	public void OnStartDisappearCount(){
		Debug.Log ("Disappear Count : Start");

		// Remaining time is kept, so a restart continues the old count rather than resetting it.
		if (disappearTime == 0) {
			disappearTime = disappearTimeMax;
		}
		
		InvokeRepeating ("OnDisappearCount", 1, 1);
	}

	private void OnDisappearCount(){
		// The count stops while a dialog is open, so cats do not leave in the middle of a dialog.
		if (dManager.dialog) {
			return;
		}

		if (disappearTime == 0) {
			CancelInvoke ("OnDisappearCount");
			OnDisappearCountComplete ();
		} else {
			disappearTime--;
		}
	}

	private void OnDisappearCountComplete(){
		Debug.Log ("Disappear Count : Complete");

		// Completes the loop: the cats leave, then the appear count starts again.
		home.OnDisappear ();
		OnStartAppearCount ();
	}

	// 	*****************
	// 図 鑑 関 係
	// 				*****************
	public void setBookChara(int num){
		selectBookTabNum = num;
		dManager.OnCharacterInfoDialog ();
	}

	// 	*****************
	// ね こ レ ベ ル ア ッ プ 関 係
	// 				*****************
	public void setLevelUPChara(int num){
		selectLevelTabNum = num;
		dManager.OnLevelUPDialog ();
	}
	
	/// <summary>
	/// The cost is taken at the current level before the level rises.
	/// </summary>
	public void OnLevelUPChara(){
		addCurrencyFree (-getLevelUPNeedPoint (selectLevelTabNum));

		addCharacterLv (selectLevelTabNum);

		dManager.OnLevelUPResultDialog();
	}

	// 	*****************
	// ね こ 返 還 関 係
	// 				*****************
	
	public void setGoodByeSameChara(){
		// Same checks as setGoodByeChara, but for the kind already selected: not owned, owned but
		// all away, or one can be let go.
		if (charaCount [selectLevelTabNum] != 0) {
			if(waitCount[selectLevelTabNum] > 0) {
				dManager.OnGoodByeDialog ();
			} else {
				dManager.OnGoodByeAbsentDialog ();
			}
		} else {
			dManager.OnGoodByeNotInDialog ();
		}
	}

	public void setGoodByeChara(int num){
		selectLevelTabNum = num;

		if (charaCount [num] != 0) {
			if(waitCount[num] > 0) {
				dManager.OnGoodByeDialog ();
			} else {
				dManager.OnGoodByeAbsentDialog ();
			}
		} else {
			dManager.OnGoodByeNotInDialog ();
		}
	}

	public void OnGoodByeChara(){
		// Refund is kind × 10 + 10, so kind 0 gives 10 and kind 3 gives 40.
		ownedCount --;
		
		charaCount [selectLevelTabNum]--;
		waitCount [selectLevelTabNum]--;
		
		PlayerPrefsX.SetIntArray ("PlayerPrefsCharacters", charaCount);
		PlayerPrefsX.SetIntArray ("PlayerPrefsWaitCharacters", waitCount);
		addCurrencyFree (selectLevelTabNum * 10 + 10);

		UpdateStatus ();
		dManager.OnGoodByeResultDialog ();
	}

	// 	*****************
	// 派 遣 関 係
	// 				*****************	

	public void OnDispatchConfirm(int num)
	{
		selectWardNum = num;

		// Three states: no dispatch opens the confirm dialog, time left opens the in-progress
		// dialog, and time up settles the result below.
		if (wardDatas[num].dispatchFlag) {
			// 行き先設定済なら


				// 派遣が終了していないなら
			if(wardDatas[num].dispatchTime > 0) {

				dManager.OnDispatchInDialog ();
			} else {
				// 派遣が終了しているなら

				//派遣場所がクリア状態

				if(wardDatas[num].clearFlag) {
					Debug.Log("ALEARDY CLEAR");
					wardDatas[num].firstFlag = false;

					//派遣場所がクリアしてない
				} else {
					Debug.Log("NO CLEAR");

					// Story flags come from the percentage before and after adding the charm. The
					// first talk comes with first progress (for ward 16, going above exactly 14),
					// the second with crossing 50, and the third with reaching 100, which also
					// ranks up and marks the ward cleared.
					int before = getNowWardPercent();
					addNowWardCount(wardDatas[num].dispatchCharm);
					int after = getNowWardPercent();

					if (num == 16) {
						if(before == 14 && 14 < after) {
							storyFlag1 = true;
						}
					} else {
						if(before == 0) {
							storyFlag1 = true;
						}
					}

					if(before < 50 && 50 <= after) {
						storyFlag2 = true;
					}

					if(after >= 100) {
						Debug.Log("FIRST CLEAR !!!");
						storyFlag3 = true;
						addRank();
						wardDatas[num].firstFlag = true;
						wardDatas[num].clearFlag = true;
						PlayerPrefs.SetInt("PlayerPrefsDispaClear" + num, 1);
					}
				}

				// Rewards, returning cats and the story come before the flag is cleared, so the
				// ward's data is still in place while they run.
				addCurrencyFree(wardDatas[num].dispaAcquire);

				dReturnCharacter (wardDatas [num].dispatchCharas, wardDatas [num].dispatchEscape,wardDatas [num].dispatchBonus);

				// Only one talk is shown per call. If one dispatch sets several flags, the rest
				// stay set for a later OnConfirmStory.
				OnConfirmStory();

				disp.OnPinChange(num,false);
				wardDatas [num].dispatchFlag = false;
			}
		} else {
			// 行き先設定されてないなら
			// 派遣確認ダイアログ表示
			
			dManager.OnDispatchConfirmDialog ();
		}
	}

	public void OnConfirmStory(){
		if (storyFlag1) {
			storyFlag1 = false;
			story.ShowTalk(selectWardNum, 0);
		} else if(storyFlag2) {
			storyFlag2 = false;

			story.ShowTalk(selectWardNum, 1);
		} else if(storyFlag3) {
			storyFlag3 = false;

			story.ShowTalk(selectWardNum, 2);
		} else {
			dManager.OnResultDialog();
		}
	}

	public void OnDispatchComplete(){
		dManager.OnReturnCutIn ();
	}

	public void OnNextArea(){

		// Consumes the flag set by addRank, so the area unlock animation plays once.
		if(areaReleaseFlag){
			Debug.Log ("Relase New Area");
			areaReleaseFlag = false;
			disp.ReleaseAreaAnimationStart();
		}
	}

	public void addNowWardCount(int add){
		// Capped at the ward maximum: 90 + 25 with a maximum of 100 stays 100, or 100 percent.
		wardNow [selectWardNum] = Mathf.Min (wardNow [selectWardNum] + add, wardMax [selectWardNum]);
		possession [selectWardNum] = Mathf.FloorToInt ((float)wardNow [selectWardNum] / wardMax [selectWardNum] * 100);
		PlayerPrefs.SetInt ("PlayerPrefsWardNow" + selectWardNum, wardNow [selectWardNum]);
	}

	// 	*****************
	// ス テ ー タ ス 取 得
	// 				*****************
	public int[] getWaitCharaCount(){
		return waitCount;
	}

	/// <summary>
	/// Also used as the "no bonus cat" value in SetWardDatas and dReturnCharacter.
	/// </summary>
	public int getMaxCharaCount(){
		return charaCount.Length;
	}

	public int getNowWardCount(){
		return wardNow [selectWardNum];
	}
	
	public int getNowWardMaxCount(){
		return wardMax [selectWardNum];
	}

	public int getNowWardPercent(){
		return possession [selectWardNum];
	}
	public int getSelectWardPercent(int num){
		return possession [num];
	}

	public void BellCountInitStart() {
		bellBox.enabled = false;
        bellBtn.OnEnabled();
		// Minutes are taken within the hour and seconds within the minute: 125 shows as 02 and 05.
		bellTimeLabel.text = string.Format(timeFormat, (bellTime%3600)/60, (bellTime%60));
        
        BellCountStart();
	}

    public void BellCountStart() {
		// すでに減少中だったら
		if (IsInvoking("BellCount")) {
			return;
		}

		// カウント開始
		if(bellTime <= 0) {
			bellBox.enabled = false;
        	bellBtn.OnEnabled();
			bellTime = 600;
			bellTimeLabel.text = string.Format(timeFormat, (bellTime%3600)/60, (bellTime%60));
		}

		bellAnime.enabled = false;
		bellTimeBalloon.SetActive(true);
		InvokeRepeating("BellCount", 1, 1);
    }

	private void BellCount() {
       	bellTime--;
        bellTimeLabel.text = string.Format(timeFormat, (bellTime%3600)/60, (bellTime%60));

        if(bellTime <= 0) {
            BellCountComplete();
        }
    }

    private void BellCountComplete() {
        // The bell becomes tappable again and the timer stops; OnBellButton starts the next wait.
        bellAnime.enabled = true;
        bellBox.enabled = true;
        bellBtn.OnEnabled();
		bellTimeBalloon.SetActive(false);
		CancelInvoke("BellCount");
    }

	public void HideDialog(){
		dManager.OnCloseDialog ();
	}

	public void BuySelect(int num){
		
		// 0 and 1 select a shop item and open its dialog, 2 to 6 go to the purchase manager, and
		// other values do nothing.
		switch (num) {
			case 0:
			case 1:
				selectItemNum = num;
				dManager.OnBuyItemDialog ();
				break;

			case 2:
				pManager.BuyItem1 ();
				break;
			case 3:
				pManager.BuyItem2 ();
				break;
			case 4:
				pManager.BuyItem3 ();
				break;
			case 5:
				pManager.BuyItem4 ();
				break;
			case 6:
				pManager.BuyItem5 ();
				break;
		}
	}

	public void BuyItem(){
		if (selectItemNum == 0) {
			// A negative amount means a spend: item 1 costs 1 paid currency, item 2 costs 2. The
			// item is given only when the spend succeeds.
			if (useCurrencyCharge(-1)) {
				addConsumeItem1();
			}
		} else {
			if (useCurrencyCharge(-2)) {
				addConsumeItem2();
			}
		}

		// The shop detail is refreshed whether or not the purchase went through.
		shopManager.ChangeDetail ();
	}

	public int selectItemCount(){
		if (selectItemNum == 0) {
			return getConsumeItem1();
		} else {
			return getConsumeItem2();
		}
	}

	public void ChangeBGM(PlayAudio audio, bool play) {
		if(playAudio == audio) return;

		// stop pauses the current clip. Any other value swaps the clip and plays it, or leaves it
		// paused when play is false.
		if(audio == PlayAudio.stop) {
			audioBGM.Pause();
		} else {
			audioBGM.clip = aClipBGM[(int)audio];
			if(play){
				audioBGM.Play();
			} else {
				audioBGM.Pause();
			}
		}
		playAudio = audio;
	}
	
	public void BGM_ONOFF(){
		bgmFlag = !bgmFlag;
		// Muting rather than stopping keeps the track running, so turning it back on resumes at
		// once.
		audioBGM.mute = !bgmFlag;
		
		if (bgmFlag) {
			PlayerPrefs.SetInt("PlayerPrefsBgm", 1);
		} else {
			PlayerPrefs.SetInt("PlayerPrefsBgm", 0);
		}
	}

	public void SE_ONOFF(){
		seFlag = !seFlag;
		audioSE.mute = !seFlag;

		if (seFlag) {
			// UI sounds go through NGUITools, so its volume follows the same setting as the muted
			// source.
			NGUITools.soundVolume = 1f;
			PlayerPrefs.SetInt("PlayerPrefsSE", 1);
		} else {
			NGUITools.soundVolume = 0f;
			PlayerPrefs.SetInt("PlayerPrefsSE", 0);
		}
	}
	public void PUSH_ONOFF(){
		pushFlag = !pushFlag;

		if (pushFlag) {
			PlayerPrefs.SetInt("PlayerPrefsPush", 1);
		} else {
			PlayerPrefs.SetInt("PlayerPrefsPush", 0);
		}
	}
	
	public void CancelSE(){
		audioSE.PlayOneShot (cancelSE);
	}
	public void BadSE(){
		audioSE.PlayOneShot (badSE);
	}
	public void BtnSE(){
		audioSE.PlayOneShot (btnSE);
	}
	public void OKSE(){
		audioSE.PlayOneShot (okSE);
	}
	public void CompSE(){
		audioSE.PlayOneShot (compSE);
	}

	public void DialogSE(){
		audioSE.PlayOneShot (dialogSE);
	}

	public void ResultSE(){
		audioSE.PlayOneShot (resultSE);
	}

	public void UnlockSE(){
		audioSE.PlayOneShot (unlockSE);
	}

	public void DogSE(){
		audioSE.PlayOneShot (dogSE);
	}

	public void OnTweet() {
		// Uses the name of the cat just scouted, so charaName needs an entry for every kind.
		tweetText = string.Format("{0}が仲間になりました！\nねこのやぼう\n[iPhone] 準備中です！\n[Android] https://app.example/neko", charaName[scoutNum]);
		StartCoroutine("PostMessage", scoutNum);
	}

	// 派遣結果シェア用
	public void OnTweetResult() {
		StartCoroutine("PostMessageResult");
	}

	// 図鑑シェア用文字列
	public void OnTweetBook() {
		tweetText = string.Format("{0}が仲間になりました！\nねこのやぼう\n[iPhone] 準備中です！\n[Android] https://app.example/neko", charaName[selectBookTabNum]);
		StartCoroutine("PostMessage", selectBookTabNum);
	}
	// メッセージまで一括送信
	private IEnumerator PostMessage(int num)
	{
		// The image is copied once from streaming assets into persistent storage through WWW and
		// then posted from that path; later posts reuse the copy.
		string filePath = Application.persistentDataPath + string.Format("/share_{0}.gif", num);
		
		if(!File.Exists(filePath)) {
			WWW www = new WWW (Application.streamingAssetsPath + string.Format("/share/share_{0}.gif", num));
			yield return www;
			File.WriteAllBytes(filePath, www.bytes);
		}

		SocialConnector.PostMessage(SocialConnector.ServiceType.Twitter, tweetText, "", filePath);
	}
	
	private IEnumerator PostMessageResult()
	{
		// Same caching as PostMessage, per ward, and the text includes the ward's dispatch charm.
		string filePath = Application.persistentDataPath + string.Format("/result_{0}.png", selectWardNum);
		
		if(!File.Exists(filePath)) {
			WWW www = new WWW (Application.streamingAssetsPath + string.Format("/result/result_{0}.png", selectWardNum));
			yield return www;
			
			File.WriteAllBytes(filePath, www.bytes);
		}

		SocialConnector.PostMessage(SocialConnector.ServiceType.Twitter, string.Format("ねこのやぼう\n{0}人ねこ好きが増えました！\n[iPhone] 準備中です！\n[Android] https://app.example/neko", wardDatas[selectWardNum].dispatchCharm), "", filePath);
	}

	public void OnTweetPlus() {
		if (tweetPlus != 0) {
			tweetPlus -- ;
			// Integer tenth: 55 becomes 50. The scout dialog reopens with the lower cost.
			scoutPoint -= scoutPoint / 10;
		}
		
		OnTweet();
		dManager.OnScoutDialog ();
	}

	public void OpenURL() {
		Application.OpenURL("https://app.example/neko");
	}

	public void OnInitReStart(){
		// Erases all saved data and reloads the first scene, so Awake starts from defaults.
		PlayerPrefs.DeleteAll ();
		Application.LoadLevel (0);
	}
}
