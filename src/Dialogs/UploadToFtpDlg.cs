using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// Uploads a file made for a customer version (an update, a configuration, prices) to the
	/// lab's update server, the lab's FTP account where AlbumMakerUpdateManager looks for the
	/// newest updates, and can remove the older versions of the file from there.
	/// </summary>
	public partial class UploadToFtpDlg : Form
	{
		private string m_filePath;
		private bool m_removeOlder;
		private string m_versionFilter;
		private bool m_useRelativePath;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public UploadToFtpDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Offers to upload filePath, made for versionConfig, with the lab's FTP account (its own
		/// folder unless another is typed). With removeOlder, the other files there matching
		/// versionFilter (wildcards * and ?, e.g. "Prices*.dat") are removed after the upload.
		/// </summary>
		public UploadToFtpDlg(CommonData commonData, CustomerVersionConfig versionConfig, string filePath, bool removeOlder, string versionFilter)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			m_filePath = filePath;
			m_removeOlder = removeOlder;
			m_versionFilter = versionFilter;
			txtVersion.Text = versionConfig.DefaultName;
			txtFile.Text = filePath;
			txtHost.Text = commonData.ConfigData.FtpAddress;
			numPort.Value = Math.Max(numPort.Minimum, Math.Min(numPort.Maximum, commonData.ConfigData.FtpPort));
			txtUser.Text = commonData.ConfigData.FtpUser;
			txtPassword.Text = commonData.ConfigData.FtpPwd;
			m_useRelativePath = commonData.ConfigData.FtpUseRelativePath;
		}

		/// <summary>
		/// True when name matches filter, whose * stands for any text and ? for one character.
		/// </summary>
		private static bool MatchesFilter(string name, string filter)
		{
			string pattern = "^" + Regex.Escape(filter).Replace("\\*", ".*").Replace("\\?", ".") + "$";
			return Regex.IsMatch(name, pattern, RegexOptions.IgnoreCase);
		}

		private void Report(string line)
		{
			txtLog.AppendText(line + Environment.NewLine);
		}

		private void btnUpload_Click(object sender, EventArgs e)
		{
			FTPSettings settings = new FTPSettings();
			settings.FTPHost = txtHost.Text.Trim();
			settings.FTPPort = (int)numPort.Value;
			settings.FTPUserName = txtUser.Text;
			settings.FTPPassword = txtPassword.Text;
			settings.FTPWorkDir = txtFolder.Text.Trim();
			settings.FTPUseRelativePath = m_useRelativePath;
			FTPAgent agent = FTPAgent.CreateAlbumMakerFTPAgent(settings);

			Cursor = Cursors.WaitCursor;
			btnUpload.Enabled = false;
			string fileName = Path.GetFileName(m_filePath);
			bool uploaded = FTPAgent.TransferFileEx(agent, m_filePath, string.Empty, false, false);
			Report(fileName + ": " + (uploaded ? "OK" : agent.LastError));
			if (uploaded && m_removeOlder)
			{
				RemoveOlder(agent, fileName);
			}
			btnUpload.Enabled = !uploaded;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Removes from the server folder the files matching the version filter other than
		/// keepName. The agent removes a server file only as the source of a download, so each is
		/// fetched into a temporary folder that is deleted afterwards.
		/// </summary>
		private void RemoveOlder(FTPAgent agent, string keepName)
		{
			List<string> names = agent.ListFiles();
			if (names == null)
			{
				Report(agent.LastError);
				return;
			}
			string tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(tempFolder);
			foreach (string name in names)
			{
				if (string.Compare(name, keepName, StringComparison.OrdinalIgnoreCase) != 0 && MatchesFilter(name, m_versionFilter))
				{
					bool removed = FTPAgent.TransferFileEx(agent, name, tempFolder, true, true);
					Report("- " + name + ": " + (removed ? "OK" : agent.LastError));
				}
			}
			FileSupport.DeleteDirectory(tempFolder, false, true);
		}
	}
}
