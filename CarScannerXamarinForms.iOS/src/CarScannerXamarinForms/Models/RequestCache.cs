namespace CarScannerXamarinForms.Models
{
    /// <summary>The outcome of the last receipt request.</summary>
    public class RequestCache
    {
        public bool Verified { get; set; }

        public bool Succeeded { get; set; }

        /// <summary>
        /// Text of the last failure, or null when none was given.
        /// </summary>
        public string Error { get; set; }
    }
}
