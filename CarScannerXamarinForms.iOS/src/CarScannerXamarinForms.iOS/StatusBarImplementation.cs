/*
 * Hides or shows the iOS status bar and adjusts the bar height of whichever root page the app
 * uses. Only the first of NavigationPage, TabbedPage or MyShell that matches MainPage is changed.
 * Hiding sets BarHeight to -1 only when DeviceHardware.Model is absent from iPhonesWithoutCutout.
 * Showing sets it back to 0 whatever the model.
 */
using System.Linq;
using System.Collections.Generic;
using Foundation;
using Xamarin.Forms;
using UIKit;
using Xamarin.Forms.Platform.iOS;

[assembly: Xamarin.Forms.Dependency(typeof(CarScannerXamarinForms.iOS.StatusBarImplementation))]
namespace CarScannerXamarinForms.iOS
{
    public class StatusBarImplementation : IStatusBar
    {
        /// <summary>
        /// Compared with exact string equality, so the model string must match an entry character
        /// for character.
        /// </summary>
        HashSet<string> iPhonesWithoutCutout = new HashSet<string>()
        {
            "8,1",
            "8,2",
            "8,4",
            "9,1",
            "9,2",
            "9,3",
            "9,4",
            "10,1",
            "10,2",
            "10,3",
            "10,4",
            "10,5",
            "10,6",
            "11,8",
            "12,1",
            "12,3",
            "12,5",
            "12,8",
            "13,1",
            "13,4",
            "13,2",
            "13,3",
            "14,2",
            "14,3",
            "14,6",
            "14,8"
        };
        public void HideStatusBar()
        {
            // Hides the bar without animation; the second argument is the animate flag.
            UIApplication.SharedApplication.SetStatusBarHidden(true, false);

            // For a model in the set only the status bar is hidden and the page bar keeps its
            // height; any other model, including an unrecognised one, gets -1.
            if (!iPhonesWithoutCutout.Contains(DeviceHardware.Model))
            {
                var currentPage = Xamarin.Forms.Application.Current.MainPage as NavigationPage;
                if (currentPage is not null)
                    currentPage.BarHeight = -1;
                else
                {
                    var tabbedPage = Xamarin.Forms.Application.Current.MainPage as TabbedPage;
                    if (tabbedPage is not null)
                        tabbedPage.BarHeight = -1;
                    else
                    {
                        var shell = Xamarin.Forms.Application.Current.MainPage as MyShell;
                        if (shell is not null)
                        {
                            shell.BarHeight = -1;
                        }
                    }
                }
            }
        }

        public void ShowStatusBar()
        {
            // Resets BarHeight to 0 even on models whose height HideStatusBar left unchanged.
            UIApplication.SharedApplication.SetStatusBarHidden(false, false);

            var currentPage = Xamarin.Forms.Application.Current.MainPage as NavigationPage;
            if (currentPage is not null)
                currentPage.BarHeight = 0;
            else
            {
                var tabbedPage = Xamarin.Forms.Application.Current.MainPage as TabbedPage;
                if (tabbedPage is not null)
                    tabbedPage.BarHeight = 0;
                else
                {
                    var shell = Xamarin.Forms.Application.Current.MainPage as MyShell;
                    if (shell is not null)
                        shell.BarHeight = 0;
                }
            }
        }
    }
}
