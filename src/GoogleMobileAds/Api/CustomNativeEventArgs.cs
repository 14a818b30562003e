using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// nativeAd stays null until the plugin assigns it.
    /// </summary>
    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeEventArgs()
        {
        }

        // Raised when the custom native template ad.
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
