/*
 * Proxy for the Java listener interface named in Utils. Java invokes onFinish and onError on it by
 * name, and each forwards to the wrapped ISDKListener.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
  class SDKListener : AndroidJavaProxy
  { 
      private ISDKListener listener;
      internal SDKListener(ISDKListener listener) : base(Utils.SDKListenerClassName)
    {
          this.listener = listener;
    }
    /// <summary>
    /// AndroidJavaProxy dispatches by method name and argument types, so these signatures must
    /// match the Java interface.
    /// </summary>
    void onFinish(int intfinish, string str)
    {
          listener.onFinish(intfinish, str);
    }
    void onError(string str)
    {
           listener.onError(str);
    }
  }
}
