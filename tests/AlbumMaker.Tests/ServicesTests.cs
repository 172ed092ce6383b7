/*
 * Runs the program's network and packaging services against local test servers in temporary
 * folders. FTPAgent uploads into a work folder it creates and downloads back. The external order
 * uploader and the SMTP mail path are checked for their failure messages and for what reaches the
 * server. AlbumMakerUpdateManager picks the newest timestamped prices or content file. An album is
 * packed as a zip or as an FTP order folder and loaded back into a lab folder and a SQLite
 * database.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using TelbeLia.Database;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using Xunit;

namespace AlbumMaker.Tests
{
	public class ServicesTests
	{
		/// <summary>
		/// Gives a new random folder under the temp path for each call, so the tests never share
		/// files.
		/// </summary>
		private static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>
		/// The password is a parameter so the wrong-password case can reuse the same settings;
		/// paths are taken as relative to the login folder.
		/// </summary>
		private static FTPSettings Settings(FtpTestServer server, string password, string workDir)
		{
			return new FTPSettings { FTPHost = "127.0.0.1", FTPPort = server.Port, FTPUserName = "lab", FTPPassword = password, FTPWorkDir = workDir, FTPUseRelativePath = true };
		}

		[Fact]
		public void FtpAgentUploadsIntoANewWorkFolderAndDownloadsBack()
		{
			string root = NewFolder(), local = NewFolder();
			string payment = Path.Combine(local, "pay.txt");
			File.WriteAllText(payment, "order 17 paid");
			using (FtpTestServer server = new FtpTestServer(root, "lab", "secret"))
			{
				// The nested work folder "pay/in" does not exist on the server at this point.
				FTPAgent agent = FTPAgent.CreateAlbumMakerFTPAgent(Settings(server, "secret", "pay/in"));
				// The work folder is made on the server when it lacks it.
				Assert.True(FTPAgent.TransferFileEx(agent, payment, string.Empty, false, false), agent.LastError);
				Assert.Equal("order 17 paid", File.ReadAllText(Path.Combine(root, "pay", "in", "pay.txt")));

				// Downloaded into a folder, the file keeps its name; deleteSource removes it on the server.
				string back = NewFolder();
				Assert.True(FTPAgent.TransferFileEx(agent, "pay.txt", back, true, true), agent.LastError);
				Assert.Equal("order 17 paid", File.ReadAllText(Path.Combine(back, "pay.txt")));
				Assert.False(File.Exists(Path.Combine(root, "pay", "in", "pay.txt")));
				// Once the transfers have returned, a new LabCommunication reports no work in
				// progress.
				Assert.False(new LabCommunication().Working());

				// A missing file and a wrong password fail with the reason, leaving no partial file.
				Assert.False(FTPAgent.TransferFileEx(agent, "none.txt", Path.Combine(back, "none.txt"), false, true));
				Assert.NotEqual(string.Empty, agent.LastError);
				Assert.False(File.Exists(Path.Combine(back, "none.txt")));
				FTPAgent intruder = FTPAgent.CreateAlbumMakerFTPAgent(Settings(server, "wrong", "pay/in"));
				Assert.False(FTPAgent.TransferFileEx(intruder, payment, string.Empty, false, false));
				Assert.NotEqual(string.Empty, intruder.LastError);
			}
		}

		[Fact]
		public void OrderUploaderIsAnExternalProgramThatMustBeThere()
		{
			// The order file name holds the order number, a "~" separator and a date-like stamp.
			string input = NewFolder(), order = Path.Combine(NewFolder(), "17~20240101.zip");
			File.WriteAllText(order, "zip");
			// The order is put into the uploader's input folder; an uploader that is not there
			// does not start, and the message names it.
			string missing = Path.Combine(input, "FTPUploader.exe");
			// It returns false because the uploader program does not exist, but the order has
			// already been copied in, as the next line checks.
			Assert.False(FTPUploadOrderUtil.SubmitOrder("17", order, input, missing));
			Assert.True(File.Exists(Path.Combine(input, "17~20240101.zip")));
			Assert.Contains(missing, FTPUploadOrderUtil.LastMessage);
		}

		[Fact]
		public void TestMailOfASavedContentReachesTheSmtpServer()
		{
			// DefaultContentPath is static; an empty folder makes sure no saved content is found.
			MailContentUtil.DefaultContentPath = NewFolder();
			// With false, a missing content is not created and null comes back; with true, a new
			// one is made.
			Assert.Null(MailContentUtil.OpenMailContent("order", false));
			MailContentUtil content = MailContentUtil.OpenMailContent("order", true);
			content.Subject = "Your album";
			// A newline and angle brackets go into the body that is sent as HTML.
			content.Body = "Line one\nLine <two>";
			content.BodyType = MailBodyType.HTML_Trusted;
			content.CC = "copy@example.com";
			Assert.True(content.SaveContent());
			// Reopening from disk shows that SaveContent kept the body type.
			content = MailContentUtil.OpenMailContent("order", false);
			Assert.Equal(MailBodyType.HTML_Trusted, content.BodyType);

			using (SmtpTestSink sink = new SmtpTestSink())
			{
				MailUtil mail = new MailUtil("127.0.0.1", sink.Port, "lab@example.com", content);
				// Sending needs a To address. Until one is set, CanSendMail is false, the missing
				// item is reported as "To" and SendMailAsync refuses to start.
				Assert.False(mail.CanSendMail);
				Assert.Equal(new string[] { "To" }, mail.RequiredItemsForMailSend);
				Assert.False(mail.SendMailAsync());

				mail.ToEmail = "customer@example.com";
				// The send is asynchronous, so the test waits, for up to 20 seconds, for
				// SendCompleted before it inspects the sink.
				ManualResetEvent done = new ManualResetEvent(false);
				mail.SendCompleted += delegate { done.Set(); };
				Assert.True(mail.SendMailAsync(), mail.LastMessage);
				Assert.True(done.WaitOne(20000));
				Assert.False(mail.SendingMail);

				SmtpTestSink.Message message = Assert.Single(sink.Messages);
				Assert.Equal("lab@example.com", message.From);
				// The To address comes first, then the CC address saved in the content.
				Assert.Equal(new string[] { "customer@example.com", "copy@example.com" }, message.Recipients.ToArray());
				Assert.Contains("Subject: Your album", message.Data);
				Assert.Contains("text/html", message.Data);
			}
		}

		/// <summary>
		/// Each file's text is its own name, so a downloaded copy shows which file was picked; its
		/// write time is set as given.
		/// </summary>
		private static void Publish(string folder, string name, DateTime time)
		{
			string path = Path.Combine(folder, name);
			File.WriteAllText(path, name);
			File.SetLastWriteTimeUtc(path, time);
		}

		[Fact]
		public void NewestPricesComeFromTheFtpServerOnlyOnce()
		{
			string root = NewFolder();
			// Prices.dat has the latest write time but no timestamp in its name, and it is never
			// the one picked.
			Publish(root, "Prices.dat", new DateTime(2025, 3, 1));
			Publish(root, "Prices_20240101000000.dat", new DateTime(2024, 1, 1));
			Publish(root, "Prices_20240201000000.dat", new DateTime(2024, 2, 1));
			using (FtpTestServer server = new FtpTestServer(root, "lab", "secret"))
			{
				CommonConfigData config = new CommonConfigData { FtpAddress = "127.0.0.1", FtpPort = server.Port, FtpUser = "lab", FtpPwd = "secret", FtpUseRelativePath = true };
				string message = string.Empty, path = string.Empty;
				// The loaded file is 20240101, so the newer 20240201 file is downloaded and its
				// local path returned.
				Assert.True(AlbumMakerUpdateManager.CheckAndUpdateLatestPrices(config, "Prices_20240101000000.dat", ref message, ref path));
				Assert.Equal("Prices_20240201000000.dat", Path.GetFileName(path));
				Assert.Equal("Prices_20240201000000.dat", File.ReadAllText(path));
				File.Delete(path);

				// Already loaded: nothing is downloaded.
				Assert.True(AlbumMakerUpdateManager.CheckAndUpdateLatestPrices(config, "Prices_20240201000000.dat", ref message, ref path));
				Assert.Equal(string.Empty, path);

				// A server that can't be reached gives its reason.
				config.FtpPwd = "wrong";
				// With a wrong password the call fails; message and the static LastError carry the
				// same reason.
				Assert.False(AlbumMakerUpdateManager.CheckAndUpdateLatestPrices(config, string.Empty, ref message, ref path));
				Assert.NotEqual(string.Empty, message);
				Assert.Equal(message, AlbumMakerUpdateManager.LastError);
			}
		}

		[Fact]
		public void NewestContentComesFromTheWebServerLeavingProgramUpdates()
		{
			string root = NewFolder();
			Publish(root, "Lab_20240101000000.zip", new DateTime(2024, 1, 1));
			Publish(root, "Lab_20240301000000.zip", new DateTime(2024, 3, 1));
			// The file with the program-update prefix is the newest, yet content checks leave it
			// out.
			Publish(root, AlbumMakerUpdateManager.STR_UPDATE_ID + "_20240401000000.zip", new DateTime(2024, 4, 1));
			using (HttpTestServer server = new HttpTestServer(root))
			{
				// For content, the address field holds the web server's URL rather than an FTP
				// host.
				CommonConfigData config = new CommonConfigData { FtpAddress = server.Url };
				string message = string.Empty, path = string.Empty;
				Assert.True(AlbumMakerUpdateManager.CheckAndUpdateLatestContent(config, "Lab_20240101000000.zip", ref message, ref path), message);
				Assert.Equal("Lab_20240301000000.zip", Path.GetFileName(path));
				Assert.Equal("Lab_20240301000000.zip", File.ReadAllText(path));
				File.Delete(path);
			}
		}

		// An album folder of order number: its order file, one page holding its picture.
		private static string MakeAlbum(string baseFolder, string number)
		{
			AlbumOrderData order = new AlbumOrderData();
			order.OrderData.Number = number;
			// Two copies are set so the loaded order can be shown to keep them.
			order.OrderData.Copies = 2;
			order.Pages.Add(new AlbumOrderData.AlbumPage { Name = "Page1", PageType = AlbumPageType.Unknown });
			FileAlbumOrder file = new FileAlbumOrder { AlbumOrder = order };
			Assert.True(file.WriteAlbumOrder(baseFolder));
			string pictures = FileAlbumOrder.GetAlbumPicturesFolder(baseFolder, number);
			Directory.CreateDirectory(pictures);
			// A plain red 400 x 300 picture; the size and colour are checked after the round trip.
			using (Bitmap picture = new Bitmap(400, 300))
			{
				using (Graphics graphics = Graphics.FromImage(picture))
				{
					graphics.Clear(Color.Red);
				}
				picture.Save(Path.Combine(pictures, "red.jpg"), ImageFormat.Jpeg);
			}
			// The picture covers 18 x 13 of the 20 x 15 page from (1, 1), so the page's centre
			// shows red.
			TemplateFileSingle page = new TemplateFileSingle { SizeX = 20, SizeY = 15 };
			page.Elements.Add(new PicInstance { FileName = "red.jpg", LeftReal = 1, TopReal = 1, WidthReal = 18, HeightReal = 13 });
			string pageFolder = Path.Combine(Path.Combine(baseFolder, number), "Page1");
			Assert.True(page.WriteTemplateFile(Path.Combine(pageFolder, "Page1.pck")));
			return Path.Combine(baseFolder, number);
		}

		private static CommonConfigData LabConfig()
		{
			// This zip password must match the one the orders are created with, or unzipping
			// fails.
			return new CommonConfigData { ZipPassword = "zip-secret", SentPicJpgCompression = 90 };
		}

		[Fact]
		public void OrderZipIsLoadedBackWholeIntoTheLab()
		{
			string client = NewFolder(), lab = NewFolder(), submit = NewFolder();
			string album = MakeAlbum(client, "A17");
			string orderPath = string.Empty;
			// The number is the size the picture is sent at: 400 wide becomes 200 wide, as checked
			// below.
			Dictionary<string, int> images = new Dictionary<string, int> { { "red.jpg", 200 } };
			Assert.True(AlbumOrderLoader.CDOrderUtil.CreateOrder(submit, album, images, string.Empty, "zip-secret", ref orderPath, 90));
			// The zip name starts with the order number followed by FTP_SEPARATOR_B.
			Assert.StartsWith("A17" + UpdateManagerAgent.FTP_SEPARATOR_B, Path.GetFileName(orderPath));

			string dbFile = Path.Combine(NewFolder(), "lab.db");
			// The lab database is a new SQLite file opened through an ODBC-style connection
			// string.
			DBDatabase database = new DBDatabase { ConnectionString = "Driver=SQLite3;Database=" + dbFile };
			Assert.True(database.Open());
			// The fifth argument is the thumbnail width, which the 100-wide thumb below confirms.
			AlbumOrderLoader loader = new AlbumOrderLoader(database.Handle, LabConfig(), lab, NewFolder(), 100, false);
			Assert.True(loader.UnzipAndLoadAlbum(orderPath));
			Assert.Equal("A17", loader.AlbumOrderData.OrderData.Number);
			Assert.Equal(2, loader.AlbumOrderData.OrderData.Copies);
			using (Bitmap picture = AlbumOrderLoader.LoadImage(Path.Combine(FileAlbumOrder.GetAlbumPicturesFolder(lab, "A17"), "red.jpg")))
			{
				// The picture was sent reduced to its size.
				Assert.Equal(200, picture.Width);
			}
			using (Bitmap thumb = AlbumOrderLoader.LoadImage(Path.Combine(FileAlbumOrder.GetAlbumThumbsFolder(lab, "A17"), "red.jpg")))
			{
				Assert.Equal(100, thumb.Width);
			}
			// The sample image is rendered from the page, so its centre pixel must be red; loose
			// limits allow for JPEG loss.
			using (Bitmap sample = AlbumOrderLoader.LoadImage(Path.Combine(Path.Combine(lab, "A17"), "Page1", "SampleImage.jpg")))
			{
				Color middle = sample.GetPixel(sample.Width / 2, sample.Height / 2);
				Assert.True(middle.R > 200 && middle.G < 60, middle.ToString());
			}
			// Loading also records the order and its one file in the database.
			long orderId = new DBOrder(database.Handle).ReadOrderID("A17");
			Assert.True(orderId > 0);
			NameIDList files = new NameIDList();
			Assert.True(new DBOrder(database.Handle).ReadOrderFiles(orderId, files));
			Assert.Equal(1, files.Count);
			Assert.Equal("red.jpg", files.Name(0));

			// The same order again is refused: its album folder is there and may not be replaced.
			Assert.False(loader.UnzipAndLoadAlbum(orderPath));
			// A zip made with another password can't be opened.
			AlbumOrderLoader other = new AlbumOrderLoader(null, new CommonConfigData { ZipPassword = "other" }, NewFolder(), NewFolder(), 100, true);
			Assert.False(other.UnzipAndLoadAlbum(orderPath));
			database.Handle.Close();
		}

		[Fact]
		public void FtpOrderFolderIsCheckedFileByFileBeforeLoading()
		{
			string client = NewFolder(), submit = NewFolder();
			string album = MakeAlbum(client, "F9");
			FileAlbumOrder file = new FileAlbumOrder();
			Assert.True(file.ReadAlbumOrder(client, "F9", NewFolder()));
			string orderPath = string.Empty;
			Assert.True(AlbumOrderLoader.FtpOrderUtil.CreateOrder(submit, album, file.AlbumOrder, new Dictionary<string, int> { { "red.jpg", 0 } }, string.Empty, "zip-secret", ref orderPath, 90));
			// The folder made by CreateOrder is recognised as an FTP order; the plain album folder
			// is not.
			Assert.True(AlbumOrderLoader.FtpOrderUtil.IsFtpOrderFolder(orderPath));
			Assert.False(AlbumOrderLoader.FtpOrderUtil.IsFtpOrderFolder(album));
			Assert.True(AlbumOrderLoader.FtpOrderUtil.CheckFtpOrderFilesCRC(orderPath, false, true, true));

			string lab = NewFolder();
			AlbumOrderLoader loader = new AlbumOrderLoader(null, LabConfig(), lab, NewFolder(), 100, false);
			Assert.True(loader.LoadFtpOrderAlbum(orderPath));
			Assert.True(File.Exists(Path.Combine(FileAlbumOrder.GetAlbumPicturesFolder(lab, "F9"), "red.jpg")));

			// A picture spoilt on the way fails the check and is deleted, to be fetched again.
			string picture = Path.Combine(orderPath, "Pictures", "red.jpg");
			// One extra byte changes the file's checksum, as a transfer fault would.
			File.AppendAllText(picture, "x");
			Assert.False(AlbumOrderLoader.FtpOrderUtil.CheckFtpOrderFilesCRC(orderPath, false, true, true));
			Assert.False(File.Exists(picture));
		}
	}
}
