// Stand-in for Xamarin.iOS UIKit scenes: the scene types a scene delegate is declared with (the stand-in host has no
// scene manifest and connects no scene).
using Foundation;

namespace UIKit
{
	public partial class UIScene : UIResponder
	{
	}

	public partial class UISceneSession : NSObject
	{
	}

	public partial class UISceneConnectionOptions : NSObject
	{
	}

	public partial class UISceneDelegate : UIResponder
	{
		public virtual void WillConnect(UIScene scene, UISceneSession session, UISceneConnectionOptions connectionOptions) { }
	}

	public partial class UIWindowSceneDelegate : UISceneDelegate
	{
		public virtual UIWindow Window { get; set; }
	}
}
