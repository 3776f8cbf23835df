// Stand-in for Xamarin.iOS AppTrackingTransparency: the tracking prompt, answered at once with the user's answer, which
// is the host's part (denied unless the host or a test sets it).
using System;
using System.Threading.Tasks;

namespace AppTrackingTransparency
{
	public enum ATTrackingManagerAuthorizationStatus { NotDetermined, Restricted, Denied, Authorized }

	public static partial class ATTrackingManager
	{
		/// <summary>The host's part: what the user answers to the tracking prompt.</summary>
		public static ATTrackingManagerAuthorizationStatus UserAnswer { get; set; } = ATTrackingManagerAuthorizationStatus.Denied;

		/// <summary>
		/// Completes synchronously here; on iOS the answer arrives later.
		/// </summary>
		public static void RequestTrackingAuthorization(Action<ATTrackingManagerAuthorizationStatus> completion) => completion(UserAnswer);

		public static Task<ATTrackingManagerAuthorizationStatus> RequestTrackingAuthorizationAsync() => Task.FromResult(UserAnswer);
	}
}
