/*
 * Contract for the ad consent flow: whether ads may show, displaying the form, and validating
 * consent with an error callback.
 */
using System;
using System.Threading.Tasks;

namespace CarScannerXamarinForms.Common
{
    public interface IUMPConsent
    {
        bool CanDisplayAds { get; }
        void Display(bool forceDisplay);
        Task ValidateConsent(bool forceDisplay, Action<string> onError, MobileAds.RequestConfiguration requestConfiguration);
        void DisplayConsentIfRequired();
        void ForceDisplayConsentForm();
    }
}
