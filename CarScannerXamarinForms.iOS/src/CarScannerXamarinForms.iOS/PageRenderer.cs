/*
 * Renderer for every ContentPage that reapplies the stored app theme when the page's element is
 * set and whenever the trait collection changes, such as a system light/dark switch.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Xamarin.Essentials;
using UIKit;

[assembly: ExportRenderer(typeof(ContentPage), typeof(CarScannerXamarinForms.iOS.CustomRenderers.PageRenderer))]
namespace CarScannerXamarinForms.iOS.CustomRenderers
{
    public class PageRenderer : Xamarin.Forms.Platform.iOS.PageRenderer
    {
        protected override void OnElementChanged(VisualElementChangedEventArgs e)
        {
            base.OnElementChanged(e);

            SetAppTheme();
        }

        public override void TraitCollectionDidChange(UITraitCollection previousTraitCollection)
        {
            base.TraitCollectionDidChange(previousTraitCollection);
            SetAppTheme();
        }

        /// <summary>
        /// Forces the appearance settings based on values in the preference settings
        /// </summary>
        private void SetAppTheme()
        {
            Console.WriteLine ("Settings dark/light...");
            // -1 means no choice is stored; any other value is cast straight to OSAppTheme.
            var storedAppTheme = Preferences.Get ("AppTheme", -1);
            if (storedAppTheme != -1)
            {
                VisualElement parent = this.Element;
                // Climbs to the topmost VisualElement so the theme is set on the root of the page
                // tree, not just on this page.
                while(parent.Parent is VisualElement)
                    parent = parent.Parent as VisualElement;
                    
                // If the root has no renderer yet, the stored theme is not applied on this pass.
                var parentRenderer = Xamarin.Forms.Platform.iOS.Platform.GetRenderer (parent);
                if(parentRenderer != null)
                    parentRenderer.Element.SetAppTheme ((OSAppTheme)storedAppTheme);
            }
            else
            {
                //Default to followSystem when there's no setting stored (e.g. first app start)
                NativeView.Window?.OverrideUserInterfaceStyle = UIUserInterfaceStyle.Unspecified;
            }
        }

    }
}
