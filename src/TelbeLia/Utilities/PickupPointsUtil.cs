using System;
using System.Data;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The self-pickup points file (PickupPoints.dat next to the program): a DataSet written as
	/// XML, one table per group of points, one row per point.
	/// </summary>
	public static class PickupPointsUtil
	{
		/// <summary>
		/// The pickup points in fileName, or null when it can't be read.
		/// </summary>
		public static DataSet LoadPickupPoints(string fileName)
		{
			try
			{
				DataSet dataSet = new DataSet();
				dataSet.ReadXml(fileName);
				return dataSet;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
