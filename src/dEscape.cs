/*
 * On enable, adds a line for each of the four escape counts in the ward's dispatch data that is
 * above zero. It then appends the fixed message and calls GameManager.UpdateOwned.
 */
using UnityEngine;

// 派遣ねこが帰ってこなかった場合
public class dEscape : MonoBehaviour
{
	[SerializeField]
	UILabel escapeLabel;

	string escapeFormat = "が帰ってきませんでした。\n\n残念ですが、ねこはそういう生き物です。\n新しい仲間を見つけましょう！";

	void OnEnable(){

		// C# concatenation treats null as empty, so with no escapes the label holds only
		// escapeFormat.
		string nameText = null;

		WardDispaData nowData = GameManager.Instance.getWardDatas();
		
		if(nowData.dispatchEscape[0] > 0){
		
			nameText += string.Format("【しろのら×{0}匹】\n",nowData.dispatchEscape[0]);
		}
		if(nowData.dispatchEscape[1] > 0){
			
			nameText += string.Format("【ぶちのら×{0}匹】\n",nowData.dispatchEscape[1]);
		}
		if(nowData.dispatchEscape[2] > 0){
			
			nameText += string.Format("【くろのら×{0}匹】\n",nowData.dispatchEscape[2]);
		}
		if(nowData.dispatchEscape[3] > 0){
			
			nameText += string.Format("【とらのら×{0}匹】\n",nowData.dispatchEscape[3]);
		}

		escapeLabel.text = nameText + escapeFormat;

		// 総合力の計算
		GameManager.Instance.UpdateOwned();
	}


}
