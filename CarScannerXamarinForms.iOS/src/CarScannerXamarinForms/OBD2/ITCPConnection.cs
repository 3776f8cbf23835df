/*
 * Contract for connecting over TCP to a server_port string, with a bind flag and a debug stream.
 */
using System.Threading.Tasks;

namespace CarScannerXamarinForms.OBD2
{
    public interface ITCPConnection
    {
        bool Bind { set; }
        Task<bool> Connect(string server_port, PCLDebugStream debugStream);
    }
}
