/*
 * Drives the main menu. Start resets the time scale, matches the sound icon to the shared
 * AudioControl.enablesound flag, initializes Unity Ads only on the first visit in a run, and shows
 * a banner. The buttons load the game level, open the store page, or toggle sound.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MenuControl : MonoBehaviour {

	/// <summary>
	/// Static, so it outlives scene reloads; the first Start moves it from 0 to 2, so the ad setup
	/// runs only once.
	/// </summary>
	private static int countPlay=0;
	public UISprite _soundImg;
	private SDK.Api.BannerAdControl bannerAd;
	void Start () {
		// Restores normal speed, because OverControl.init freezes the game by setting the time
		// scale to 0.
		Time.timeScale=1f;
		if (AudioControl.enablesound) {
			_soundImg.spriteName="4";
				}else{
					_soundImg.spriteName="5";
				}


		if (countPlay == 0) {
						countPlay++;
			if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");

			}
			countPlay++;
				}
		bannerAd = new SDK.Api.BannerAdControl (); bannerAd.showBanner (2);

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {

						Application.Quit ();

				}
	}

	public void Play(){
		Application.LoadLevel("a");
		bannerAd.hideBanner();
		AudioControl.Instance.OppenSound("bt");
	}
	public void rate(){
		AudioControl.Instance.OppenSound("bt");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fightinggame");
	}
	public void sound(){
		AudioControl.enablesound=!AudioControl.enablesound;
		if (AudioControl.enablesound) {
			AudioControl.Instance.OppenSound("527_bgm_a");
						AudioControl.Instance.OppenSound("bt");
			_soundImg.spriteName="4";
				}else{
					AudioControl.Instance.StopAllSound();
					_soundImg.spriteName="5";
				}
	}


}
