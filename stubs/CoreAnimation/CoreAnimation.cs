// Stand-in for Xamarin.iOS CoreAnimation: the layers behind the views, with the members the project sets and reads.
using CoreGraphics;
using Foundation;

namespace CoreAnimation
{
	public partial class CALayer : NSObject
	{
		public CGRect Frame { get; set; }
		public CGRect Bounds => new CGRect(0, 0, Frame.Width, Frame.Height);
		public bool MasksToBounds { get; set; }

		public void SetNeedsDisplay() { }
	}

	public partial class CAGradientLayer : CALayer
	{
		public CGColor[] Colors { get; set; }
		public NSNumber[] Locations { get; set; }
		public CGPoint StartPoint { get; set; }
		public CGPoint EndPoint { get; set; }
	}
}
