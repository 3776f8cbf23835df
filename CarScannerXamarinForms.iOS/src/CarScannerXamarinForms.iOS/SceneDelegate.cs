/*
 * Scene delegate exposed to Objective-C as SceneDelegate; its Window setter and WillConnect take
 * no action, so connecting a scene creates no window here.
 */
using CarScannerXamarinForms;
using Foundation;
using UIKit;

namespace CarScannerXamarinForms.iOS
{
    [Register("SceneDelegate")]
    public class SceneDelegate : UIWindowSceneDelegate
    {
		
		UIWindow window;

		public override UIWindow Window
		{
			set
			{
			}

		}
		public override void WillConnect(UIScene scene, UISceneSession session, UISceneConnectionOptions connectionOptions)
		{
		}

	}
}
