/*
 * Declares the SDK interfaces: a client that starts the SDK, exits the app and sets default ad
 * parameters; listeners for SDK completion and for ad load, error and dismissal; and clients for
 * interstitial and banner ads. Ad calls take a label string, and callers pass values such as
 * "game_over" and "back_to_menu".
 */
namespace SDK.Common
{
    interface SDKClient
    {

        void startSDK();
        void exitApp();
        void showTest(string str);
        void setDefaultAds(string param, string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
        void setDefaultAdsAllParam(string type, string idads, int first, int next, int freAds, int freBottomAds, int back, int color);
    }
    interface ISDKListener{
		void onFinish(int intfinish, string str);
		void onError(string str);
				}
		 interface IAdListener
		 {
				void onLoaded(string param);
				void onError(string param, string error);
				void onDismissed(string param);
		 }

    interface IntertitialAdClient
    {

        void setAdListener();
        void loadAds(string param);
        void loadAndShowAds(string param);
        void showAds(string param);
        void showTest(string str);
        void addDeviceTest(string str);
    }

    interface BannerAdClient
    {

        /// <summary>
        /// Takes an integer position; both menus pass 2.
        /// </summary>
        void showBanner(int position);
        void hideBanner();

    }
}
