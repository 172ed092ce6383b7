namespace TelbeLia.Utilities
{
	/// <summary>
	/// The separators of the parts of the file names exchanged with the lab's FTP server (order
	/// uploads, updates). The lab's AlbumMakerCommonConfig.ini sets them at start.
	/// </summary>
	public static class UpdateManagerAgent
	{
		private static char m_ftpSeparatorA = '_';
		private static char m_ftpSeparatorB = '~';

		/// <summary>
		/// Separator between the parts of a name after its order number (or update id).
		/// </summary>
		public static char FTP_SEPARATOR_A
		{
			get { return m_ftpSeparatorA; }
			set { m_ftpSeparatorA = value; }
		}

		/// <summary>
		/// Separator ending the order number (or update id) at the start of a name.
		/// </summary>
		public static char FTP_SEPARATOR_B
		{
			get { return m_ftpSeparatorB; }
			set { m_ftpSeparatorB = value; }
		}
	}
}
