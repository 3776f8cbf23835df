using System;
using System.Diagnostics;
using System.Text;
using Xamarin.Forms;

namespace CarScannerXamarinForms.OBD2
{
    /// <summary>
    /// Writes the connection's log lines to the app's debug output and to the debug log that DependencyService hands out.
    /// </summary>
    public class PCLDebugStream
    {
        public void WriteLine(string line)
        {
            Debug.WriteLine(line);
            Log(line);
        }

        public void WriteLine(string format, params object[] args)
        {
            Debug.WriteLine(format, args);
            // The log formats the text itself, since Debug.WriteLine calls exist only in DEBUG
            // builds.
            Log(string.Format(format, args));
        }

        public void WriteLine(Exception ex)
        {
            Debug.WriteLine(ex);
            Log(ex.ToString());
        }

        static void Log(string text)
        {
            // Needs an iOS.DebugStream registered with DependencyService; each line goes out as
            // UTF-8 ending in "\n".
            DependencyService.Get<iOS.DebugStream>().Write(Encoding.UTF8.GetBytes(text + "\n"));
        }
    }
}
