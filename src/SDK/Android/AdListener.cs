using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
  /// <summary>
  /// Java proxy that forwards onLoaded, onError and onDismissed unchanged to the wrapped listener.
  /// </summary>
  class AdListener : AndroidJavaProxy
  {
    private IAdListener listener;
    internal AdListener(IAdListener listener) : base(Utils.AdsListenerClassName)
    {
      this.listener = listener;
    }
    void onLoaded(string param)
    {
      listener.onLoaded(param);
    }
    void onError(string param, string error)
    {
      listener.onError(param, error);
    }
    void onDismissed(string param)
    {
      listener.onDismissed(param);
    }
  }
}
