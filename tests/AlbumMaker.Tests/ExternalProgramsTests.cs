using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlbumMaker.Dialogs;
using AlbumMaker.Utils;
using TelbeLia.Utilities;
using Xunit;

namespace AlbumMaker.Tests
{
	/// <summary>
	/// The jobs that end in an external program next to AlbumMaker: the FTP uploader (an internet
	/// order's upload, Order > Start Uploader) and the price editor (Lab > Prices). The program's
	/// folder, Application.StartupPath, is the test host's under dotnet test: the programs and the
	/// uploader's settings, pointing at the test FTP server, are put there for a test and taken
	/// away after it.
	/// </summary>
	[Collection("Jobs")]
	public class ExternalProgramsTests : IDisposable
	{
		private readonly JobsFixture m_program;
		private readonly CommonData m_data;
		private readonly Dictionary<string, byte[]> m_replaced = new Dictionary<string, byte[]>();
		private readonly string m_input = Path.Combine(Application.StartupPath, "FTP_Input");

		public ExternalProgramsTests(JobsFixture program)
		{
			m_program = program;
			m_data = program.CommonData;
			foreach (string name in new string[] { "FTPUploader.exe", "PricesApplication.exe" })
			{
				Put(name, File.ReadAllBytes(Path.Combine(program.Output, name)));
			}
		}

		/// <summary>Writes a file into the program folder, keeping what it replaces.</summary>
		private void Put(string name, byte[] content)
		{
			string path = Path.Combine(Application.StartupPath, name);
			if (!m_replaced.ContainsKey(path))
			{
				m_replaced[path] = File.Exists(path) ? File.ReadAllBytes(path) : null;
			}
			File.WriteAllBytes(path, content);
		}

		public void Dispose()
		{
			foreach (KeyValuePair<string, byte[]> file in m_replaced)
			{
				if (file.Value == null)
				{
					File.Delete(file.Key);
				}
				else
				{
					File.WriteAllBytes(file.Key, file.Value);
				}
			}
			if (Directory.Exists(m_input))
			{
				Directory.Delete(m_input, true);
			}
		}

		/// <summary>The test FTP server, and FTPConfig.ini pointing the uploader at it with password.</summary>
		private FtpTestServer StartServer(string password)
		{
			string root = Path.Combine(m_program.Temp, Path.GetRandomFileName());
			Directory.CreateDirectory(root);
			FtpTestServer server = new FtpTestServer(root, "lab", "secret");
			Put("FTPConfig.ini", System.Text.Encoding.UTF8.GetBytes("[FTP_SETTINGS]\r\nHOST_NAME=127.0.0.1\r\nPORT=" + server.Port +
				"\r\nUSER_NAME=lab\r\nPASSWORD=" + password + "\r\n"));
			return server;
		}

		/// <summary>
		/// An album made and opened, then ordered through the order dialog: the internet order
		/// that the dialog chooses when the uploader is set up, finished (FinishOrder). The orders
		/// are saved in a folder of the test (AlbumMaker.ini's BASE_SUBMIT_FOLDER). Returns its number.
		/// </summary>
		private string OrderOverTheInternet()
		{
			string ini = Path.Combine(Application.StartupPath, "AlbumMaker.ini");
			Put("AlbumMaker.ini", File.ReadAllBytes(ini));
			File.AppendAllText(ini, "\r\nBASE_SUBMIT_FOLDER=" + Path.Combine(m_program.Temp, "Submitted") + "\r\n");
			Assert.True(m_data.LocalConfig.ReadFromFile(ini));
			string number = new JobsTests(m_program).MakeAndOpenAlbum(1, 1, 1);
			using (SubmitDlg dialog = new SubmitDlg(m_data))
			{
				dialog.Show();
				Assert.True(((RadioButton)dialog.Controls.Find("radInternetOrder", true)[0]).Checked);
				Assert.True((bool)typeof(SubmitDlg).GetMethod("FinishOrder", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, null));
			}
			return number;
		}

		private static bool WaitFor(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.ElapsedMilliseconds < 20000)
			{
				Thread.Sleep(100);
			}
			return condition();
		}

		[Fact]
		public void InternetOrderIsUploadedWholeToTheLabsServer()
		{
			using (m_program.NoModalBox())
			using (FtpTestServer server = StartServer("secret"))
			{
				string number = OrderOverTheInternet();
				// The uploader sends the order and takes it out of its input folder.
				Assert.True(WaitFor(() => !Directory.Exists(Path.Combine(m_input, number))));
				// The lab finds it whole on its server, as its loader checks it.
				Assert.True(AlbumOrderLoader.FtpOrderUtil.CheckFtpOrderFilesCRC(Path.Combine(server.Root, number), false, true, false));
			}
		}

		[Fact]
		public void OrderRefusedAtLogInWaitsUntilStartUploaderSendsIt()
		{
			using (m_program.NoModalBox())
			using (FtpTestServer server = StartServer("wrong"))
			{
				string number = OrderOverTheInternet();
				Assert.True(WaitFor(() => Array.IndexOf(server.Commands, "PASS ***") >= 0));
				Thread.Sleep(1000);
				Assert.True(Directory.Exists(Path.Combine(m_input, number)));
				Assert.Empty(Directory.GetFileSystemEntries(server.Root));

				// Set up right, Order > Start Uploader sends the order that waited.
				Put("FTPConfig.ini", System.Text.Encoding.UTF8.GetBytes(File.ReadAllText(Path.Combine(Application.StartupPath, "FTPConfig.ini")).Replace("wrong", "secret")));
				((MenuItem)typeof(MainForm).GetField("miStartFTPUploader", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_program.MainForm)).PerformClick();
				Assert.True(WaitFor(() => !Directory.Exists(Path.Combine(m_input, number))));
				Assert.True(AlbumOrderLoader.FtpOrderUtil.CheckFtpOrderFilesCRC(Path.Combine(server.Root, number), false, true, false));
			}
		}

		[Fact]
		public void LabPricesWritesThePricesFileAndRunsThePriceEditor()
		{
			// The lab's start behind the licence check (CommonData(true) stops at it; its box is
			// closed), then as Initialize goes on past it: the database opened, its configuration
			// read, the folders made absolute (here in a temp folder).
			CommonData lab = JobsFixture.StartLab();
			string folder = Path.Combine(m_program.Temp, Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			lab.DataBase.ConnectionString = "Driver=SQLite3;Database=" + Path.Combine(folder, "lab.db");
			Assert.True(lab.DataBase.Open());
			Assert.True(new TelbeLia.Database.DBCommonConfig(lab.DataBase.Handle).ReadConfig(lab.ConfigData));
			lab.ConfigData.RelativeToAbsoluteFolders(folder);
			Directory.CreateDirectory(lab.ConfigData.CommonDataFolder);
			Directory.CreateDirectory(lab.ConfigData.CommonConfigFolder);

			// Lab > Prices: the prices file written from the database, then the price editor run;
			// without the editor the job stops at a message box.
			using (m_program.NoModalBox())
			{
				new ConfigUtils(lab).ShowPricesApplication();
			}
			string prices = Path.Combine(lab.ConfigData.CommonDataFolder, ConfigUtils.PRICES_FILE_NAME);
			Assert.True(new TelbeLia.Files.PricesFile().ReadPrices(prices));
		}
	}
}
