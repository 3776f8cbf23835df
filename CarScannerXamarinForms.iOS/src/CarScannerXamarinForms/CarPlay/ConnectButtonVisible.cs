/*
 * Says whether a status update shows or hides the connect button.
 */
namespace CarScannerXamarinForms.CarPlay
{
    public enum ConnectButtonVisible
    {
        Hidden,
        Visible
    }
}
