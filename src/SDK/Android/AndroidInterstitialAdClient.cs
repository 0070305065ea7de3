/*
 * Android interstitial client: each method is a single static call on the Java ads class, mostly
 * with the string parameter followed by the activity.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
  class AndroidInterstitialAdClient : SDK.Common.IntertitialAdClient
  {
    private AndroidJavaObject activity;
    private AndroidJavaClass ads;
    private AndroidJavaClass adSetting;
    private IAdListener listener;


    public AndroidInterstitialAdClient(IAdListener listener)
    {
        // Stored listener is not passed to Java until setAdListener runs.
        this.listener = listener;
        AndroidJavaClass unityClass = new AndroidJavaClass(Utils.UnityActivityClassName);
        activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        ads = new AndroidJavaClass(Utils.AdsClassName);
        adSetting = new AndroidJavaClass(Utils.AdSettingClassName);
    }
    public void setAdListener()
    {
        // Wraps the listener in an AdListener proxy so Java-side callbacks can reach C#.
        ads.CallStatic("setAdListener", new AdListener(listener));
    }
    public void loadAds(string param)
    {
        ads.CallStatic("loadAds", param, activity);
    }
    public void loadAndShowAds(string param)
    {
        ads.CallStatic("loadAndShowAds", param, activity);
    }
        public void showAds(string param)
    {
        ads.CallStatic("showAds", param, activity);
    }
    public void showTest(string str)
    {
        // Argument order differs here: the activity comes first, unlike the load and show calls.
        ads.CallStatic("showTest",activity, str);
    }
    public void addDeviceTest(string str)
    {
        // Goes to the ad-settings class rather than the ads class, and passes no activity.
        adSetting.CallStatic("addTestDevice", str);
    }
  }
}
