/*
 * Contract for a connection's socket flags, status, flush need and disconnect.
 */
namespace CarScannerXamarinForms.OBD2
{
    public interface IOBDConnection
    {
        bool KeepAlive { set; }
        bool NoDelay { set; }
        bool Connected { get; }
        bool NeedFlush { get; }
        void Disconect();
    }
}
