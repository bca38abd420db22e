/*
 * While the attached button is held, repeats a plus or minus call on dDispatch, first after 0.5
 * seconds and then every 0.15 seconds until release.
 */
using UnityEngine;

[RequireComponent(typeof (UIButton))]
public class LongTap : MonoBehaviour {
  private string plusMinus;
  [SerializeField]
  private bool plusFlag;
  [SerializeField]
  private int num;

  [SerializeField]
  private dDispatch disp;

  void Start() {
    // Builds the name of the method to invoke; for example, plusFlag true and num 2 gives
    // "HoldPlus2".
    if (plusFlag) { plusMinus = "HoldPlus" + num; } else { plusMinus = "HoldMinus" + num; }
  }

  void OnPress(bool pressed) {
    // During the tutorial, both presses and releases do nothing.
    if(GameManager.Instance.tutorialFlag) {
      return;
    }

    if (pressed) {
      InvokeRepeating(plusMinus, 0.5f, 0.15f);
    } else {
      CancelInvoke(plusMinus);
    }
  }

  void HoldPlus1() { disp.CharaPlus1(); }
  void HoldMinus1() { disp.CharaMinus1(); }

  void HoldPlus2() { disp.CharaPlus2(); }
  void HoldMinus2() { disp.CharaMinus2(); }

  void HoldPlus3() { disp.CharaPlus3(); }
  void HoldMinus3() { disp.CharaMinus3(); }

  void HoldPlus4() { disp.CharaPlus4(); }
  void HoldMinus4() { disp.CharaMinus4(); }
}
