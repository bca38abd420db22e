/*
 * Manages the home screen's cat slots. waitList holds the free slot indices and comeList the
 * occupied ones. Appearing moves a slot from the first list to the second, records the cat's
 * number in scoutList and fades its sprite in. Disappearing moves slots back and fades them out or
 * hides them. A slot's collider turns on only after its fade-in ends, and tapping a slot passes
 * its cat number and slot index to GameManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Home : MonoBehaviour {

  [SerializeField]
  private GameObject[] scouts;
  [SerializeField]
  private GameObject badge;

  [SerializeField]
  private List<int> waitList;
  [SerializeField]
  private List<int> comeList;

  [SerializeField]
  private int[] scoutList;

  [SerializeField]
  private UISprite[] scoutSP;
  [SerializeField]
  private UISpriteAnimation[] scoutSPAnime;
  [SerializeField]
  private Animation[] fadeAnime;
  [SerializeField]
  private BoxCollider[] box;

  void OnEnable() {
    Debug.Log("OnEnable : Home");
    GameManager.Instance.AppearConfirm();
  }

  // エリア進出で出会い
  public void OnAppear(int appearNum, int posi) {
    // Here posi indexes waitList, not the slot itself; the slot number is the value stored at that
    // position.
    int k = waitList[posi];
    comeList.Add(k);
    waitList.RemoveAt(posi);
    scoutList[k] = appearNum;


    scoutSP[k].alpha = 0.0f;
    // A cat number of 5 gives the sprite name neko_05.
    scoutSP[k].spriteName = string.Format("neko_{0:d2}", appearNum);
    scoutSPAnime[k].namePrefix = string.Format("neko_{0:d2}", appearNum);

    StartCoroutine("FadeInEnd", k);
  }

  // 今いないキャラのランダム出現
  public void OnAppear(int appearNum) {
    // Random.Range with ints excludes the upper bound, so any free slot can be chosen; waitList
    // must not be empty.
    int wNum = UnityEngine.Random.Range(0, waitList.Count);
    int k = waitList[wNum];
    comeList.Add(k);
    waitList.RemoveAt(wNum);
    scoutList[k] = appearNum;


    scoutSP[k].alpha = 0.0f;
    scoutSP[k].spriteName = string.Format("neko_{0:d2}", appearNum);
    scoutSPAnime[k].namePrefix = string.Format("neko_{0:d2}", appearNum);

    StartCoroutine("FadeInEnd", k);
  }

  public void OnDisappear() {
    foreach (var k in comeList) {
      waitList.Add(k);
      // A hidden home can start no coroutine, so its cats go at once.
      if (gameObject.activeInHierarchy) {
        StartCoroutine("FadeOutEnd", k);
      } else {
        box[k].enabled = false;
        scouts[k].SetActive(false);
      }
    }
    comeList.Clear();
  }

  /// <summary>
  /// Unlike OnAppear, posi here is the slot index itself, and the slot is hidden at once with its
  /// cat cleared to 0.
  /// </summary>
  public void OnDisappear(int posi) {
    waitList.Add(posi);
    comeList.Remove(posi);
    box[posi].enabled = false;
    scouts[posi].SetActive(false);
    scoutList[posi] = 0;
  }

  IEnumerator FadeInEnd(int num) {
    if(fadeAnime[num].IsPlaying("CharaFadeOut")) {
      fadeAnime[num].Stop();
    }

    scouts[num].SetActive(true);
    fadeAnime[num].Play("CharaFadeIn");

    yield return new WaitForEndOfFrame();

    while(fadeAnime[num].IsPlaying("CharaFadeIn")) {
      yield return new WaitForEndOfFrame();
    }
    
    // The collider turns on only after the fade-in, so a cat can't be tapped while it is still
    // fading.
    box[num].enabled = true;
  }

  IEnumerator FadeOutEnd(int num) {
    box[num].enabled = false;
    fadeAnime[num].Play("CharaFadeOut");

    yield return new WaitForEndOfFrame();

    while (fadeAnime[num].IsPlaying("CharaFadeOut")) {
      yield return new WaitForEndOfFrame();
    }
    // A cat that arrived in this slot during the fade-out stays.
    if (!comeList.Contains(num)) {
      scouts[num].SetActive(false);
    }

  }

  // ネコをタップ
  public void OnScout1() {
    GameManager.Instance.OnScoutConfirm(scoutList[0], 0);
  }

  public void OnScout2() {
    GameManager.Instance.OnScoutConfirm(scoutList[1], 1);
  }

  public void OnScout3() {
    GameManager.Instance.OnScoutConfirm(scoutList[2], 2);
  }

  public void OnScout4() {
    GameManager.Instance.OnScoutConfirm(scoutList[3], 3);
  }

}
