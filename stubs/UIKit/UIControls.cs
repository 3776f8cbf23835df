// Stand-in for Xamarin.iOS UIKit: the native controls that the Forms renderers hold, with the members the project sets.
using System;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public partial struct UIEdgeInsets
	{
		public UIEdgeInsets(nfloat top, nfloat left, nfloat bottom, nfloat right) { Top = top; Left = left; Bottom = bottom; Right = right; }
		public nfloat Top, Left, Bottom, Right;
	}

	public enum UITextAlignment { Left, Center, Right, Justified, Natural }

	public enum UILineBreakMode { WordWrap, CharacterWrap, Clip, HeadTruncation, TailTruncation, MiddleTruncation }

	public partial class UILabel : UIView
	{
		/// <summary>
		/// Unlike UIKit's UILabel, which defaults to tail truncation and keeps Text and
		/// AttributedText in step, this stub starts at WordWrap and stores the two apart.
		/// </summary>
		public string Text { get; set; }
		public NSAttributedString AttributedText { get; set; }
		public UIEdgeInsets LayoutMargins { get; set; }
		public UITextAlignment TextAlignment { get; set; }
		public nint Lines { get; set; } = 1;
		public UILineBreakMode LineBreakMode { get; set; }
		public UIFont Font { get; set; }
		public UIColor TextColor { get; set; }
	}

	public partial class UIBarButtonItemGroup : NSObject
	{
	}

	public partial class UITextInputAssistantItem : NSObject
	{
		public UIBarButtonItemGroup[] LeadingBarButtonGroups { get; set; } = new UIBarButtonItemGroup[0];
		public UIBarButtonItemGroup[] TrailingBarButtonGroups { get; set; } = new UIBarButtonItemGroup[0];
	}

	public partial class UITextField : UIView
	{
		public string Text { get; set; }
		public string Placeholder { get; set; }
		public UITextInputAssistantItem InputAssistantItem { get; } = new UITextInputAssistantItem();
	}

	public partial class UITabBarController : UIViewController
	{
		public UIViewController[] ViewControllers { get; set; }
		public nint SelectedIndex { get; set; }
	}
}

namespace Foundation
{
	public partial class NSAttributedString : NSObject
	{
		public NSAttributedString(string str) { Value = str; }
		public string Value { get; }
		public override string Description => Value;
	}
}
