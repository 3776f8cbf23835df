/*
 * Forms view that holds a gradient's colours and angle as bindable properties, so bindings and
 * styles can set them.
 */
using System.Collections.Generic;

namespace Xamarin.Forms.Essentials.Controls
{
    public class GradientLayer : View
    {
        /// <summary>
        /// The default is an empty array, so Colors reads as empty rather than null until it is
        /// set.
        /// </summary>
        public static readonly BindableProperty ColorsProperty = BindableProperty.Create(nameof(Colors), typeof(IList<Color>), typeof(GradientLayer), new Color[0]);

        public static readonly BindableProperty AngleProperty = BindableProperty.Create(nameof(Angle), typeof(double), typeof(GradientLayer), 0d);

        public IList<Color> Colors
        {
            get => (IList<Color>)GetValue(ColorsProperty);
            set => SetValue(ColorsProperty, value);
        }

        public double Angle
        {
            get => (double)GetValue(AngleProperty);
            set => SetValue(AngleProperty, value);
        }
    }
}
