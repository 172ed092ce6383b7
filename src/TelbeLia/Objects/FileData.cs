namespace TelbeLia.Objects
{
	/// <summary>
	/// A file of a lab job, as the database holds it.
	/// </summary>
	public class FileData
	{
		protected long m_id = 0;

		/// <summary>Database id of the file.</summary>
		public long ID
		{
			get { return m_id; }
			set { m_id = value; }
		}
	}
}
