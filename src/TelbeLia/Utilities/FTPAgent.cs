using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using TelbeLia.Objects;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Transfers files to and from a folder of an FTP server (FtpWebRequest, binary, passive).
	/// </summary>
	public class FTPAgent
	{
		// The requests being served now, of every agent (LabCommunication watches them).
		private static readonly List<FtpWebRequest> m_running = new List<FtpWebRequest>();

		protected FTPSettings m_settings;
		protected string m_lastError = string.Empty;

		protected FTPAgent(FTPSettings settings)
		{
			m_settings = settings;
		}

		/// <summary>
		/// An agent working in settings.FTPWorkDir of the server of settings.
		/// </summary>
		public static FTPAgent CreateAlbumMakerFTPAgent(FTPSettings settings)
		{
			return new FTPAgent(settings);
		}

		/// <summary>
		/// Downloads the server file source (in the work folder) to the local path target (into
		/// the folder target under the same name when target is a folder), or uploads the local
		/// file source to the work folder under the name target (its own name when target is
		/// empty). The source is deleted after the transfer when deleteSource is set. False when
		/// the transfer fails; agent.LastError tells why.
		/// </summary>
		public static bool TransferFileEx(FTPAgent agent, string source, string target, bool deleteSource, bool download)
		{
			bool done = download ? agent.Download(source, target) : agent.Upload(source, target);
			if (done && deleteSource)
			{
				done = download
					? agent.Try(delegate { agent.Run(WebRequestMethods.Ftp.DeleteFile, agent.m_settings.FTPWorkDir, source, null, null); })
					: agent.Try(delegate { File.Delete(source); });
			}
			return done;
		}

		/// <summary>
		/// Why the last operation failed (empty after a success).
		/// </summary>
		public string LastError
		{
			get { return m_lastError; }
		}

		/// <summary>
		/// Uploads the local file localPath to the work folder as remoteName (its own name when
		/// empty), making the work folder when the server lacks it.
		/// </summary>
		internal bool Upload(string localPath, string remoteName)
		{
			if (string.IsNullOrEmpty(remoteName))
			{
				remoteName = Path.GetFileName(localPath);
			}
			Action<FtpWebRequest> send = delegate(FtpWebRequest request)
			{
				using (FileStream input = File.OpenRead(localPath))
				using (Stream output = request.GetRequestStream())
				{
					input.CopyTo(output);
				}
			};
			try
			{
				Run(WebRequestMethods.Ftp.UploadFile, m_settings.FTPWorkDir, remoteName, send, null);
			}
			catch (WebException ex)
			{
				FtpWebResponse response = ex.Response as FtpWebResponse;
				if (response == null || response.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable || !MakeWorkDir())
				{
					m_lastError = ex.Message;
					return false;
				}
				return Try(delegate { Run(WebRequestMethods.Ftp.UploadFile, m_settings.FTPWorkDir, remoteName, send, null); });
			}
			catch (Exception ex)
			{
				m_lastError = ex.Message;
				return false;
			}
			m_lastError = string.Empty;
			return true;
		}

		/// <summary>
		/// Downloads remoteName of the work folder to localPath (into it under remoteName when
		/// localPath is a folder). A failed download leaves no partial file.
		/// </summary>
		internal bool Download(string remoteName, string localPath)
		{
			if (Directory.Exists(localPath))
			{
				localPath = Path.Combine(localPath, Path.GetFileName(remoteName));
			}
			bool done = Try(delegate
			{
				Run(WebRequestMethods.Ftp.DownloadFile, m_settings.FTPWorkDir, remoteName, null, delegate(FtpWebResponse response)
				{
					using (Stream input = response.GetResponseStream())
					using (FileStream output = File.Create(localPath))
					{
						input.CopyTo(output);
					}
				});
			});
			if (!done && File.Exists(localPath))
			{
				File.Delete(localPath);
			}
			return done;
		}

		/// <summary>
		/// Names of the files of the work folder; null when it can't be listed.
		/// </summary>
		internal List<string> ListFiles()
		{
			List<string> names = new List<string>();
			bool done = Try(delegate
			{
				Run(WebRequestMethods.Ftp.ListDirectory, m_settings.FTPWorkDir, null, null, delegate(FtpWebResponse response)
				{
					using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					{
						string line;
						while ((line = reader.ReadLine()) != null)
						{
							if (line.Trim().Length > 0)
							{
								names.Add(Path.GetFileName(line.Trim()));
							}
						}
					}
				});
			});
			return done ? names : null;
		}

		/// <summary>
		/// When remoteName of the work folder was last changed; DateTime.MinValue when unknown.
		/// </summary>
		internal DateTime GetFileTime(string remoteName)
		{
			DateTime time = DateTime.MinValue;
			Try(delegate
			{
				Run(WebRequestMethods.Ftp.GetDateTimestamp, m_settings.FTPWorkDir, remoteName, null,
					delegate(FtpWebResponse response) { time = response.LastModified; });
			});
			return time;
		}

		/// <summary>
		/// The requests being served now, of every agent.
		/// </summary>
		internal static FtpWebRequest[] GetRunningRequests()
		{
			lock (m_running)
			{
				return m_running.ToArray();
			}
		}

		// Makes each level of the work folder that is missing; false when the last one fails.
		protected bool MakeWorkDir()
		{
			string[] levels = m_settings.FTPWorkDir.Replace('\\', '/').Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			bool made = levels.Length > 0;
			for (int i = 0; i < levels.Length; i++)
			{
				string parent = string.Join("/", levels, 0, i);
				string level = levels[i];
				made = Try(delegate { Run(WebRequestMethods.Ftp.MakeDirectory, parent, level, null, null); });
			}
			return made;
		}

		// Runs action; false with LastError set when it throws.
		protected bool Try(Action action)
		{
			try
			{
				action();
				m_lastError = string.Empty;
				return true;
			}
			catch (Exception ex)
			{
				m_lastError = ex.Message;
				return false;
			}
		}

		// Sends method on name in folder (on the folder itself when name is empty), send writing
		// the request's data and receive reading the answer. The request is listed as running
		// until it is done.
		protected void Run(string method, string folder, string name, Action<FtpWebRequest> send, Action<FtpWebResponse> receive)
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(GetUri(folder, name));
			request.Method = method;
			request.UseBinary = true;
			request.UsePassive = true;
			request.KeepAlive = false;
			if (!string.IsNullOrEmpty(m_settings.FTPUserName))
			{
				request.Credentials = new NetworkCredential(m_settings.FTPUserName, m_settings.FTPPassword);
			}
			lock (m_running)
			{
				m_running.Add(request);
			}
			try
			{
				if (send != null)
				{
					send(request);
				}
				using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
				{
					if (receive != null)
					{
						receive(response);
					}
				}
			}
			finally
			{
				lock (m_running)
				{
					m_running.Remove(request);
				}
			}
		}

		// ftp://host:port/ followed by the folder ("%2F" first when it is taken from the server's
		// root) and the name. A host given as a URI is taken as it is.
		protected Uri GetUri(string folder, string name)
		{
			string host = m_settings.FTPHost;
			string uri = host.Contains("://") ? host.TrimEnd('/') : string.Format("ftp://{0}:{1}", host, m_settings.FTPPort);
			string path = string.Empty;
			if (!string.IsNullOrEmpty(folder))
			{
				path = folder.Replace('\\', '/').Trim('/');
				if (!m_settings.FTPUseRelativePath && path.Length > 0)
				{
					path = "%2F" + path;
				}
			}
			if (!string.IsNullOrEmpty(name))
			{
				path = path.Length > 0 ? path + "/" + Uri.EscapeDataString(name) : Uri.EscapeDataString(name);
			}
			else if (path.Length > 0)
			{
				path += "/";
			}
			return new Uri(uri + "/" + path);
		}
	}
}
