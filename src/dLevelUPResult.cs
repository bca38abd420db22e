/*
 * On enable, shows the character for the selected level tab. The name sprite is chara_name plus
 * the tab number, and the body and animation use neko_ plus two digits.
 */
using UnityEngine;

public class dLevelUPResult : MonoBehaviour
{
	[SerializeField]
	UISprite name;
	
	[SerializeField]
	UISprite chara;
	
	[SerializeField]
	UISpriteAnimation spAnime;
	
	void OnEnable(){

		int tabNum = GameManager.Instance.selectLevelTabNum;
		
		name.spriteName = "chara_name" + tabNum;
		
		chara.spriteName = string.Format("neko_{0:d2}",tabNum);
		spAnime.namePrefix =  string.Format("neko_{0:d2}",tabNum);
	}
}
