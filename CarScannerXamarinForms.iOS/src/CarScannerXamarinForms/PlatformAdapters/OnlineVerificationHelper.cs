using CarScannerXamarinForms.DataAccess;
using CarScannerXamarinForms.Models;

namespace CarScannerXamarinForms.PlatformAdapters
{
    public static class OnlineVerificationHelper
    {
        /// <summary>Records the outcome of a receipt request in the cache and keeps it in the settings.</summary>
        public static void InternalOnRequestCacheSave(RequestCache cache, bool verified, bool succeeded, object e = null)
        {
            cache.Verified = verified;
            cache.Succeeded = succeeded;
            // e may be any object; its ToString text is stored, and null clears the previous
            // error.
            cache.Error = e?.ToString();
            // The passed cache object itself becomes the current one.
            Settings.Current.LocalRequestCache = cache;
        }
    }
}
