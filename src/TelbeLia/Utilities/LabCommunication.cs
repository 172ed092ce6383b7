using System.Net;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// The lab's FTP communication as a whole: tells whether transfers of FTPAgent are running
	/// and cancels them (asked when the program closes).
	/// </summary>
	public class LabCommunication
	{
		/// <summary>
		/// True while an FTP transfer runs.
		/// </summary>
		public bool Working()
		{
			return FTPAgent.GetRunningRequests().Length > 0;
		}

		/// <summary>
		/// True while an FTP upload runs.
		/// </summary>
		public bool Uploading()
		{
			foreach (FtpWebRequest request in FTPAgent.GetRunningRequests())
			{
				if (request.Method == WebRequestMethods.Ftp.UploadFile)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Aborts the running FTP transfers; each ends as failed.
		/// </summary>
		public void CancelOperation()
		{
			foreach (FtpWebRequest request in FTPAgent.GetRunningRequests())
			{
				request.Abort();
			}
		}
	}
}
