using Foundation;
using UIKit;

using CoreAnimation;
using CoreGraphics;

using System;
using System.Runtime.CompilerServices;

namespace CALVINEX.Gestures.iOS.EventArgs
{
	/// <summary>
	/// iOS Event Arguments helper
	/// </summary>
	public static class iOSEventArgsHelper
	{
		/// <summary>
		/// The mouse source.
		/// </summary>
		private readonly static TouchSource[] MouseSource;

		/// <summary>
		/// Initializes the <see cref="T:MR.Gestures.iOS.EventArgs.iOSEventArgsHelper"/> class.
		/// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
		static iOSEventArgsHelper()
		{
		}
	}
}
