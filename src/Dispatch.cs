/*
 * Drives the area map's pins. Once the loading animation ends, it reveals the pins of areas one
 * through the current area in turn. It replays the reveal for a newly opened area, opens or
 * confirms single pins, and zooms the map within set scale limits.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class Dispatch : MonoBehaviour {

  [SerializeField]
  private Pin[] pins;
  [SerializeField]
  private UIScrollView mapView;

  // マップ大きさ読み込み用
  [SerializeField]
  private Transform map;


  void Start() {
    StartCoroutine("AreaReleaseProgress");
  }

  // 回答の有無からパネルを開く or 閉じる
  public void OnPinChange(int num, bool dispFlag) {
    if(dispFlag) {
      pins[num].TimerStart();
    } else {
      pins[num].OnConfirmPin();
    }
  }

  // エリア開放(ダイアログのOKボタン)
  public void ReleaseArea(int num) {
    foreach(Pin p in pins) {
      if(p.areaNumber == num) {
        p.gameObject.SetActive(true);
      }
    }
  }

  public void ReleaseAreaAnimationStart() {
    StartCoroutine("ReleaseAreaAnimation", GameManager.Instance.getNowArea());
  }

  IEnumerator ReleaseAreaAnimation(int num) {
    while(GameManager.Instance.loadingManager.animeFlag) {
      yield return new WaitForEndOfFrame();
    }

    int pinCount = 0;
    foreach(Pin p in pins) {
      if(p.areaNumber == num) {
        float timing = 0.05f;
        // The delays add up because each pin waits after the one before, so pins appear at 0,
        // 0.05, 0.15 and 0.30 seconds.
        yield return new WaitForSeconds(timing * pinCount++);
        p.OnAnimationActive();
      }
    }
  }

  // エリア開放(始めにエリアをすべて開放していく)
  IEnumerator AreaReleaseProgress() {

    while(GameManager.Instance.loadingManager.animeFlag) {
      yield return new WaitForEndOfFrame();
    }

    int areaCount = 1;
    // Areas run from 1 up to and including the current area, and each area finishes its pins
    // before the next begins.
    while(areaCount <= GameManager.Instance.getNowArea()) {
      int pinCount = 0;
      foreach(Pin p in pins) {
        if(p.areaNumber == areaCount) {
          float timing = 0.025f;
          yield return new WaitForSeconds(timing * pinCount++);
          p.OnAnimationActive();
        }
      }
      yield return new WaitForEndOfFrame();
      areaCount++;
    }
  }

  public void ScaleUP() {
    // Only the x scale is checked, so zoom-in stops at 0.9 here and zoom-out stops at 0.6 in
    // ScaleDown.
    if (map.localScale.x >= 0.9) {
      return;
    }
    map.ScaleUP(0.1f);
    mapView.ResetPosition();
  }

  public void ScaleDown() {
    if (map.localScale.x <= 0.6f) {
      return;
    }
    map.ScaleDown(0.1f);
    mapView.ResetPosition();
  }

}
