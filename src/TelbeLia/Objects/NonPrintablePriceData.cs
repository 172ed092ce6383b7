using System;

namespace TelbeLia.Objects
{
	/// <summary>
	/// Price of a service of the order that is not printed: color correction or enhancement
	/// (for each picture of the album) and the CD of the pictures (for each CD).
	/// </summary>
	public class NonPrintablePriceData
	{
		/// <summary>
		/// The priced services.
		/// </summary>
		public enum NonPrintableTypes
		{
			/// <summary>Color correction of the pictures.</summary>
			ColorCorrection,
			/// <summary>Color enhancement of the pictures.</summary>
			ColorEnhancement,
			/// <summary>A CD of the album's pictures.</summary>
			CdOutput
		}

		protected NonPrintableTypes m_itemType = NonPrintableTypes.ColorCorrection;
		protected float m_price = 0f;

		/// <summary>
		/// The service priced.
		/// </summary>
		public NonPrintableTypes ItemType
		{
			get { return m_itemType; }
			set { m_itemType = value; }
		}
		/// <summary>
		/// Price of one unit of the service.
		/// </summary>
		public float Price
		{
			get { return m_price; }
			set { m_price = value; }
		}
	}
}
