using SDK.Common;

namespace SDK
{
  /// <summary>
  /// Hands out the Android implementations behind the common interfaces, with no platform check, so
  /// callers never see the concrete types.
  /// </summary>
  internal class SDKClientFactory
  {
    public SDKClientFactory ()
    {
    }

    internal static SDKClient GetISDKClient(ISDKListener listener)
    {
      return new Android.AndroidSDKClient(listener);
    }

    internal static IntertitialAdClient GetIAdClient(IAdListener listener)
    {
      return new Android.AndroidInterstitialAdClient(listener);
    }

    internal static BannerAdClient GetIAdBannerClient()
    {
      return new Android.AndroidBannerAdClient();
    }
  }
}
