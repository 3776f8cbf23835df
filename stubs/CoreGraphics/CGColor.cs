// Stand-in for Xamarin.iOS CoreGraphics: colours and the drawing context, as the project makes and passes them.
namespace CoreGraphics
{
	public partial class CGColor
	{
		public CGColor(nfloat red, nfloat green, nfloat blue) : this(red, green, blue, 1) { }
		public CGColor(nfloat red, nfloat green, nfloat blue, nfloat alpha) { Components = new[] { red, green, blue, alpha }; }

		public nfloat[] Components { get; }
	}

	public partial class CGContext
	{
	}
}
