// Stand-in for Xamarin.iOS NetworkExtension: the hotspot configuration manager that joins a Wi-Fi network. The Wi-Fi
// is plain: the host sets the network the device is on, whether the user refuses and a failure the OS reports.
using System.Text;
using System.Threading.Tasks;
using Foundation;

namespace NetworkExtension
{
	public enum NEHotspotConfigurationError : long { Invalid, InvalidSsid, UserDenied, Internal, AlreadyAssociated }

	public class NEHotspotConfiguration : NSObject
	{
		public NEHotspotConfiguration(string ssid, string passphrase, bool isWep) { Ssid = ssid; Passphrase = passphrase; }

		public string Ssid { get; }
		public string Passphrase { get; }
		public bool JoinOnce { get; set; }
	}

	public class NEHotspotConfigurationManager : NSObject
	{
		public static NEHotspotConfigurationManager SharedManager { get; } = new NEHotspotConfigurationManager();

		/// <summary>The network the device is on.</summary>
		public string JoinedSsid { get; set; }

		/// <summary>Whether the user refuses when asked to join.</summary>
		public bool UserRefuses { get; set; }

		/// <summary>A failure the OS reports when asked to join, if any.</summary>
		public NEHotspotConfigurationError? Failure { get; set; }

		public Task ApplyConfigurationAsync(NEHotspotConfiguration configuration)
		{
			NEHotspotConfigurationError? error;
			if (string.IsNullOrEmpty(configuration.Ssid) || Encoding.UTF8.GetByteCount(configuration.Ssid) > 32)
				error = NEHotspotConfigurationError.InvalidSsid;
			else if (configuration.Ssid == JoinedSsid)
				error = NEHotspotConfigurationError.AlreadyAssociated;
			else if (UserRefuses)
				error = NEHotspotConfigurationError.UserDenied;
			else
				error = Failure;

			if (error != null)
				return Task.FromException(new NSErrorException(new NSError(new NSString("NEHotspotConfigurationErrorDomain"), (nint)(long)error.Value)));
			JoinedSsid = configuration.Ssid;
			return Task.CompletedTask;
		}
	}
}
