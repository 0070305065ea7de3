/*
 * Android SDK client. startSDK hands Java the activity, a constant and an SDKListener proxy that
 * relays results to the C# listener. The other calls go to the ads class, and showTest does
 * nothing.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
  class AndroidSDKClient : SDK.Common.SDKClient
  {
    private AndroidJavaObject activity;
    private AndroidJavaClass sdk;
    private AndroidJavaClass ads;
        private ISDKListener listener;

        public AndroidSDKClient(ISDKListener listener)
        {
            this.listener = listener;
      AndroidJavaClass unityClass = new AndroidJavaClass(Utils.UnityActivityClassName);
      activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
      sdk = new AndroidJavaClass(Utils.SDKClassName);
      ads = new AndroidJavaClass(Utils.AdsClassName);
    }
    public void startSDK()
    {
      // The SDKListener proxy is what lets Java report completion or errors back to the listener
      // given to the constructor.
      sdk.CallStatic("a", activity, 5, new SDKListener(listener));
    }

    public void exitApp()
    {
        ads.CallStatic("onBackPress", activity);
    }

    public void showTest(string str)
    {
    }

    public void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
    {
        // Ten arguments, including param.
        ads.CallStatic("setDefaultAds", activity, param, type, idads, first, next, freAds, freBottomAds, back, color);
    }

    public void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color)
    {
        // Calls the same Java method name without param. With nine arguments, Java resolves it to
        // a different overload.
        ads.CallStatic("setDefaultAds", activity, type, idads, first, next, freAds, freBottomAds, back, color);
    }
  }
}
