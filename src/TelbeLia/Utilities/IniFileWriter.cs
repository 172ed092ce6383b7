using System.IO;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Sets values of a configuration file in INI format.
	/// </summary>
	public class IniFileWriter
	{
		private string m_fileName;

		/// <summary>
		/// Opens fileName: with FileMode.Open it must exist, with the other modes it is made
		/// when missing (FileMode.Create and Truncate empty it). False when it can't be opened.
		/// </summary>
		public bool OpenFile(string fileName, FileMode mode)
		{
			try
			{
				using (new FileStream(fileName, mode, FileAccess.ReadWrite))
				{
				}
			}
			catch (IOException)
			{
				return false;
			}
			catch (System.UnauthorizedAccessException)
			{
				return false;
			}
			m_fileName = fileName;
			return true;
		}

		/// <summary>
		/// Sets key of section to value in the open file. False when no file is open or it
		/// can't be written.
		/// </summary>
		public bool SetData(string section, string key, string value)
		{
			return m_fileName != null && Win32Api.WritePrivateProfileString(section, key, value, m_fileName);
		}

		/// <summary>
		/// Closes the file.
		/// </summary>
		public void CloseFile()
		{
			m_fileName = null;
		}
	}
}
