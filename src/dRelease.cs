/*
 * Shows the unlocked character's image; getReleaseChara returning 5 gives unlock_05.
 */
using UnityEngine;

public class dRelease : MonoBehaviour
{
	[SerializeField]
	UISprite chara;

	void OnEnable(){
	
		chara.spriteName = string.Format("unlock_{0:d2}",GameManager.Instance.getReleaseChara());
	}
}
