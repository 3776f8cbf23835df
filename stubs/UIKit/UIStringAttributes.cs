// Stand-in for Xamarin.iOS UIKit/Foundation attributed strings: attributes (such as a link) over ranges of the text,
// as the project adds them and the text system reads them.
using System.Collections.Generic;
using Foundation;

namespace UIKit
{
	public static partial class UIStringAttributeKey
	{
		public static readonly NSString Link = new NSString("NSLink");
	}
}

namespace Foundation
{
	public partial class NSAttributedString
	{
		protected readonly List<(NSString Name, NSObject Value, NSRange Range)> attributes = new List<(NSString, NSObject, NSRange)>();

		public NSObject GetAttribute(NSString attribute, nint location, out NSRange effectiveRange)
		{
			foreach (var a in attributes)
			{
				if (a.Name.Equals(attribute) && location >= a.Range.Location && location < a.Range.Location + a.Range.Length)
				{
					effectiveRange = a.Range;
					return a.Value;
				}
			}
			effectiveRange = new NSRange(0, 0);
			return null;
		}
	}

	public partial class NSMutableAttributedString : NSAttributedString
	{
		public NSMutableAttributedString(string str) : base(str) { }

		public void AddAttribute(NSString attributeName, NSObject value, NSRange range) => attributes.Add((attributeName, value, range));
	}
}
