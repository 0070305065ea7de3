using System;
using UnityEngine;
using SDK.Common;

namespace SDK.Api
{
  /// <summary>
  /// Starts the SDK and raises onFinish when the SDK answers that it has finished.
  /// </summary>
  public class SDKControl : ISDKListener
  {
    public event EventHandler onFinish;

    public void startSDK()
    {
      SDKClientFactory.GetISDKClient(this).startSDK();
    }
    void ISDKListener.onFinish(int intfinish, string str)
    {
      if (onFinish != null)
        onFinish(this, EventArgs.Empty);
    }
    void ISDKListener.onError(string str)
    {
      Debug.Log(str);
    }
  }
}
