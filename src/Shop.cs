/*
 * Drives a two-tab shop carousel in which each tab's grid has a centered child that is the
 * selected item. count holds that child's index. Tab switches set it to 0, the arrow buttons move
 * it by one, and the end of a drag parses it from the centered child's name. Every path ends in
 * ChangeDetail, which fills the labels for count, hides the arrow at either end and clears
 * scrollFlag. That flag blocks tab and arrow input from the start of a drag until then.
 */
using UnityEngine;
using System.Collections;

public class Shop : MonoBehaviour {

  [SerializeField]
  private bool tab1Flag;
  [SerializeField]
  private bool scrollFlag;
  [SerializeField]
  private int maxCount;
  public int count;

  [SerializeField]
  private UIScrollView scrollview;
  [SerializeField]
  private Transform tab1Grid;
  [SerializeField]
  private Transform tab2Grid;
  [SerializeField]
  private Transform zero;

  [SerializeField]
  private UICenterOnChild tab1Center;
  [SerializeField]
  private UICenterOnChild tab2Center;

  [SerializeField]
  private UILabel detailName;
  [SerializeField]
  private UILabel detailCount;
  [SerializeField]
  private UILabel detailLabel;

  // タブアイコン
  [SerializeField]
  private GameObject tab1_on;
  [SerializeField]
  private GameObject tab2_on;
  [SerializeField]
  private GameObject tab1_off;
  [SerializeField]
  private GameObject tab2_off;

  // ボタン
  [SerializeField]
  private GameObject leftBtn;
  [SerializeField]
  private GameObject rightBtn;
  [SerializeField]
  private UISprite selectBtn;

  // 文章
  private string[] detailName1 = new string[] { "時短クロック（ブルー）", "時短クロック（レッド）", "ねこかん レギュラー", "ねこかん 増量！", "ねこかん 大特価!!", "ねこかん 大決算!!", "ねこかん 超セール!!" };
  private string[] detailText1 = new string[] { "Lv.1\n仲間にするには1匹につき\nおさかなが10匹必要です。", "Lv.1\n仲間にするには1匹につき\nおさかなが20匹必要です。", "Lv.1\n仲間にするには1匹につき\nおさかなが30匹必要です。", "Lv.1\n仲間にするには1匹につき\nおさかなが40匹必要です。" };
  private string[] detailText2 = new string[] {
                                                "【効果】\n派遣時間を50%短縮する\nねこかん「1個」で購入可能\n所持数 {0}個",
                                                "【効果】\n派遣時間を100%短縮する\nねこかん「2個」で購入可能\n所持数 {0}個",
                                                "ねこかん  6個セット\nねこ大好きフード\n120円",
                                                "ねこかん 13個セット\n（1個お得！）\nねこと家計にやさしい！\n240円",
                                                "ねこかん 27個セット\n（3個お得！）\n買いだめチャンス！\n480円",
                                                "ねこかん 49個セット\n（7個お得！）\n業界最安値！\n840円",
                                                "ねこかん 72個セット\n（12個お得！）\n日頃の感謝をこめて\n1200円",
                                              };

  // Use this for initialization
  void Start() {
    // Dragging sets scrollFlag, and the stop handler reads the centered item.
    scrollview.onStoppedMoving += ScrollFinished;
    scrollview.onDragStarted += DragStart;
  }

  void OnEnable() {
    // Each enable resets the shop to the second tab, unless scrollFlag is still set.
    OnTab2();
  }

  // タブ選択
  public void OnTab1() {
    if (scrollFlag) return;
    count = 0;
    tab1Flag = true;
    setChild();
    tab1_on.SetActive(true);
    tab2_on.SetActive(false);
    tab1_off.SetActive(false);
    tab2_off.SetActive(true);
    selectBtn.spriteName = "main_bt_3";
    StartCoroutine("ResetCenterScroll");
  }

  public void OnTab2() {
    if (scrollFlag) return;
    count = 0;
    tab1Flag = false;
    setChild();
    tab1_on.SetActive(false);
    tab2_on.SetActive(true);
    tab1_off.SetActive(true);
    tab2_off.SetActive(false);
    selectBtn.spriteName = "main_bt_2";
    StartCoroutine("ResetCenterScroll");
  }

  IEnumerator ResetCenterScroll() {
    // Centering waits for the end of the frame, after setChild has switched which center component
    // is active.
    yield return new WaitForEndOfFrame();
    if (tab1Flag) {
      tab1Center.CenterOn(zero);
    } else {
      tab2Center.CenterOn(zero);
    }
    ChangeDetail();
  }

  private void setChild() {
    if(tab1Flag) {
      // This is the last child's index; a grid of 7 children gives maxCount 6, where the right
      // arrow hides.
      maxCount = tab1Grid.childCount-1;
      tab1Center.gameObject.SetActive(true);
      tab2Center.gameObject.SetActive(false);
      // The scroll view snaps using whichever tab's center component is active.
      scrollview.centerOnChild = tab1Center;
    } else {
      maxCount = tab2Grid.childCount-1;
      tab1Center.gameObject.SetActive(false);
      tab2Center.gameObject.SetActive(true);
      scrollview.centerOnChild = tab2Center;
    }
  }

  // 左矢印
  public void OnLeft() {
    if (scrollFlag) return;
    // There is no bounds check here; the arrows hidden at the ends keep count within 0 to
    // maxCount.
    count--;
    ButtonScrollFinished();   //　左右テンプレを移動させた時
  }

  // 右矢印
  public void OnRight() {
    if (scrollFlag) return;
    count++;
    ButtonScrollFinished();   //　左右テンプレを移動させた時
  }

  private void ButtonScrollFinished() {
    Debug.Log("ButtonScrollFinished : " + count);
    if(tab1Flag){
      // GetChild uses count as a sibling index, so the grid's order must match the item order.
      tab1Center.CenterOn(tab1Grid.GetChild(count));
    } else {
      tab2Center.CenterOn(tab2Grid.GetChild(count));
    }
    ChangeDetail();
  }

  void DragStart() {
    scrollFlag = true;
  }

  // スクロールが終わった時オブジェクト取得
  private void ScrollFinished() {
    Debug.Log("ScrollFinished");
    if (tab1Flag) {
      // Each child's name must be its index in digits, so a child named "3" sets count to 3;
      // int.Parse throws on any other name.
      count = int.Parse(tab1Center.centeredObject.name);
    } else {
      count = int.Parse(tab2Center.centeredObject.name);
    }
    ChangeDetail();
  }

  // テキスト変更
  public void ChangeDetail() {
    if(tab1Flag){
      // Both tabs read their names from detailName1.
      detailName.text = detailName1[count];
      detailCount.text = string.Format("{0:d3}", 0);
      detailLabel.text = detailText1[count];
    } else {
      detailName.text = detailName1[count];
      // Only the first two tab-two texts have a {0} slot; the rest are shown unchanged.
      if (count < 2) {
        int owned = 0;
        switch (count) {
          case 0:
            owned = GameManager.Instance.getConsumeItem1();
            break;
          case 1:
            owned = GameManager.Instance.getConsumeItem2();
            break;
        }
        // {0} takes the owned count, e.g. owned = 3 fills in 3.
        detailLabel.text = string.Format(detailText2[count], owned);
      } else {
        detailLabel.text = detailText2[count];
      }
    }

    // At count 0 the left arrow hides and at maxCount the right one does, so a one-item grid hides
    // both.
    if (count == 0) { leftBtn.SetActive(false); } else { leftBtn.SetActive(true); }
    if (count == maxCount) { rightBtn.SetActive(false); } else { rightBtn.SetActive(true); }

    // Clearing the flag here ends the input block begun by DragStart.
    scrollFlag = false;
  }

}
