/*
 * Runs the end-of-level panel. init pauses the game and switches which lb entry is active. Home,
 * replay and Next each load a scene and set the time scale back to 1 so play can resume.
 */
using UnityEngine;

public class OverControl : MonoBehaviour {
	
	public GameObject[] lb;
	public GameObject nect;
	private SDK.Api.InterstitialAdControl interAdControl;
	private SDK.Api.BannerAdControl bannerAd;
	void Start () {
		bannerAd = new SDK.Api.BannerAdControl ();
		interAdControl = new SDK.Api.InterstitialAdControl ();
		interAdControl.setAdListener ();
		bannerAd.hideBanner ();
		bannerAd.showBanner (2);

	}
	/// <summary>
	/// A result of 0 activates lb[0] and the optional nect object. Any other value, such as the 1
	/// that PlayerControl passes on death, activates lb[1] and hides nect.
	/// </summary>
	public void init(int result){
		Time.timeScale = 0f;
		if (result == 0) {
						lb[0].SetActive(true);
						lb[1].SetActive(false);
						if(nect!=null)
							nect.SetActive(true);
						
				}else{
					lb[0].SetActive(false);
					lb[1].SetActive(true);
					if(nect!=null)
					nect.SetActive(false);
					
				}
	}
	public void Home(){
		Application.LoadLevel("menu");
		// Home also hides the banner and requests an interstitial ad.
		interAdControl.loadAndShowAds ("back_to_menu");
		bannerAd.hideBanner ();
		Time.timeScale = 1f;
	}
	public void replay(){
		Application.LoadLevel(Application.loadedLevel);
		Time.timeScale = 1f;
	}
	
	public void Next(){
		Application.LoadLevel(Application.loadedLevel+1);
		Time.timeScale = 1f;
	}
}
