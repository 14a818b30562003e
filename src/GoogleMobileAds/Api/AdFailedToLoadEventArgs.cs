/*
 * Event data carrying the error message text when an ad fails to load.
 */
using System;

namespace GoogleMobileAds.Api {
    public class AdFailedToLoadEventArgs : EventArgs {
        public AdFailedToLoadEventArgs() {
        }

        // The error message.
        public string Message { get; set; }
    }
}
