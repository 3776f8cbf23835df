/*
 * Starts the iOS app and keeps a shared text log of exceptions raised while it runs. Main
 * subscribes three process-wide exception hooks and then hands control to UIKit, which creates
 * AppDelegate. Each hook appends to the static StartupLog under a lock on that same builder and
 * also writes to the console. In FinishedLaunching, AppDelegate initializes Xamarin.Forms, the
 * payment observer and the alert helper, then loads the shared App; when the app terminates it
 * detaches the payment observer.
 */
using System;
using System.Linq;
using CarScannerXamarinForms.iOS.CarPlay;
using CarScannerXamarinForms.iOS.InApp;
using Foundation;
using UIKit;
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
        private static void Main(string[] args)
        {
            // Subscribing before UIApplication.Main means failures during delegate construction
            // and launch are recorded too, since UIApplication.Main does not return while the app
            // runs.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            // First-chance notifications arrive for every thrown exception, including ones that
            // are later caught, so StartupLog grows with each of them for the life of the process.
            AppDomain.CurrentDomain.FirstChanceException += CurrentDomain_FirstChanceException;
            System.Threading.Tasks.TaskScheduler.UnobservedTaskException += OnUnobservedTaskException;

            // The third argument names the delegate class that UIKit instantiates; null as the
            // principal class keeps the default UIApplication.
            UIApplication.Main(args, null, typeof(AppDelegate));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Reading AppDelegate.StartupLog runs AppDelegate's static constructor first, so the
            // builder exists before the first append. The lock is needed because these events can
            // fire on any thread and StringBuilder is not thread-safe.
            lock (AppDelegate.StartupLog)
                AppDelegate.StartupLog.AppendLine("UnhandledException: " + e.ExceptionObject);
            Console.WriteLine("UnhandledException: " + e.ExceptionObject);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CurrentDomain_FirstChanceException(object sender, System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs e)
        {
            lock (AppDelegate.StartupLog)
                AppDelegate.StartupLog.AppendLine("FirstChanceException: " + e.Exception);
            // Unlike the other two hooks, only the message goes to the console here, while the
            // full exception text, stack trace included, goes to the log.
            Console.WriteLine("FirstChanceException: " + e.Exception.Message);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void OnUnobservedTaskException(object sender, System.Threading.Tasks.UnobservedTaskExceptionEventArgs e)
        {
            lock (AppDelegate.StartupLog)
                AppDelegate.StartupLog.AppendLine("UnobservedTaskException: " + e.Exception);
            Console.WriteLine("UnobservedTaskException: " + e.Exception);
        }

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

        /// <summary>
        /// Write-only: the constructor assigns it, so the field holds the most recently constructed
        /// delegate.
        /// </summary>
        public static AppDelegate Instance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { instance = value; } }

        /// <summary>
        /// Created in the static constructor. Every writer locks on this instance, so any reader
        /// should lock on it as well.
        /// </summary>
        public static System.Text.StringBuilder StartupLog;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadApp(App app)
        {
            LoadApplication(app);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SaveInputFile(NSUrl url) {}

        public override bool FinishedLaunching(UIApplication app, NSDictionary options)
        {
            // Forms.Init must run before any Forms type such as App is created. The shared App is
            // loaded before base.FinishedLaunching runs, so the base call sees an application
            // already loaded.
            global::Xamarin.Forms.Forms.Init();
            NewPaymentObserver.Attach();
            PresentAlertCustom.Init();
            LoadApp(new App());

            return base.FinishedLaunching(app, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void WillEnterForeground(UIKit.UIApplication uiApplication)
        {
            base.WillEnterForeground(uiApplication);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void WillTerminate(UIKit.UIApplication uiApplication)
        {
            // The payment observer is detached before the base termination handling runs.
            NewPaymentObserver.RemoveObserverFromQueue();
            base.WillTerminate(uiApplication);
        }

        /// <summary>
        /// An app in the background remains in memory but is not running any code. Possibly the operating system may terminate it, 
        /// The system terminates background apps to reclaim memory for use by foreground apps.
        /// If the app is running on a device without multitasking support, the app automatically suspends itself after entering the 
        /// background and waking to perform short tasks, such as saving data.
        /// </summary>
        /// <param name="uiApplication"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DidEnterBackground(UIKit.UIApplication uiApplication)
        {
            base.DidEnterBackground(uiApplication);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AppDelegate()
        {
            Instance = this;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static AppDelegate()
        {
            StartupLog = new System.Text.StringBuilder();
        }
    }
}
