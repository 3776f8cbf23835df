// Stand-in for Xamarin.iOS ObjCRuntime Class: the native class of a managed type (a view's layer class).
using System;

namespace ObjCRuntime
{
	public partial class Class
	{
		public Class(Type type) { Type = type; }

		internal Type Type { get; }
	}
}
