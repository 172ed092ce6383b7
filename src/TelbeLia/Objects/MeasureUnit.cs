namespace TelbeLia.Objects
{
	/// <summary>
	/// Conversions between the units sizes are shown in.
	/// </summary>
	public static class MeasureUnit
	{
		private const double CM_PER_INCH = 2.54;

		/// <summary>
		/// The length cm (centimeters) in inches.
		/// </summary>
		public static double CmToInch(double cm)
		{
			return cm / CM_PER_INCH;
		}

		/// <summary>
		/// The length inch (inches) in centimeters.
		/// </summary>
		public static double InchToCm(double inch)
		{
			return inch * CM_PER_INCH;
		}
	}
}
