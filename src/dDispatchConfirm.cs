/*
 * Fills the dispatch confirmation panel for the selected ward each time it is enabled. The ward
 * number, its total and current counts, and its percentage all come from GameManager.
 */
using UnityEngine;

public class dDispatchConfirm : MonoBehaviour
{
	[SerializeField]
	UISprite ward;

	[SerializeField]
	UISprite wardSP;

	[SerializeField]
	UILabel total;

	[SerializeField]
	UILabel score;

	[SerializeField]
	UILabel possession;

	string totalText = "このエリアのニンゲン {0}人";
	string scoreText = "{0}人";
	string posseText = "{0}%";

	void OnEnable(){
	
		int wardNum = GameManager.Instance.selectWardNum;
		ward.spriteName = "area_" + wardNum;
		wardSP.spriteName = "areaimg_" + wardNum;

		// "#,0" adds thousands separators, so 12345 shows as 12,345.
		total.text = string.Format(totalText,GameManager.Instance.getNowWardMaxCount().ToString("#,0"));
		score.text = string.Format(scoreText, GameManager.Instance.getNowWardCount().ToString("#,0"));
		possession.text = string.Format(posseText, GameManager.Instance.getNowWardPercent());
	}
}
