// Stand-in for Xamarin.iOS UIKit: the table view and its cells, on which the cell renderers put their cells.
namespace UIKit
{
	public partial class UITableView : UIView
	{
	}

	public partial class UITableViewCell : UIView
	{
	}
}
