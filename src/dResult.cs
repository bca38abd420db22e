/*
 * Shows a ward's dispatch result on enable, all read from GameManager. It lists the gained charm
 * and acquired count, the current count against the maximum count, and the ward percentage.
 */
using UnityEngine;

public class dResult : MonoBehaviour
{
	[SerializeField]
	UISprite wardSP;

	[SerializeField]
	UILabel scoreLabel;

	[SerializeField]
	UILabel percentLabel;

	[SerializeField]
	UILabel possessionLabel;

	string scoreFormat = "+{0}\n+{1}";

	string perceFormat = "ねこ好きニンゲン\n{0}/{1}";

	string posseFormat = "支配率     {0}%";

	void OnEnable(){
		
		wardSP.spriteName = "area_" + GameManager.Instance.selectWardNum;
		
		WardDispaData nowData = GameManager.Instance.getWardDatas();
		
		scoreLabel.text = string.Format(scoreFormat,nowData.dispatchCharm,nowData.dispaAcquire);
		// Both counts use thousands separators, so 1234 of 5000 shows as 1,234/5,000.
		percentLabel.text = string.Format(perceFormat,GameManager.Instance.getNowWardCount().ToString("#,0"),GameManager.Instance.getNowWardMaxCount().ToString("#,0"));
		possessionLabel.text = string.Format(posseFormat,GameManager.Instance.getNowWardPercent());
	}

}
