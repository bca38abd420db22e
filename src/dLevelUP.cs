/*
 * On enable, shows the selected level tab's name, animated sprite and level-up cost. The level
 * button's collider is enabled only when confirmCurrencyFree accepts that cost.
 */
using UnityEngine;

public class dLevelUP : MonoBehaviour
{
		
	[SerializeField]
	UISprite name;

	[SerializeField]
	UISprite chara;
	
	[SerializeField]
	UISpriteAnimation spAnime;

	[SerializeField]
	UILabel infoLabel;

	[SerializeField]
	UIButton levelBtn;

	[SerializeField]
	BoxCollider levelBox;

	string text = "おさかなを{0}匹消費して\nレベルアップしますか？";

	void OnEnable(){

		int tabNum = GameManager.Instance.selectLevelTabNum;

		name.spriteName = "chara_name" + tabNum;

		chara.spriteName = string.Format("neko_{0:d2}",tabNum);
		spAnime.namePrefix = string.Format("neko_{0:d2}",tabNum);

		infoLabel.text = string.Format(text,GameManager.Instance.getLevelUPNeedPoint(tabNum));

		levelBox.enabled = GameManager.Instance.confirmCurrencyFree(GameManager.Instance.getLevelUPNeedPoint(tabNum));
		// Called after the collider change so the button reflects whether it can be pressed.
		levelBtn.OnEnabled();
	}


}
