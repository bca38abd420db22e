/*
 * Keeps three on/off buttons for BGM, sound effects and push in step with GameManager's flags.
 * Each On handler toggles its flag, then the matching Confirm method swaps that button's sprite.
 */
using UnityEngine;

public class dSetting : MonoBehaviour
{
	[SerializeField]
	UIButton bgmBtn;

	[SerializeField]
	UIButton seBtn;

	[SerializeField]
	UIButton pushBtn;

	[SerializeField]
	UISprite bgmSP;

	[SerializeField]
	UISprite seSP;

	[SerializeField]
	UISprite pushSP;

	/// <summary>
	/// Start runs only on first activation; after that, only the On handlers refresh the buttons.
	/// </summary>
	void Start(){
	
		ConfirmBgm();
		ConfirmSE();
		ConfirmPush();
	}

	public void OnBgm(){
	
		GameManager.Instance.BGM_ONOFF();
		ConfirmBgm();
	}

	public void OnSE(){
	
		GameManager.Instance.SE_ONOFF();
		ConfirmSE();
	}
	
	public void OnPush(){
		
		GameManager.Instance.PUSH_ONOFF();
		ConfirmPush();
	}

	void ConfirmBgm(){
	
		if(GameManager.Instance.bgmFlag){
		
			bgmBtn.normalSprite = "help_on";
		}else{
	
			bgmBtn.normalSprite = "help_off";
		}
		
		// After the sprite name changes, the button is refreshed and the sprite is resized to its
		// pixel size.
		bgmBtn.OnEnabled();
		bgmSP.MakePixelPerfect();
	}

	void ConfirmSE(){
	
		if(GameManager.Instance.seFlag){
	
			seBtn.normalSprite = "help_on";
		}else{
	
			seBtn.normalSprite = "help_off";
		}
		
		seBtn.OnEnabled();
		seSP.MakePixelPerfect();
	}

	void ConfirmPush(){
		
		if(GameManager.Instance.pushFlag){
			
			pushBtn.normalSprite = "help_on";
		}else{
			
			pushBtn.normalSprite = "help_off";
		}
		
		pushBtn.OnEnabled();
		pushSP.MakePixelPerfect();
	}

}
