/*
 * Prepares the tweet dialog on enable. The background comes from scoutPosi and the character
 * frames from scoutNum, and the question's wording differs only for character 17.
 */
using UnityEngine;

public class dTweet : MonoBehaviour
{
	[SerializeField]
	UISprite back;
	
	[SerializeField]
	UISprite chara;

	[SerializeField]
	UISpriteAnimation spAnime;

	[SerializeField]
	UILabel infoLabel;

	void OnEnable(){
	
		int num = GameManager.Instance.scoutNum;

		back.spriteName = string.Format("share_bg{0}",GameManager.Instance.scoutPosi);

		chara.spriteName = string.Format("neko_{0:d2}",num);
		spAnime.namePrefix = string.Format("neko_{0:d2}",num);

		if(num != 17){
		
			infoLabel.text = "ねこの写真をツイートしますか？";
		}else{
		
			infoLabel.text = "ねこ？の写真をツイートしますか？";
		}
	}

}
