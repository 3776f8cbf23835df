namespace CarScannerXamarinForms.Common
{
    /// <summary>
    /// WiFiHelper joins the adapter's network with this password and also shows it in one error
    /// alert.
    /// </summary>
    public static class Constants
    {
        /// <summary>The password of the adapter's WPA2 Wi-Fi network.</summary>
        public const string WPA2_PASSWORD = "12345678";
    }
}
