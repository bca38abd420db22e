/*
 * Prepares the share-bonus tweet dialog with the same background and character setup as the plain
 * tweet dialog. It also shows the remaining count from tweetPlus.
 */
using UnityEngine;

public class dTweetPlus : MonoBehaviour
{
	[SerializeField]
	UISprite back;
	
	[SerializeField]
	UISprite chara;

	[SerializeField]
	UISpriteAnimation spAnime;

	[SerializeField]
	UILabel infoLabel;

	[SerializeField]
	UILabel countLabel;

	int tempNum;

	void OnEnable(){
	
		int num = GameManager.Instance.scoutNum;
		int tNum = GameManager.Instance.tweetPlus;
		
		back.spriteName = string.Format("share_bg{0}",GameManager.Instance.scoutPosi);
		
		chara.spriteName = string.Format("neko_{0:d2}",num);
		spAnime.namePrefix = string.Format("neko_{0:d2}",num);
		
		countLabel.text = string.Format("本日残り{0}回",tNum);
		// With no shares left, the bonus text is replaced by a no-bonus message, while the count
		// label still shows 0.
		if(tNum != 0){
			if(num != 17){
				
				infoLabel.text = "ねこの写真をツイートすると\n必要なおさかなの数が少しへるよ！\n（このツイートは1日3回までできます）";
			}else{
				
				infoLabel.text = "ねこ？の写真をツイートすると\n必要なおさかなの数が少しへるよ！\n（このツイートは1日3回までできます）";
			}
		}else{
		
			infoLabel.text = "今日のシェアボーナスはありません！\n必要なおさかなの数は減りませんが\nツイートしますか？";
		}
	}

}
