/*
 * Shows the selected level tab's character: the sprite and the animation prefix both use neko_
 * plus the two-digit tab number.
 */
using UnityEngine;

public class dGoodByeFailed : MonoBehaviour
{
	[SerializeField]
	UISprite chara;
	
	[SerializeField]
	UISpriteAnimation charaAnime;
	
	void OnEnable(){
		
		string name = string.Format("neko_{0:d2}",GameManager.Instance.selectLevelTabNum);
		
		chara.spriteName = name;
		charaAnime.namePrefix = name;		
	}
}
