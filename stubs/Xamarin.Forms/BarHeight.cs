// Stand-in for Xamarin.Forms: the bar height of NavigationPage and TabbedPage that the status bar service sets.
namespace Xamarin.Forms
{
	public partial class NavigationPage
	{
		public int BarHeight { get; set; }
	}

	public partial class TabbedPage
	{
		public int BarHeight { get; set; }
	}
}
