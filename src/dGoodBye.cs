/*
 * Points the sprite and its animation at the selected level tab's frames; tab 3 uses neko_03.
 */
using UnityEngine;

// レベルアップで消える猫
public class dGoodBye : MonoBehaviour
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
