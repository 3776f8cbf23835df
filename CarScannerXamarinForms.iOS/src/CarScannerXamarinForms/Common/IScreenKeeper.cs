/*
 * Contract to keep the screen on, release it, and report which applies.
 */
namespace CarScannerXamarinForms.Common
{
    public interface IScreenKeeper
    {
        bool IsScreenForcedOn { get; }

        void KeepScreenOn();

        void LetScreenOff();
    }
}
