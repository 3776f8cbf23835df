using System;
using System.Linq;
using CarScannerXamarinForms.iOS.LifeCycle;
using CarScannerXamarinForms.Readers.Network;
using CarScannerXamarinForms.iOS.CarPlay;
using Foundation;
using UIKit;
using FFImageLoading.Forms.Platform;
using FFImageLoading.Config;
using CarScannerXamarinForms.iOS.Service;
using CarScannerXamarinForms.Services;
using ObjCRuntime;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace CarScannerXamarinForms.iOS
{    
    internal class LocalNetworkPermissionService
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EasyWayRequest() {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LocalNetworkPermissionService() {}
    }

    public class Application
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void Main(string[] args) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CurrentDomain_FirstChanceException(object sender, System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs e) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OnUnobservedTaskException(object sender, System.Threading.Tasks.UnobservedTaskExceptionEventArgs e) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Application() {}
    }

    // The UIApplicationDelegate for the application. This class is responsible for launching the
    // User Interface of the application, as well as listening (and optionally responding) to application events from iOS.
    [Register("AppDelegate")]
    public class AppDelegate :
        global::Xamarin.Forms.Platform.iOS.FormsApplicationDelegate
    {
        static AppDelegate instance;

        public static AppDelegate Instance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

        public static System.Text.StringBuilder StartupLog;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadApp(App app) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SaveInputFile(NSUrl url) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void WillEnterForeground(UIKit.UIApplication uiApplication) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void WillTerminate(UIKit.UIApplication uiApplication) {}

        /// <summary>
        /// An app in the background remains in memory but is not running any code. Possibly the operating system may terminate it, 
        /// The system terminates background apps to reclaim memory for use by foreground apps.
        /// If the app is running on a device without multitasking support, the app automatically suspends itself after entering the 
        /// background and waking to perform short tasks, such as saving data.
        /// </summary>
        /// <param name="uiApplication"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DidEnterBackground(UIKit.UIApplication uiApplication) {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AppDelegate() {}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static AppDelegate() {}
    }
}
