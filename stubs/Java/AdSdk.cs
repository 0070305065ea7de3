// Stand-in for the Java side of the Android ad SDK, which a phone runs: the classes that src/SDK/Android/Utils.cs names,
// showing ads as console lines and answering through the proxies they are given on a later frame.
using System;
using UnityEngine;

namespace com.unity3d.player {
	public static class UnityPlayer {
		public static AndroidJavaObject currentActivity = new AndroidJavaObject ();
	}
}

namespace com.facebook.ads {
	public static class AdSettings {
	}
}

namespace a.a {
	/// <summary>
	/// Starts the SDK, which answers onFinish on the next frame.
	/// </summary>
	public static class B {
		public static void a (AndroidJavaObject activity, int type, AndroidJavaProxy listener) {
			Engine.later.Add (() => listener.Invoke ("onFinish", new object[] { 1, "started" }));
		}
	}

	/// <summary>
	/// Shows banners and interstitials; the last listener set hears onLoaded and onDismissed of an interstitial on the next frame.
	/// </summary>
	public static class AdConfig {
		static AndroidJavaProxy listener;

		public static void setAdListener (AndroidJavaProxy adsListener) { listener = adsListener; }
		public static void loadAndShowAds (string param, AndroidJavaObject activity) {
			Console.WriteLine ("interstitial shown: " + param);
			AndroidJavaProxy heard = listener;
			if (heard != null) Engine.later.Add (() => {
				heard.Invoke ("onLoaded", new object[] { param });
				heard.Invoke ("onDismissed", new object[] { param });
			});
		}
		public static void showBanner (AndroidJavaObject activity, int position) { Console.WriteLine ("banner shown at " + position); }
		public static void hideBanner (AndroidJavaObject activity) { Console.WriteLine ("banner hidden"); }
	}
}
