/*
 * Plays a scripted conversation. setTalkStory picks the lines for a ward and story number and
 * starts OnStartTalk. That shows the first line under an opening animation and then enables the
 * tap collider. Each further OnNextTalk call shows the next line until the lines run out. Then
 * OnEndTalk closes the panel and, unless the talk was started from the book, calls
 * GameManager.OnConfirmStory.
 */
using UnityEngine;
using System.Collections;

public class talkStory : MonoBehaviour {

  [SerializeField]
  private bool bookFlag;
  [SerializeField]
  private int talkNum;
  [SerializeField]
  private UILabel talkLabel;
  // ネコ表示
  [SerializeField]
  private UISprite charaL;
  [SerializeField]
  private UISprite charaC;
  [SerializeField]
  private UISprite charaR;
  // ネームフレーム
  [SerializeField]
  private UISprite name;
  [SerializeField]
  private UISpriteAnimation charaAnimeL;
  [SerializeField]
  private UISpriteAnimation charaAnimeC;
  [SerializeField]
  private UISpriteAnimation charaAnimeR;

  [SerializeField]
  private GameObject nameFrame;
  [SerializeField]
  private BoxCollider talkBtn;

  [SerializeField]
  private Animation myAnime;
  [SerializeField]
  private Animation AnimeL;
  [SerializeField]
  private Animation AnimeC;
  [SerializeField]
  private Animation AnimeR;

  // エリアごとのストーリーデータ
  [SerializeField]
  private storyData[] stData;
  private talkData[] tempTalkData;

  // スタート
  public void setTalkStory(int ward, int num, bool book) {
    bookFlag = book;
    tempTalkData = stData[ward].data[num].data;
    StartCoroutine("OnStartTalk");
  }

  IEnumerator OnStartTalk() {
    // talkNum resets so that a replay starts at the first line; OnNextTalk then advances it to 1.
    talkNum = 0;
    OnNextTalk();

    myAnime.Play("storyStartAnime");

    yield return new WaitForEndOfFrame();
    while (myAnime.IsPlaying("storyStartAnime")) {
      yield return new WaitForEndOfFrame();
    }

    talkBtn.enabled = true;
  }

  // 会話
  public void OnNextTalk() {
    if (tempTalkData.Length != talkNum) {
      talkData sData = tempTalkData[talkNum];
      // A chara value of 0 leaves the slot empty with the "clear" sprite; any other value is one
      // above the sprite number, so 3 shows neko_02.
      if (sData.charaL != 0) {
        charaL.spriteName = string.Format("neko_{0:d2}", sData.charaL - 1);
        charaAnimeL.namePrefix = string.Format("neko_{0:d2}", sData.charaL - 1);
      } else {
        charaL.spriteName = "clear";
        charaAnimeL.namePrefix = "clear";
      }

      if (sData.charaC != 0) {
        charaC.spriteName = string.Format("neko_{0:d2}", sData.charaC - 1);
        charaAnimeC.namePrefix = string.Format("neko_{0:d2}", sData.charaC - 1);
      } else {
        charaC.spriteName = "clear";
        charaAnimeC.namePrefix = "clear";
      }

      if (sData.charaR != 0) {
        charaR.spriteName = string.Format("neko_{0:d2}", sData.charaR - 1);
        charaAnimeR.namePrefix = string.Format("neko_{0:d2}", sData.charaR - 1);
      } else {
        charaR.spriteName = "clear";
        charaAnimeR.namePrefix = "clear";
      }

      // talkPosi 3 means narration with no name frame. Values 0, 1 and 2 make the left, center or
      // right cat jump and show its name; for example, charaR 4 gives chara_name3.
      if(sData.talkPosi == 3) {
        nameFrame.SetActive(false);
      } else {
        nameFrame.SetActive(true);
        // Any other value shows the frame but leaves its name sprite unchanged.
        switch (sData.talkPosi) {
          case 0:
            AnimeL.Play("CharaJump");
            name.spriteName = "chara_name" + (sData.charaL - 1);
            break;
          case 1:
            AnimeC.Play("CharaJump");
            name.spriteName = "chara_name" + (sData.charaC - 1);
            break;
          case 2:
            AnimeR.Play("CharaJump");
            name.spriteName = "chara_name" + (sData.charaR - 1);
            break;
        }
      }

      talkLabel.text = sData.talk;
      talkNum++;
    } else {
      // This runs once talkNum equals the line count, on the call after the last line is shown.
      StartCoroutine("OnEndTalk");
    }
  }

  // 終了
  IEnumerator OnEndTalk() {
    // The collider goes off before the closing animation, so the panel takes no taps while it
    // closes.
    talkBtn.enabled = false;

    myAnime.Play("storyEndAnime");
    yield return new WaitForEndOfFrame();
    while (myAnime.IsPlaying("storyEndAnime")) {
      yield return new WaitForEndOfFrame();
    }

    gameObject.SetActive(false);

    if (!bookFlag) {
      GameManager.Instance.OnConfirmStory();
    }
  }
}
