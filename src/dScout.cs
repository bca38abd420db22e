/*
 * Fills the scout dialog for scoutNum on enable with the name, the animated sprite and the cost
 * from scoutPoint. The join collider is enabled only when confirmCurrencyFree accepts that cost.
 */
using UnityEngine;

public class dScout : MonoBehaviour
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
	BoxCollider joinBox;

	[SerializeField]
	UIButton joinBtn;

	void OnEnable(){
	
		int num = GameManager.Instance.scoutNum;
		int point = GameManager.Instance.scoutPoint;
	
		name.spriteName = "chara_name" + num;
		chara.spriteName = string.Format("neko_{0:d2}",num);
		spAnime.namePrefix = string.Format("neko_{0:d2}",num);
			
		costLabel.text = string.Format("{0}匹",point.ToString("#,0"));

		joinBox.enabled = GameManager.Instance.confirmCurrencyFree(point);
		joinBtn.OnEnabled();
		// Character 17 gets the same question with ねこ？ in place of ねこ.
		if(num != 17){
		
			infoLabel.text = "このねこをスカウトしますか？\n仲間にするのに必要なおさかな";
		}else{
		
			infoLabel.text = "このねこ？をスカウトしますか？\n仲間にするのに必要なおさかな";
		}
	}
}
