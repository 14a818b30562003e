using GoogleMobileAds.Common;
using System.Reflection;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// MobileAds is used to initialize the Google Mobile Ads Unity plugin. This should
    /// be called before before any ad requests are made. This class can also be used to set
    /// the volume of all ads.
    /// </summary>
    public class MobileAds
    {
        /// <summary>
        /// The ad client instance.
        /// </summary>
        private static IMobileAdsClient client = GetMobileAdsClient();

        /// <summary>
        /// Initializes the Google Mobile Ads Unity plugin. The passed in appID is used to
        /// configure application settings.
        /// </summary>
        /// <param name="appID">Admob App ID.</param>
        public static void Initialize(string appId)
        {
            client.Initialize(appId);
        }

        /// <summary>
        /// Runs once from the static field initializer. The factory is looked up by name in
        /// Assembly-CSharp. If that type is absent, GetType returns null and the call below throws.
        /// That surfaces as a TypeInitializationException on the first use of MobileAds.
        /// </summary>
        private static IMobileAdsClient GetMobileAdsClient()
        {
            System.Type clientFactory = System.Type.GetType("GoogleMobileAds.GoogleMobileAdsClientFactory,Assembly-CSharp");
            MethodInfo method = clientFactory.GetMethod("MobileAdsInstance", BindingFlags.Static | BindingFlags.Public);
            return (IMobileAdsClient)method.Invoke(null, null);
        }
    }
}
