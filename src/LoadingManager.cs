/*
 * Shows a loading overlay with a randomly picked character animation, runs a callback while the
 * overlay covers the screen, then removes it. showLoading stores the callback;
 * showAnimationComplete waits out the fade-in and a random pause, invokes and clears the callback,
 * then calls hideLoading(0). Its coroutine waits for the fade-out before deactivating the overlay.
 * animeFlag stays true from fade-in start until removal. The billing overlay is toggled on its
 * own.
 */
using UnityEngine;
using System.Collections;
using dObject;

public class LoadingManager : MonoBehaviour {
	public bool	animeFlag;

	[SerializeField]
	private Animation myAnime;
	[SerializeField]
	private UISprite mySprite;
	[SerializeField]
	private UISprite myChara;
	[SerializeField]
	private UISpriteAnimation myCharaAnime;
	[SerializeField]
	private GameObject loadingUI;
	[SerializeField]
	private GameObject BillingLoadingUI;

	[SerializeField]
	private float showDelay;
	[SerializeField]
	private float hideDelay;

	public delegate void OnComplete();
	public OnComplete oncomplete;

	public void showLoading(OnComplete callBack)
	{
		oncomplete = callBack;
		showLoading();
	}
	public void showLoading()
	{
		// The integer Range excludes its upper bound, giving 0 to 17; "d2" pads it, so 7 gives
		// "neko_07".
		int num = UnityEngine.Random.Range(0, 18);
		loadingUI.SetActive(true);
		mySprite.alpha = 0.004f;
		myChara.spriteName = string.Format("neko_{0:d2}", num);
		myCharaAnime.namePrefix = string.Format("neko_{0:d2}", num);
		myAnime.Play("showAlphaAnime");

		StartCoroutine("showAnimationComplete");
	}
	public void hideLoading(float delay)
	{
		hideDelay = delay;
		mySprite.alpha = 1.0f;
		myAnime.Play("hideAlphaAnime");

		StartCoroutine("hideAnimationComplete");
	}

	IEnumerator showAnimationComplete()
	{
		animeFlag = true;

		while(myAnime.isPlaying){
			yield return new WaitForEndOfFrame();
		}
		
		// The pause is a random float between 0.5 and showDelay seconds.
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f,showDelay));
		if(oncomplete != null){
			oncomplete();
			// Cleared so a later showLoading() without a callback does not run it again.
			oncomplete = null;
		}
		yield return new WaitForEndOfFrame();
		hideLoading(0);
	}
	IEnumerator hideAnimationComplete()
	{
		while(myAnime.isPlaying){
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForSeconds(hideDelay);

		animeFlag = false;
		loadingUI.SetActive(false);
	}

	public void ShowBillingLoad()
	{
		BillingLoadingUI.SetActive(true);
	}

	public void HideBillingLoad()
	{
		BillingLoadingUI.SetActive(false);
	}

}
