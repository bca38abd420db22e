/*
 * Shows the scouted character and the fish spent once scouting succeeds, with a tutorial overlay
 * when tutorialFlag is set.
 */
using UnityEngine;

public class dScoutSuccess : MonoBehaviour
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
	UILabel costLabel;

	[SerializeField]
	GameObject point;

	[SerializeField]
	GameObject tutorial;
	
	void OnEnable(){
		
		int num = GameManager.Instance.scoutNum;
		int point = GameManager.Instance.scoutPoint;

		// Outside the tutorial the character sprite is forced active; in the tutorial its active
		// state is left as it is.
		if(GameManager.Instance.tutorialFlag){
			tutorial.SetActive(true);
		}else{
			tutorial.SetActive(false);
			chara.gameObject.SetActive(true);
		}
		name.spriteName = "chara_name" + num;
		chara.spriteName = string.Format("neko_{0:d2}",num);
		spAnime.namePrefix = string.Format("neko_{0:d2}",num);
		
		costLabel.text = string.Format("{0}匹",point.ToString("#,0"));
		// this. is needed because the local point holds the cost and hides the GameObject field.
		this.point.SetActive(true);
		
		if(num != 17){
			
			infoLabel.text = "おさかなを消費しました\nスカウトしたねこの詳細を\n図鑑で確認してみよう！";
		}else{
			
			infoLabel.text = "おさかなを消費しました\nスカウトしたねこ？の詳細を\n図鑑で確認してみよう！";
		}

	}

}
