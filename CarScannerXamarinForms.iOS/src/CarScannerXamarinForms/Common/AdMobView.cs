/*
 * Forms view that reports ad load results as events.
 */
using System;
using Xamarin.Forms;

namespace CarScannerXamarinForms.Common
{
    public class AdMobView : View
    {
        public event EventHandler AdLoaded;
        public event EventHandler AdFailedToLoad;

        /// <summary>
        /// Lets other code raise the event; it does nothing when no handler is attached.
        /// </summary>
        public void ForceAdLoaded()
        {
            AdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void ForceAdFailedToLoad()
        {
            AdFailedToLoad?.Invoke(this, EventArgs.Empty);
        }
    }
}
