/*
 * Shows the opening or the talk panel; book talks differ only in the flag passed on.
 */
using UnityEngine;

public class Story : MonoBehaviour {

  [SerializeField]
  private GameObject openning;
  [SerializeField]
  private talkStory talk;

  // オープニング開始
  public void ShowOpening() {
    openning.SetActive(true);
  }

  // エリア遷移トーク開始
  public void ShowTalk(int ward, int num) {
    // The panel is activated first because setTalkStory starts a coroutine on it.
    talk.gameObject.SetActive(true);
    talk.setTalkStory(ward, num, false);
  }
  // 本ショートカット
  public void ShowBookTalk(int ward, int num) {
    talk.gameObject.SetActive(true);
    talk.setTalkStory(ward, num, true);
  }

}
