/*
 * Keeps the device screen awake by toggling the UIKit idle timer, and records the current choice
 * in IsScreenForcedOn.
 */
using CarScannerXamarinForms.Common;
using UIKit;

[assembly: Xamarin.Forms.Dependency(typeof(CarScannerXamarinForms.iOS.ScreenKeeper))]
namespace CarScannerXamarinForms.iOS
{
    public class ScreenKeeper : IScreenKeeper
    {
        public bool IsScreenForcedOn
        {
            get;
            private set;
        }

        public void KeepScreenOn()
        {
            IsScreenForcedOn = true;
            // Disabling the idle timer stops iOS from dimming and locking the screen while the app
            // is in front.
            UIApplication.SharedApplication.IdleTimerDisabled = true;
        }

        public void LetScreenOff()
        {
            IsScreenForcedOn = false;
            UIApplication.SharedApplication.IdleTimerDisabled = false;
        }
    }
}
