/*
 * Shows and hides banners by passing each call to the client the factory returns.
 */
namespace SDK.Api
{
  public class BannerAdControl
  {
    private SDK.Common.BannerAdClient client = SDKClientFactory.GetIAdBannerClient();

    public void showBanner(int position)
    {
      client.showBanner(position);
    }
    public void hideBanner()
    {
      client.hideBanner();
    }
  }
}
