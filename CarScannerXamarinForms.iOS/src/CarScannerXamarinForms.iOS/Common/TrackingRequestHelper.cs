/*
 * Asks for App Tracking Transparency permission and returns true only for Authorized; denied,
 * restricted and undetermined statuses all give false.
 */
using AppTrackingTransparency;
using Foundation;
using System;
using System.Threading.Tasks;

namespace CarScannerXamarinForms.iOS.Common
{
    static class TrackingRequestHelper
    {
        public async static Task<bool> AskTrackingPermissionAsync()
        {
            var status = await ATTrackingManager.RequestTrackingAuthorizationAsync();
            return status == ATTrackingManagerAuthorizationStatus.Authorized;
        }
    }
}
