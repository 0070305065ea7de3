/*
 * Android banner client that forwards show and hide to static methods of the Java ads class,
 * always passing the current activity.
 */
using UnityEngine;

namespace SDK.Android
{
  class AndroidBannerAdClient : SDK.Common.BannerAdClient
  {
    private AndroidJavaObject activity;
    private AndroidJavaClass ads;
    

    public AndroidBannerAdClient()
    {
      // Looks up the current activity once through the player class. This needs the Java classes
      // present at runtime.
      AndroidJavaClass unityClass = new AndroidJavaClass(Utils.UnityActivityClassName);
      activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
      ads = new AndroidJavaClass(Utils.AdsClassName);
    }
    /// <summary>
    /// An explicit interface implementation, callable only through a BannerAdClient reference. The
    /// position integer is passed to Java unchanged.
    /// </summary>
    void SDK.Common.BannerAdClient.showBanner(int position)
    {
        ads.CallStatic("showBanner", activity, position);
    }
    void SDK.Common.BannerAdClient.hideBanner()
    {
        ads.CallStatic("hideBanner", activity);
    }
  }
}
