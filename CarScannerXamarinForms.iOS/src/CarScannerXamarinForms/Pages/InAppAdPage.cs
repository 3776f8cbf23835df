/*
 * Content page with a static ActionFinished event that only it can raise.
 */
using System;
using Xamarin.Forms;

namespace CarScannerXamarinForms.Pages
{
    public class InAppAdPage : ContentPage
    {
        public static event EventHandler ActionFinished;
    }
}
