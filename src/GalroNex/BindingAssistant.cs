/*
 * Holds a pair of double values named From and To.
 */
namespace GalroNex {
	internal class BindingAssistant
	{
		public double From { get; set; }
		public double To { get; set; }
	}
}
