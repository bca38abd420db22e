/*
 * Drives one ward's map pin. A tap, unless the show animation is playing, asks GameManager to
 * confirm a dispatch there. TimerStart begins a once-per-second CountDown that reads the remaining
 * time from GameManager and shows it as hours, minutes and seconds. At zero or below, the
 * countdown stops itself, turns the pin red and reports completion. OnConfirmPin colors the pin by
 * the ward's clear state.
 */
using UnityEngine;
using System.Collections;

using dObject;

public class Pin : MonoBehaviour {

	[SerializeField]
	public int areaNumber;
	[SerializeField]
	public int wardNumber;
	[SerializeField]
	public int time;
	[SerializeField]
	private GameObject myObj;
	[SerializeField]
	private GameObject button;
	[SerializeField]
	private GameObject timer;
	[SerializeField]
	private UISprite pinSP;
	[SerializeField]
	private UIButton pinBtn;
	[SerializeField]
	private UILabel myTimeLabel;
	[SerializeField]
	private bool animeFlag;
	[SerializeField]
	private Animation myAnime;
	private string timeText = "{0:d2}：{1:d2}：{2:d2}";
	
	public void OnTapPin(){
		if(animeFlag)return;
		GameManager.Instance.OnDispatchConfirm(wardNumber);
	}
	public void TimerStart(){
		// Guards against a second repeating invoke on the same pin.
		if(IsInvoking("CountDown"))return;
		timer.SetActive(true);
		InvokeRepeating("CountDown", 1, 1);
	}
	void CountDown(){
		if(GameManager.Instance.tutorialFlag){
			time = GameManager.Instance.getWardDispatchTime(wardNumber);
			// During the tutorial, a reading of exactly 5 writes 10 into
			// getWardDatas().dispatchTime.
			if(time == 5){
				GameManager.Instance.getWardDatas().dispatchTime = 10;
			}
		}
		else {
			time = GameManager.Instance.getWardDispatchTime(wardNumber);
		}

		if(myObj.activeSelf){
			// The label updates only while myObj is active, though the countdown keeps running;
			// 3725 seconds shows as 01：02：05.
			myTimeLabel.text = string.Format(timeText,time/3600,(time%3600)/60,time%60);
		}
		if(time <= 0){
			OnDispatchComp();
		}
	}
	public void OnDispatchComp(){
		timer.SetActive(false);
		CancelInvoke ("CountDown");
		pinBtn.normalSprite = "mark_red";
		GameManager.Instance.OnDispatchComplete();
	}
	
	public void OnConfirmPin(){
		if(GameManager.Instance.getWardClearFlag(wardNumber)){
			pinBtn.normalSprite = "mark_yellow";
		}
		else {
			pinBtn.normalSprite = "mark_blue";
		}
	}

	public void OnAnimationActive(){
		animeFlag = true;
		gameObject.SetActive(true);
		StartCoroutine("AnimationEND","showAnime");
	}

	IEnumerator AnimationEND(string animeName){
		myAnime.Play(animeName);
		// One frame passes before isPlaying is polled.
		yield return new WaitForEndOfFrame();
		while(myAnime.isPlaying){
			yield return new WaitForEndOfFrame();
		}
		animeFlag = false;
	}
}
