/*
 * One shared settings object that holds the cached outcome of the receipt request and the index of
 * the verification server to ask first.
 */
using CarScannerXamarinForms.Models;

namespace CarScannerXamarinForms.DataAccess
{
    public class Settings
    {
        public static Settings Current { get; } = new Settings();

        public RequestCache LocalRequestCache { get; set; } = new RequestCache();

        /// <summary>The receipt-verification server to ask first.</summary>
        public int LastServiceIndex { get; set; }
    }
}
