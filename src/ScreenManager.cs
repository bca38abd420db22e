/*
 * Switches between the home, book, shop and dispatch screens. Each public On...Screen call starts
 * the loading overlay and passes the matching private method as its callback, so the swap happens
 * while the overlay covers the screen. The show methods activate their panel, hide home and the
 * bell button, and switch to the tiled pattern background. BackHome undoes all of them, restores
 * the game music and the plain background.
 */
using UnityEngine;
using dObject;

public class ScreenManager : MonoBehaviour {
	[SerializeField]
	private UISprite background;
	[SerializeField]
	private GameObject home;
	[SerializeField]
	private GameObject dispatch;
	[SerializeField]
	private GameObject extra;

	[SerializeField]
	private UISprite navi;
	[SerializeField]
	private UISprite boardText;
	
	[SerializeField]
	private GameObject book;
	[SerializeField]
	private GameObject shop;

	[SerializeField]
	private GameObject bellBtn;

	[SerializeField]
	private GameObject dispatchBtns;
	[SerializeField]
	private GameObject homeBtn;

	public void OnBookScreen()
	{
		GameManager.Instance.loadingManager.showLoading(ShowBookScreen);
	}
	public void OnShopScreen()
	{
		GameManager.Instance.loadingManager.showLoading(ShowShopScreen);
	}
	public void OnDispatchScreen()
	{
		GameManager.Instance.loadingManager.showLoading(ShowDispatchScreen);
	}
	public void OnBackHomeScreen()
	{
		GameManager.Instance.loadingManager.showLoading(BackHome);
	}

	void ShowBookScreen()
	{
		book.SetActive(true);
		extra.SetActive(true);
		home.SetActive(false);
		homeBtn.SetActive(true);
		bellBtn.SetActive(false);
		navi.spriteName = "zukan_navi";
		boardText.spriteName = "board_txt_2";
		// Resizes the board widget to the newly set sprite.
		boardText.MakePixelPerfect();
		ChangeExtraBack();
	}
	void ShowShopScreen()
	{
		shop.SetActive(true);
		extra.SetActive(true);
		home.SetActive(false);
		homeBtn.SetActive(true);
		bellBtn.SetActive(false);
		navi.spriteName = "shop_navi";
		boardText.spriteName = "board_txt_1";
		boardText.MakePixelPerfect();
		ChangeExtraBack();
	}
	void ShowDispatchScreen()
	{
		// Unlike book and shop, dispatch changes the music and leaves extra, navi and homeBtn as
		// they are.
		GameManager.Instance.ChangeBGM(GameManager.PlayAudio.dispatch,true);
		dispatch.SetActive(true);
		dispatchBtns.SetActive(true);
		home.SetActive(false);
		bellBtn.SetActive(false);
		ChangeExtraBack();
	}
	void BackHome()
	{
		GameManager.Instance.ChangeBGM(GameManager.PlayAudio.game,true);
		home.SetActive(true);
		// Every panel any show method turns on is turned off here, so BackHome works from any
		// screen.
		shop.SetActive(false);
		book.SetActive(false);
		extra.SetActive(false);
		dispatch.SetActive(false);
		dispatchBtns.SetActive(false);
		bellBtn.SetActive(true);
		homeBtn.SetActive(false);
		Debug.Log("Back Home");
		ChangeHomeBack();
	}

	void ChangeHomeBack()
	{
		// Home uses a single stretched image, while other screens tile the pattern.
		background.type			= UIBasicSprite.Type.Simple;
		background.spriteName	= "bg";
	}
	void ChangeExtraBack()
	{
		background.type			= UIBasicSprite.Type.Tiled;
		background.spriteName	= "pattern_bg";
	}


}
