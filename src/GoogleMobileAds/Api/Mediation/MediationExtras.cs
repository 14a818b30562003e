using System.Collections.Generic;

namespace GoogleMobileAds.Api.Mediation
{
    /// <summary>
    /// MediationExtras is an interface whose implementations provide a mechanism for a caller
    /// to pass an arbitrary set of parameters to the specific mediation server the application must
    /// implement an instance of the <see cref="MediationExtras"/>, that instance can be attached to
    /// an <see cref="AdRequest"/> object using <see cref="AdRequest.Builder"/>.MediationExtras.
    /// Mediation server will get called with passed parameters on Google mobile ads mediation request.
    /// </summary>
    public abstract class MediationExtras
    {
        /// <summary>
        /// This is a convenience dictionary through which to return all key-value pairs that
        /// will be passed as extras to the Mobile Ads SDK.
        /// </summary>
        public Dictionary<string, string> Extras { get; protected set; }

        /// <summary>
        /// Returns the name of the java class which would extend
        /// com.google.ads.mediation.MediationExtrasReceiver
        /// This will be used by the code in the Google Mobile Ads Unity plugin
        /// to determine the corresponding java class.
        /// </summary>
        /// <returns>Android Mediation extra builder class name.</returns>
        public abstract string AndroidMediationExtraBuilderClassName { get; }

        /// <summary>
        /// Returns the name of the objective C class which implements
        /// the GADMAdNetworkExtras protocol
        /// This will be used by the code in the Google Mobile Ads Unity plugin
        /// to determine the corresponding objective class.
        /// </summary>
        /// <returns>IOS Mediation extra builder class name.</returns>
        public abstract string IOSMediationExtraBuilderClassName { get; }
    }
}
