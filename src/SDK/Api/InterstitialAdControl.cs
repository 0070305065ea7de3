using UnityEngine;
using SDK.Common;

namespace SDK.Api
{
  /// <summary>
  /// Loads and shows interstitials by placement, and hears their answers once setAdListener has run.
  /// </summary>
  public class InterstitialAdControl : IAdListener
  {
    private IntertitialAdClient client;

    public InterstitialAdControl()
    {
      client = SDKClientFactory.GetIAdClient(this);
    }
    public void setAdListener()
    {
      client.setAdListener();
    }
    public void loadAndShowAds(string param)
    {
      client.loadAndShowAds(param);
    }
    void IAdListener.onLoaded(string param)
    {
      Debug.Log("ad loaded: " + param);
    }
    void IAdListener.onError(string param, string error)
    {
      Debug.Log("ad error: " + param + " " + error);
    }
    void IAdListener.onDismissed(string param)
    {
      Debug.Log("ad dismissed: " + param);
    }
  }
}
