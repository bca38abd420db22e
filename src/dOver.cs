/*
 * On enable, shows the character chosen by scoutNum: chara_name plus the number, and neko_ frames
 * padded to two digits.
 */
using UnityEngine;

public class dOver : MonoBehaviour
{
	[SerializeField]
	UISprite name;
	
	[SerializeField]
	UISprite chara;
	
	[SerializeField]
	UISpriteAnimation spAnime;

	void OnEnable(){
	
		int num = GameManager.Instance.scoutNum;
		name.spriteName =  "chara_name" + num;
		chara.spriteName = string.Format("neko_{0:d2}",num);
		spAnime.namePrefix = string.Format("neko_{0:d2}",num);
	}

}
