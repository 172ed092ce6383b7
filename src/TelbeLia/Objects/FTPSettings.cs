using System;

namespace TelbeLia.Objects
{
	/// <summary>
	/// Where and how an FTP transfer connects: host, port, user, password and working folder.
	/// </summary>
	public class FTPSettings
	{
		/// <summary>
		/// How the data connection's port is chosen.
		/// </summary>
		public enum ConnectionMode
		{
			/// <summary>Any data port: only the control port is configured.</summary>
			cmNoDataPortControlled,
			/// <summary>Data ports are taken from a configured range.</summary>
			cmDataPortControlled
		}

		protected string m_ftpHost = string.Empty;
		protected int m_ftpPort = 21;
		protected string m_ftpUserName = string.Empty;
		protected string m_ftpPassword = string.Empty;
		protected string m_ftpWorkDir = string.Empty;
		protected bool m_ftpUseRelativePath = false;

		/// <summary>
		/// Host name or address of the FTP server.
		/// </summary>
		public string FTPHost
		{
			get { return m_ftpHost; }
			set { m_ftpHost = value; }
		}
		/// <summary>
		/// Control port of the FTP server.
		/// </summary>
		public int FTPPort
		{
			get { return m_ftpPort; }
			set { m_ftpPort = value; }
		}
		/// <summary>
		/// User name.
		/// </summary>
		public string FTPUserName
		{
			get { return m_ftpUserName; }
			set { m_ftpUserName = value; }
		}
		/// <summary>
		/// Password.
		/// </summary>
		public string FTPPassword
		{
			get { return m_ftpPassword; }
			set { m_ftpPassword = value; }
		}
		/// <summary>
		/// Server folder the transfer works in.
		/// </summary>
		public string FTPWorkDir
		{
			get { return m_ftpWorkDir; }
			set { m_ftpWorkDir = value; }
		}
		/// <summary>
		/// True when FTPWorkDir is relative to the login folder rather than to the server root.
		/// </summary>
		public bool FTPUseRelativePath
		{
			get { return m_ftpUseRelativePath; }
			set { m_ftpUseRelativePath = value; }
		}
	}
}
