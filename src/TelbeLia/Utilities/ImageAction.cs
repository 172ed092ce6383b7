using System;
using System.Globalization;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The actions kept with a picture element, one string each: a type word and its parameters,
	/// separated by spaces. "Flip h v" (0 or 1 for each direction), "Rotate n" (a RotationType
	/// value) and "ManualCrop left top right bottom" (percent of the image cut from each side).
	/// </summary>
	public static class ImageAction
	{
		private const string FLIP = "Flip";
		private const string MANUAL_CROP = "ManualCrop";

		/// <summary>
		/// The type word of an action ("Flip", "Rotate", "ManualCrop"); empty for an empty action.
		/// </summary>
		public static string GetActionType(string action)
		{
			if (string.IsNullOrEmpty(action))
				return string.Empty;
			return action.Trim().Split(' ')[0];
		}

		/// <summary>
		/// Reads the four percentages of a "ManualCrop" action. False, with the values left as they
		/// were, for any other action or a malformed one.
		/// </summary>
		public static bool GetCropParams(string action, ref double left, ref double top, ref double right, ref double bottom)
		{
			string[] parts = Split(action, MANUAL_CROP, 5);
			double[] values = new double[4];
			if (parts == null)
				return false;
			for (int i = 0; i < values.Length; i++)
			{
				if (!double.TryParse(parts[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
					return false;
			}
			left = values[0];
			top = values[1];
			right = values[2];
			bottom = values[3];
			return true;
		}

		/// <summary>
		/// Reads the horizontal and vertical flags of a "Flip" action. False, with the flags left
		/// as they were, for any other action or a malformed one.
		/// </summary>
		public static bool GetFlipParam(string action, ref bool flipH, ref bool flipV)
		{
			string[] parts = Split(action, FLIP, 3);
			int h, v;
			if (parts == null || !int.TryParse(parts[1], out h) || !int.TryParse(parts[2], out v))
				return false;
			flipH = h > 0;
			flipV = v > 0;
			return true;
		}

		/// <summary>
		/// The "ManualCrop" action for the given percentages cut from each side.
		/// </summary>
		public static string GetManualCropStr(double left, double top, double right, double bottom)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4}", MANUAL_CROP, left, top, right, bottom);
		}

		// The words of action when it has the type and the number of words asked, else null.
		private static string[] Split(string action, string type, int count)
		{
			if (GetActionType(action) != type)
				return null;
			string[] parts = action.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			return parts.Length == count ? parts : null;
		}
	}
}
