using System;
using System.Diagnostics;

namespace CarScannerXamarinForms.OBD2
{
    /// <summary>
    /// Writes the connection's log lines to the app's debug output.
    /// </summary>
    public class PCLDebugStream
    {
        public void WriteLine(string line)
        {
            Debug.WriteLine(line);
        }

        public void WriteLine(string format, params object[] args)
        {
            Debug.WriteLine(format, args);
        }

        public void WriteLine(Exception ex)
        {
            Debug.WriteLine(ex);
        }
    }
}
