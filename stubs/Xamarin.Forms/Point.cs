// Stand-in for Xamarin.Forms: the Point struct that the gesture event args carry.
namespace Xamarin.Forms
{
	public partial struct Point
	{
		public Point(double x, double y) { X = x; Y = y; }
		public double X { get; set; }
		public double Y { get; set; }
		/// <summary>
		/// Rounds to two decimals; Xamarin.Forms prints the full values.
		/// </summary>
		public override string ToString() => $"{{X={X:0.##} Y={Y:0.##}}}";
	}
}
