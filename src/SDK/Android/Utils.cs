using UnityEngine;
namespace SDK.Android
{
  /// <summary>
  /// Fully qualified Java class names used in the Android clients' lookups. A wrong name fails only
  /// at runtime, when the class or proxy is created.
  /// </summary>
  internal class Utils
  {
    public const string SDKClassName = "a.a.B";
    public const string AdsClassName = "a.a.AdConfig";
    public const string AdsListenerClassName = "a.a.AdsListener";
    public const string SDKListenerClassName = "a.a.RequestListener";
    public const string AdSettingClassName = "com.facebook.ads.AdSettings";
    public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
  }
}
