/*
 * Splash scene logic. Awake starts the SDK, subscribes to its finish event, and starts a
 * six-second fallback. When the finish event comes first, it shows the start ad, stops the
 * fallback and loads scene 1 after half a second. When the timeout comes first, it unsubscribes
 * and loads scene 1 directly, so a late finish does not start another load or ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;

public class splControl : MonoBehaviour {
	/// <summary>
	/// Static, so the handle is shared by every instance of this component.
	/// </summary>
	private static SDK.Api.SDKControl sdkControl;
	public SDK.Api.InterstitialAdControl interAdControl;
	private Coroutine networkErrorRoutine;

	// Use this for initialization
	void Awake () {
		sdkControl = new SDK.Api.SDKControl ();
		sdkControl.onFinish += HandleOnFinish;
		sdkControl.startSDK ();
		interAdControl = new SDK.Api.InterstitialAdControl ();

		// Handle kept so HandleOnFinish can stop the fallback.
		networkErrorRoutine = StartCoroutine (RunGameonNetWorkError ());
	}

	void Start () {
	}




	IEnumerator RunGameonNetWorkError(){
		yield return new WaitForSeconds (6);
		// Unsubscribing before the load keeps a late finish from showing an ad and starting a
		// second load.
		sdkControl.onFinish -= HandleOnFinish;
		SceneManager.LoadScene (1);
	}
	IEnumerator StartGame(){
		yield return new WaitForSeconds (.5f);

		SceneManager.LoadScene (1);
	}

	public void HandleOnFinish (object sender, EventArgs args)
	{
		Debug.Log (args.ToString());
		interAdControl.loadAndShowAds ("start_app");
		// A null check covers a finish arriving before the coroutine handle is stored.
		if (networkErrorRoutine != null) {
			StopCoroutine (networkErrorRoutine);
		}
		StartCoroutine (StartGame ());
	}
}
