using MessageUI;
using Foundation;
using Xamarin.Forms;

namespace CarScannerXamarinForms.iOS.Common
{
	public class SendEmailWithFile
	{
		public void SendEmail(string file)
		{
		}
	}
}
