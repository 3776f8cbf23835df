/*
 * Writes a message to the debug output, filling the format's placeholders from the arguments.
 */
namespace CarScannerXamarinForms.Common
{
    public static class PCLHelpers
    {
        public static void Debug(string format, params object[] args)
        {
            System.Diagnostics.Debug.WriteLine(format, args);
        }
    }
}
