namespace TelbeLia.Objects
{
	/// <summary>
	/// An output set of the lab: a paper size the lab prints on.
	/// </summary>
	public class OutputSetData
	{
		protected long m_id = 0;
		protected double m_width = 0;
		protected double m_height = 0;
		protected string m_cmDisplay = string.Empty;
		protected string m_inchDisplay = string.Empty;
		protected int m_ordering = 0;

		/// <summary>Database id of the output set.</summary>
		public long ID
		{
			get { return m_id; }
			set { m_id = value; }
		}
		/// <summary>Paper width (the longer side).</summary>
		public double Width
		{
			get { return m_width; }
			set { m_width = value; }
		}
		/// <summary>Paper height.</summary>
		public double Height
		{
			get { return m_height; }
			set { m_height = value; }
		}
		/// <summary>Name shown when sizes are shown in centimeters.</summary>
		public string CmDisplay
		{
			get { return m_cmDisplay; }
			set { m_cmDisplay = value; }
		}
		/// <summary>Name shown when sizes are shown in inches.</summary>
		public string InchDisplay
		{
			get { return m_inchDisplay; }
			set { m_inchDisplay = value; }
		}
		/// <summary>Position of the output set in the lists.</summary>
		public int Ordering
		{
			get { return m_ordering; }
			set { m_ordering = value; }
		}
	}
}
