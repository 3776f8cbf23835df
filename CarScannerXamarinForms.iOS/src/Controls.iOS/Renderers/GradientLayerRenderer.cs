using System;
using System.ComponentModel;

using CoreGraphics;

using Foundation;

using CoreAnimation;
using UIKit;

using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms.Essentials.Controls;

[assembly: Xamarin.Forms.ExportRenderer(typeof(GradientLayer), typeof(Controls.iOS.Renderers.GradientLayerRenderer))]
namespace Controls.iOS.Renderers
{
    public class GradientLayerRenderer : ViewRenderer<GradientLayer, UIView>
    {
        /// <summary>
        /// Makes the view's backing layer a CAGradientLayer, so the casts of Layer below hold.
        /// </summary>
        [Export("layerClass")]
        public static ObjCRuntime.Class LayerClass() => new ObjCRuntime.Class(typeof(CAGradientLayer));

        protected override void OnElementChanged(ElementChangedEventArgs<GradientLayer> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                if (Control == null)
                {
                    // Two placeholder slots until SetColors, just below, fills the real list.
                    var layer = (CAGradientLayer)Layer;
                    layer.Colors = new CGColor[2];
                    layer.Locations = new NSNumber[2];

                    e.NewElement.SizeChanged += (sender, args) =>
                    {
                        // Zero sizes are skipped so no gradient is built before the element is
                        // laid out.
                        if (sender is GradientLayer gl && gl.Width > 0 && gl.Height > 0)
                        {
                            var bounds = new CGRect(0, 0, gl.Width, gl.Height);
                            CreateGradient(bounds);
                        }
                    };
                }

                SetColors();
            }
        }

        public override void LayoutSubviews()
        {
            base.LayoutSubviews();

            // Keeps the layer frame equal to the element size and clips to it; zero sizes wait for
            // a real layout.
            if (Element.Width > 0 && Element.Height > 0)
            {
                var bounds = new CGRect(0, 0, Element.Width, Element.Height);
                Layer.Frame = bounds;
                Layer.MasksToBounds = true;
                Layer.SetNeedsDisplay();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == GradientLayer.ColorsProperty.PropertyName)
            {
                SetColors();
            }
            else if (e.PropertyName == GradientLayer.AngleProperty.PropertyName)
            {
                // Only marks a redraw; WillDrawLayer rebuilds the start and end points from the
                // new angle.
                SetNeedsDisplay();
            }

            base.OnElementPropertyChanged(sender, e);
        }

        private void SetColors()
        {
            var gl = (CAGradientLayer)Layer;
            var colors = new CGColor[Element.Colors.Count];

            for (int i = 0; i < Element.Colors.Count; i++)
            {
                var xfColor = Element.Colors[i];
                // Forms colour components are doubles from 0 to 1, the same range CGColor takes;
                // an empty list gives an empty array.
                colors[i] = new CGColor((nfloat)xfColor.R, (nfloat)xfColor.G, (nfloat)xfColor.B, (nfloat)xfColor.A);
            }
            gl.Colors = colors;

            SetNeedsDisplay();
        }

        public override void WillDrawLayer(CALayer layer)
        {
            // Acts only on this view's own layer, and only once the element has a size.
            if (layer != this.Layer || (Element.Width == 0 || Element.Height == 0))
                return;

            var bounds = new CGRect(0, 0, Element.Width, Element.Height);
            Layer.Frame = bounds;
            Layer.MasksToBounds = true;

            CreateGradient(bounds);
        }

        public override void DrawLayer(CALayer layer, CGContext context)
        {
            CreateGradient(layer.Bounds);
            SetNeedsDisplay();
        }

        private void CreateGradient(CGRect bounds)
        {
            // The empty rectangle is skipped; its zero width and height would be the divisors at
            // the end.
            if (!CGRect.Empty.Equals(bounds))
            {
                var gl = (CAGradientLayer)Layer;

                // Angle conversion from CSS to iOS
                var angle = (((Element.Angle + 90) % 360) + 360) % 360;
                // The double modulo above keeps angle in [0, 360) even for a negative Angle: -100
                // gives -10, then 350.
                var angleRad = angle * (System.Math.PI / 180);

                // Gradient line distance
                var gradLineLength = System.Math.Abs(bounds.Width * System.Math.Sin(angleRad)) + System.Math.Abs(bounds.Height * System.Math.Cos(angleRad));

                // Center point coordinates
                var midX = bounds.GetMidX();
                var midY = bounds.GetMidY();

                // Definition of the gradient line as an extended parallel to the real gradient line
                var gradLineStart = new CGPoint();
                var gradLineEnd = new CGPoint();

                // Each quarter turn centres an axis-aligned line of gradLineLength on the middle.
                // For 200x100 at angle 90 the length is 200·1 + 100·0 = 200, from (0, 50) to (200,
                // 50).
                if ((angle >= 0 && angle < 45) || (angle >= 315 && angle < 360))
                {
                    // Definition for the primary direction top to bottom
                    gradLineStart = new CGPoint(midX, midY - (gradLineLength / 2f));
                    gradLineEnd = new CGPoint(midX, (gradLineLength / 2f) + midY);
                }
                else if (angle >= 45 && angle < 135)
                {
                    // Definition for the primary direction left to right
                    gradLineStart = new CGPoint(midX - (gradLineLength / 2f), midY);
                    gradLineEnd = new CGPoint((gradLineLength / 2f) + midX, midY);
                }
                else if (angle >= 135 && angle < 225)
                {
                    // Definition for the primary direction bottom to top
                    gradLineStart = new CGPoint(midX, (gradLineLength / 2f) + midY);
                    gradLineEnd = new CGPoint(midX, midY - (gradLineLength / 2f));
                }
                else if (angle >= 225 && angle < 315)
                {
                    // Definition for the primary direction right to left
                    gradLineStart = new CGPoint((gradLineLength / 2f) + midX, midY);
                    gradLineEnd = new CGPoint(midX - (gradLineLength / 2f), midY);
                }

                // Scaling factors for projection of a point x onto the gradient line
                var gradLineDeltaX = (gradLineEnd.X - gradLineStart.X);
                var gradLineDeltaY = (gradLineEnd.Y - gradLineStart.Y);
                var gradLineLenSqr = (System.Math.Pow(gradLineDeltaX, 2) + System.Math.Pow(gradLineDeltaY, 2));
                if (gradLineLenSqr == 0f)
                    gradLineLenSqr = -1;
                // For any point P, (delta · P + gradLineDotProd) / |delta| is P's distance from
                // gradLineStart along the line, negative before it.
                var gradLineDotProd = -((gradLineStart.X * gradLineDeltaX) + (gradLineStart.Y * gradLineDeltaY));

                // Calculate the min and max gradient points
                nfloat gradLineStartProj = 0f;
                // The smallest corner distance becomes the new start and the largest the new end,
                // so the gradient spans the whole box.
                nfloat gradLineEndProj = 0f;

                /*
                * Calculate gradLineStartProj with one of the 4 corner points of the bounding box, which has a distance of 0.0 to gradLineStart.
                * The other corner points of the bounding box have a distance greater than 0.0 to gradLineStart.
                * The distance is the projection of an extended parallel gradient line onto the line which is orthogonal to the gradient line
                * and goes through gradLineStart.
                */

                // Use the left upper corner
                gradLineStartProj = ((gradLineDeltaX * 0f) + (gradLineDeltaY * 0f) + gradLineDotProd) / (nfloat)System.Math.Sqrt(gradLineLenSqr);

                // Use the right upper corner
                var x1 = (gradLineDeltaX * bounds.Width) + (gradLineDeltaY * 0f) + gradLineDotProd;
                var x2 = (nfloat)System.Math.Sqrt(gradLineLenSqr);
                var x = x1 / x2;
                if (x < gradLineStartProj)
                    gradLineStartProj = x;

                // Use the right lower corner
                x1 = (gradLineDeltaX * bounds.Width) + (gradLineDeltaY * bounds.Height) + gradLineDotProd;
                x2 = (nfloat)System.Math.Sqrt(gradLineLenSqr);
                x = x1 / x2;
                if (x < gradLineStartProj)
                    gradLineStartProj = x;

                // Use the left lower corner
                x1 = (gradLineDeltaX * 0f) + (gradLineDeltaY * bounds.Height) + gradLineDotProd;
                x2 = (nfloat)System.Math.Sqrt(gradLineLenSqr);
                x = x1 / x2;
                if (x < gradLineStartProj)
                    gradLineStartProj = x;

                /*
                * Calculate gradLineEndProj with one of the 4 corner points of the bounding box, which has a distance of 0.0 to gradLineEnd.
                * The other corner points of the bounding box have a distance greater than 0.0 to gradLineEnd.
                * The distance is the projection of an extended parallel gradient line onto the line which is orthogonal to the gradient line
                * and goes through gradLineEnd.
                */

                gradLineEndProj = ((gradLineDeltaX * 0f) + (gradLineDeltaY * 0f) + gradLineDotProd) / (nfloat)System.Math.Sqrt(gradLineLenSqr); // Use the left upper corner
                x1 = (gradLineDeltaX * bounds.Width) + (gradLineDeltaY * 0f) + gradLineDotProd; // Use the right upper corner
                x2 = (nfloat)System.Math.Sqrt(gradLineLenSqr);
                x = x1 / x2;
                if (x > gradLineEndProj)
                    gradLineEndProj = x;

                x1 = (gradLineDeltaX * bounds.Width) + (gradLineDeltaY * bounds.Height) + gradLineDotProd; // Use the right lower corner
                x2 = (nfloat)System.Math.Sqrt(gradLineLenSqr);
                x = x1 / x2;
                if (x > gradLineEndProj)
                    gradLineEndProj = x;

                x1 = (gradLineDeltaX * 0f) + (gradLineDeltaY * bounds.Height) + gradLineDotProd; // Use the left lower corner
                x2 = (nfloat)System.Math.Sqrt(gradLineLenSqr);
                x = x1 / x2;
                if (x > gradLineEndProj)
                    gradLineEndProj = x;

                // Move the gradient line start and end to the new calculated gradient points
                var currentGradLineStart = new CGPoint(
                    (gradLineStart.X + (gradLineStartProj * (gradLineEnd.X - gradLineStart.X) / (nfloat)System.Math.Sqrt(gradLineLenSqr))),
                    (gradLineStart.Y + (gradLineStartProj * (gradLineEnd.Y - gradLineStart.Y) / (nfloat)System.Math.Sqrt(gradLineLenSqr))));

                // Both points are gradLineStart moved along the unit direction by their corner
                // distance.
                var currentGradLineEnd = new CGPoint(
                    (gradLineStart.X + (gradLineEndProj * (gradLineEnd.X - gradLineStart.X) / (nfloat)System.Math.Sqrt(gradLineLenSqr))),
                    (gradLineStart.Y + (gradLineEndProj * (gradLineEnd.Y - gradLineStart.Y) / (nfloat)System.Math.Sqrt(gradLineLenSqr))));

                // Apply the gradient to the layer
                gl.Frame = bounds;
                // CAGradientLayer takes start and end in the layer's unit coordinates. In the
                // 200x100 example, corner distances 0, 200, 200, 0 keep the line at (0, 50)-(200,
                // 50), which becomes (0, 0.5)-(1, 0.5).
                gl.StartPoint = new CGPoint(currentGradLineStart.X / bounds.Width, currentGradLineStart.Y / bounds.Height);
                gl.EndPoint = new CGPoint(currentGradLineEnd.X / bounds.Width, currentGradLineEnd.Y / bounds.Height);
            }
        }
    }
}
