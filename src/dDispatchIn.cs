/*
 * Drives the panel shown while a dispatch is in progress. On enable it fills the bonus character,
 * timer, charm and per-character counts from the selected ward's dispatch data, then starts a
 * once-per-second refresh that hides the dialog when the time reaches zero. It also tracks which
 * of two consumable items is selected, so UseItem spends the matching one.
 */
using UnityEngine;

public class dDispatchIn : MonoBehaviour
{
	[SerializeField]
	UISprite wardSP;

	/// <summary>
	/// Set from getMaxCharaCount in Awake; a dispatchBonus equal to this value means no bonus
	/// character is set.
	/// </summary>
	int maxCount;

	/// <summary>
	/// Either 0 or 1. UseItemSelect1 and UseItemSelect2 set it, and UseItem reads it to choose the
	/// item.
	/// </summary>
	int useItemNum;

	[SerializeField]
	Transform select1;
	
	[SerializeField]
	Transform select2;

	[SerializeField]
	Transform selectFrame;

	[SerializeField]
	BoxCollider useBox;

	[SerializeField]
	UIButton useBtn;

	[SerializeField]
	UILabel[] dispaCountLabel;

	[SerializeField]
	UISprite[] levelLabel;

	[SerializeField]
	GameObject[] selectLock;

	[SerializeField]
	UISprite bonusSP;

	[SerializeField]
	UISprite bonusNameSP;

	[SerializeField]
	UILabel bonusName;
	
	[SerializeField]
	UILabel bonusInfo;

	[SerializeField]
	UILabel bonusLabel;

	[SerializeField]
	UILabel timeLabel;

	[SerializeField]
	UILabel charmLabel;
	
	string infoText = "Lv.{0}\nみりょく：{1}\n時間：{2}分";
	string timeText = "{0:d2}：{1:d2}：{2:d2}";

	void Awake(){
	
		maxCount = GameManager.Instance.getMaxCharaCount();
	}

	void OnEnable(){
	
		wardSP.spriteName = "area_" + GameManager.Instance.selectWardNum;

		WardDispaData nowData = GameManager.Instance.getWardDatas();
		
		// 派遣ボーナスが設定されているかどうか
		if(nowData.dispatchBonus != maxCount){
			
			// ボーナスが設定されている場合
			bonusNameSP.gameObject.SetActive(true);
			
			// アイコン設定
			bonusSP.spriteName = string.Format("icon_{0:d2}",nowData.dispatchBonus);

			// 名前設定
			bonusNameSP.spriteName = "chara_name" + nowData.dispatchBonus;
			bonusName.text = string.Empty;
			
			// 詳細情報 時間 
			int time = CharacterData.time[nowData.dispatchBonus,GameManager.Instance.getCharaLv(nowData.dispatchBonus)];
			
			// 詳細情報 みりょく
			int charm = CharacterData.charm[nowData.dispatchBonus,GameManager.Instance.getCharaLv(nowData.dispatchBonus)];

			// time / 60 truncates to whole minutes, so 150 shows as 2.
			bonusInfo.text = string.Format(infoText,GameManager.Instance.getCharaLv(nowData.dispatchBonus),charm,time / 60);
			
			// 詳細情報 スキル
			int skill = CharacterData.skill[nowData.dispatchBonus,GameManager.Instance.getCharaLv(nowData.dispatchBonus)];

			// みけが運命の赤いいとの場合は値を埋め込む
			if(nowData.dispatchBonus != 6){
				bonusLabel.text = CharacterData.skillText[nowData.dispatchBonus];
			}else{
				bonusLabel.text = string.Format(CharacterData.skillText[nowData.dispatchBonus],skill);
			}
			
			
		}else{
			NotSetBonus();
		}
		
		// タイマー
		timeLabel.text = string.Format(timeText,nowData.dispatchTime/3600,(nowData.dispatchTime%3600)/60,nowData.dispatchTime%60);


		charmLabel.text = nowData.dispatchCharm.ToString();

		// Only characters with a non-zero level get their count and level sprite, and only their
		// locks are hidden. dispaCountLabel, levelLabel and dispatchCharas must be at least as
		// long as selectLock.
		for(int i=0;i<selectLock.Length;i++){
		
			int lv = GameManager.Instance.getCharaLv(i);
			
			if(lv != 0){
				
				dispaCountLabel[i].text = nowData.dispatchCharas[i].ToString();
				levelLabel[i].spriteName = "level_" + lv;
			
				selectLock[i].SetActive(false);
			}
		}

		// 消費アイテム
		UseItemSelect1();
		CountUpdateStart();
	}

	void CountUpdateStart(){
	
		// The first call comes one second after enabling, then one every second until
		// CancelInvoke.
		InvokeRepeating("CountUpdate",1f,1f);
	}

	void CountUpdate(){

		// 派遣中にダイアログを戻るボタンで戻った場合の処理
		if(!gameObject.activeSelf){
		
			CancelInvoke("CountUpdate");
		}

		// Each tick re-reads dispatchTime from GameManager instead of counting down locally.
		int nowTime = GameManager.Instance.getWardDatas().dispatchTime;
		timeLabel.text = string.Format(timeText,nowTime/3600,(nowTime%3600)/60,nowTime%60);

		if(nowTime <= 0){
		
			CountComplete();
		}

	}

	// カウント完了
	void CountComplete(){
	
		CancelInvoke("CountUpdate");

		if(gameObject.activeSelf){
		
			GameManager.Instance.HideDialog();
		}
	}

	// チュートリアル時のカウント完了時の処理
	public void TutorialCountComplete(){
	
		CancelInvoke("CountUpdate");

		if(gameObject.activeSelf){
		
			GameManager.Instance.HideDialog();
		}	
	}

	// アイテム選択
	public void UseItemSelect1(){
	
		useItemNum = 0;
		selectFrame.positionXY(select1.position);

		// The use collider is enabled only while confirmItem1 returns true. OnEnabled is called
		// after the change so the button reflects the new collider state.
		useBox.enabled = GameManager.Instance.confirmItem1();
		useBtn.OnEnabled();

	}

	public void UseItemSelect2(){
	
		useItemNum = 1;
		selectFrame.positionXY(select2.position);

		useBox.enabled = GameManager.Instance.confirmItem2();
		useBtn.OnEnabled();
	}

	public void UseItem(){
	
		if(useItemNum == 0){
		
			GameManager.Instance.useConsumeItem1();

			// After spending, the collider is reset from a fresh confirmItem1 result, and the
			// button follows it.
			useBox.enabled = GameManager.Instance.confirmItem1();
			useBtn.OnEnabled();
		}else{
		
			GameManager.Instance.useConsumeItem2();

			useBox.enabled = GameManager.Instance.confirmItem2();
			useBtn.OnEnabled();
		}
	}

	void NotSetBonus(){
	
		bonusNameSP.gameObject.SetActive(false);
		bonusSP.spriteName = "icon";

		bonusName.text = "NoName";
		bonusInfo.text = "\n選択されていません！";
		bonusLabel.text = "NoData";
	}


}
