/*
 * Renders every DatePicker with a renderer that waits for the base to create the native text
 * field, then clears the leading and trailing shortcut button groups shown above the keyboard.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;

[assembly: ExportRenderer(typeof(DatePicker), typeof(CarScannerXamarinForms.iOS.CustomRenderers.FixDatePickerRenderer))]
namespace CarScannerXamarinForms.iOS.CustomRenderers
{
    class FixDatePickerRenderer : DatePickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);

            var input = (UITextField)this.Control;
            input.InputAssistantItem.LeadingBarButtonGroups = null;
            input.InputAssistantItem.TrailingBarButtonGroups = null;

        }
    }
}
