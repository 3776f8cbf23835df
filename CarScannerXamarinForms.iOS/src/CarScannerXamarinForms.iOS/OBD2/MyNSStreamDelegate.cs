/*
 * Stream delegate that logs each native stream event and re-raises it as the .NET OnEvent with the
 * event kind. The Export attribute maps the native handleEvent selector to HandleEvent.
 */
using System;
using Foundation;
using CarScannerXamarinForms.Common;

namespace CarScannerXamarinForms.iOS.OBD2
{
    public class MyNSStreamDelegate:NSStreamDelegate
    {
        public event EventHandler<NSStreamEventArgs> OnEvent;

        [Export("stream:handleEvent:")]
        public void HandleEvent(NSStream theStream, NSStreamEvent streamEvent)
        {
            PCLHelpers.Debug("{0} {1}", theStream, streamEvent);
            OnEvent?.Invoke(this, new NSStreamEventArgs(streamEvent));
        }
    }
}
