using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Type defaults to null and Amount to 0 until assigned.
    /// </summary>
    public class Reward : EventArgs
    {
        public Reward()
        {
        }

        // Gets and sets the type name of the reward. For ex: Coins.
        public String Type { get; set; }

        // Gets and sets the amount for the reward.
        public Double Amount { get; set; }
    }
}
