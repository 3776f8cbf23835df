// Stand-in for Xamarin.iOS UIKit: a view's layer, made from the class its view type exports as "layerClass"
// (a CALayer where none is), and the layer drawing a view takes part in.
using System;
using System.Linq;
using System.Reflection;
using CoreAnimation;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public partial class UIView
	{
		CALayer layer;

		public CALayer Layer
		{
			get
			{
				if (layer == null)
				{
					var layerClass = GetType().GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
						.FirstOrDefault(m => m.GetCustomAttribute<ExportAttribute>()?.Selector == "layerClass");
					var type = (layerClass?.Invoke(null, null) as ObjCRuntime.Class)?.Type ?? typeof(CALayer);
					layer = (CALayer)Activator.CreateInstance(type);
				}
				return layer;
			}
		}

		public virtual void SetNeedsDisplay() { }

		public virtual void WillDrawLayer(CALayer layer) { }

		public virtual void DrawLayer(CALayer layer, CGContext context) { }
	}
}
