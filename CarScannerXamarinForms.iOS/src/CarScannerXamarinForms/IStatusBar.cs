/*
 * Contract to hide or show the system status bar.
 */
namespace CarScannerXamarinForms
{
    public interface IStatusBar
    {
        void HideStatusBar();

        void ShowStatusBar();
    }
}
