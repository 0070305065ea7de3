/*
 * Checks the splash scene, the menu and the ad controls through captured console lines,
 * Application.loadedLevel and the engine's quit flag. Scene indexes follow the order asserted
 * here: splash 0, menu 1, first level 2.
 */
using System.Reflection;
using SDK.Api;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void Splash_starts_the_sdk_then_shows_the_start_ad_and_opens_the_menu_half_a_second_later () {
		Load ("0");
		// Music starts at load, while the start ad waits for the frame on which the SDK answers.
		Assert.Contains ("sound: 527_bgm_a", Out);
		Engine.Step ();
		Assert.Contains ("interstitial shown: start_app", Out);
		// The menu opens half a second after the ad: still level 0 at 0.45 seconds, level 1 by
		// 0.55.
		Engine.Run (0.45f);
		Assert.Equal (0, Application.loadedLevel);
		Engine.Run (0.1f);
		Assert.Equal (1, Application.loadedLevel);
		// Exactly one AudioControl object remains after the menu loads.
		Assert.Single (Engine.ActiveObjects, o => o.GetComponent<AudioControl> () != null);
	}

	[Fact]
	public void Splash_opens_the_menu_after_six_seconds_when_the_sdk_never_answers () {
		Load ("0");
		// Dropping the queued SDK answer leaves only the six-second fallback to open the menu.
		Engine.later.Clear ();
		Engine.Run (5.9f);
		Assert.Equal (0, Application.loadedLevel);
		Engine.Run (0.2f);
		Assert.Equal (1, Application.loadedLevel);
		Assert.DoesNotContain ("start_app", Out);
	}

	[Fact]
	public void Menu_shows_the_banner_toggles_the_sound_rates_and_plays () {
		// Static fields keep their values between tests, so the private countPlay is reset through
		// reflection.
		typeof (MenuControl).GetField ("countPlay", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, 0);
		Load ("menu");
		MenuControl menu = Named ("Menu")[0].GetComponent<MenuControl> ();
		Assert.Contains ("Unity Ads initialised", Out);
		Assert.Contains ("banner shown at 2", Out);
		// Sprite 4 shows sound on and 5 sound off, as the stop and restart messages beside them
		// show.
		Assert.Equal ("4", menu._soundImg.spriteName);
		menu.sound ();
		Assert.Equal ("5", menu._soundImg.spriteName);
		Assert.Contains ("sound: everything stopped", Out);
		ClearOut ();
		// After ClearOut the rate call's single line must be the whole output.
		menu.rate ();
		Assert.Equal ("open url: https://play.google.com/store/apps/details?id=com.example.fightinggame\n", Out);
		menu.sound ();
		Assert.Equal ("4", menu._soundImg.spriteName);
		Assert.Contains ("sound: 527_bgm_a", Out);
		menu.Play ();
		Engine.Step ();
		Assert.Equal (2, Application.loadedLevel);
		Assert.Contains ("banner hidden", Out);
		Assert.Contains ("sound: bt", Out);
		Application.LoadLevel ("menu");
		// Returning to the menu must not initialise Unity Ads a second time.
		Engine.Step ();
		Assert.DoesNotContain ("Unity Ads initialised", Out);
		// Holding Escape for one frame in the menu quits.
		Engine.Hold (KeyCode.Escape);
		Engine.Step ();
		Assert.True (Engine.quit);
	}

	[Fact]
	public void Ad_controls_reach_the_java_sdk_and_its_answers_come_back_on_a_later_frame () {
		Load ("menu");
		ClearOut ();
		// The ad controls are made with new, not added to objects, and their show and hide calls
		// print at once.
		BannerAdControl banner = new BannerAdControl ();
		banner.showBanner (2);
		banner.hideBanner ();
		Assert.Equal ("banner shown at 2\nbanner hidden\n", Out);
		InterstitialAdControl ad = new InterstitialAdControl ();
		ad.setAdListener ();
		ad.loadAndShowAds ("game_over");
		// SDK answers arrive only on a later frame, so the load answer is not printed yet and
		// onFinish has not fired.
		Assert.DoesNotContain ("ad loaded", Out);
		SDKControl sdk = new SDKControl ();
		bool finished = false;
		sdk.onFinish += (sender, args) => finished = true;
		sdk.startSDK ();
		Assert.False (finished);
		Engine.Step ();
		Assert.True (finished);
		// After one frame the queued lines appear in order: shown, loaded, dismissed.
		Assert.Contains ("interstitial shown: game_over\nad loaded: game_over\nad dismissed: game_over", Out);
	}
}
