// Stand-in for Xamarin.iOS Foundation NSNumber: a boxed number, as the project declares arrays of it.
namespace Foundation
{
	public partial class NSNumber : NSObject
	{
	}
}
