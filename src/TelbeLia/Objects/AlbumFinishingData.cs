namespace TelbeLia.Objects
{
	/// <summary>
	/// A finishing method an album type offers.
	/// </summary>
	public class AlbumFinishingData
	{
		protected string m_name = string.Empty;

		/// <summary>Name of the finishing method.</summary>
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}
	}
}
