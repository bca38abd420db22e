/*
 * Shows the fish reward for the selected level tab, tab × 10 + 10, so tab 3 reports 40.
 */
using UnityEngine;

// レベルアップ時消えていったねこ
public class dGoodByeResult : MonoBehaviour
{
	[SerializeField]
	UILabel label;

	void OnEnable(){
	
		label.text = string.Format("おさかなを{0}匹もらったよ！",GameManager.Instance.selectLevelTabNum * 10 + 10);
	}
}
