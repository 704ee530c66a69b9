/*
 * Event arguments for a failed ad load, carrying only a settable Message string.
 */
using System;

namespace GoogleMobileAds.Api {
    public class AdFailedToLoadEventArgs : EventArgs {
        public AdFailedToLoadEventArgs ()
        {
        }

        public string Message {
            get;
            set;
        }
    }
}
