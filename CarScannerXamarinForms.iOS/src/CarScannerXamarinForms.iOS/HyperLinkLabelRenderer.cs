/*
 * Renders HyperLinkLabel as a left-aligned, multi-line, black, 14-point UILabel whose text is
 * passed through GetFormattedEmail to build its attributed text.
 */
using CarScannerXamarinForms.iOS;
using UIKit;
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;
using Foundation;

[assembly: ExportRenderer(typeof(CarScannerXamarinForms.HyperLinkLabel), typeof(HyperLinkLabelRenderer))]
namespace CarScannerXamarinForms.iOS
{
    public class HyperLinkLabelRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            // No native label exists yet, so there is nothing to style.
            if (Control is null)
                return;

            Control.Text = e.NewElement.Text;
            // Setting AttributedText after Text replaces the plain text with the formatted
            // version.
            Control.AttributedText = NSAttributedStringExtensions.GetFormattedEmail(Control.Text, 0);
            Control.LayoutMargins = new UIEdgeInsets(0, 0, 0, 0);
            Control.TextAlignment = UITextAlignment.Left;
            // Zero lets the label use as many lines as the text needs.
            Control.Lines = 0;
            Control.LineBreakMode = UILineBreakMode.TailTruncation;
            Control.Font = UIFont.SystemFontOfSize(14);
            Control.TextColor = UIColor.Black;
        }
    }
}
