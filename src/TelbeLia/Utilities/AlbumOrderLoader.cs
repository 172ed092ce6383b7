using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

using ICSharpCode.SharpZipLib.Checksum;

using TelbeLia.Database;
using TelbeLia.Files;
using TelbeLia.Objects;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Loads customers' orders into the lab (from an order zip or an FTP order folder, or an
	/// order already in the albums folder), adds orders, jobs and pictures to the lab database,
	/// makes the pages' sample images, and builds the order packages a client sends.
	/// An album folder is &lt;base folder&gt;\&lt;order number&gt;, with &lt;order number&gt;.aorder, a
	/// folder per page, Pictures, Thumbs and SharedImages.txt (pictures of a photo sharing site).
	/// </summary>
	public class AlbumOrderLoader
	{
		/// <summary>
		/// How an order to load is stored.
		/// </summary>
		public enum OrderType
		{
			/// <summary>An album folder in the albums folder (nothing to unpack).</summary>
			OLDStandard,
			/// <summary>An order zip (from a CD or a folder).</summary>
			CD,
			/// <summary>An FTP order folder (see FtpOrderUtil).</summary>
			FTP
		}

		/// <summary>Name of the file of the shared pictures' details in an album folder.</summary>
		public const string SHARED_IMAGES_FILE = "SharedImages.txt";
		/// <summary>Album subfolder the customer's report is moved to when the lab loads an order.</summary>
		public const string CUSTOMER_REPORT_FOLDER = "CustomerReport";
		// The program's names of a page's template file extension and sample image.
		private const string PCK_EXT = ".pck";
		private const string SAMPLE_FILE_NAME = "SampleImage.jpg";

		protected OdbcConnection m_connection;
		protected CommonConfigData m_config;
		protected AlbumOrderData m_albumOrderData;
		protected string m_baseFolder;
		protected string m_albumTypesFolder;
		protected int m_maxImgSize = 1024;
		protected bool m_overwrite;
		protected AlbumMaker.LabSideSDK m_labSDK;

		/// <summary>
		/// A loader of albumOrderData, an order of baseFolder whose album type is in
		/// albumTypesFolder, on the lab database connection (null for a client). overwrite lets
		/// a load replace an album folder of the same order.
		/// </summary>
		public AlbumOrderLoader(OdbcConnection connection, CommonConfigData config, AlbumOrderData albumOrderData,
			string baseFolder, string albumTypesFolder, bool overwrite)
		{
			m_connection = connection;
			m_config = config;
			m_albumOrderData = albumOrderData;
			m_baseFolder = baseFolder;
			m_albumTypesFolder = albumTypesFolder;
			m_overwrite = overwrite;
		}

		/// <summary>
		/// A loader of orders into baseFolder, their album types in albumTypesFolder, their
		/// thumbnails and sample images no larger than maxImgSize pixels.
		/// </summary>
		public AlbumOrderLoader(OdbcConnection connection, CommonConfigData config,
			string baseFolder, string albumTypesFolder, int maxImgSize, bool overwrite)
			: this(connection, config, null, baseFolder, albumTypesFolder, overwrite)
		{
			m_maxImgSize = maxImgSize;
		}

		/// <summary>
		/// The order loaded (or given).
		/// </summary>
		public AlbumOrderData AlbumOrderData
		{
			get { return m_albumOrderData; }
		}

		/// <summary>
		/// The lab-side photo-sharing SDK that gives the shared pictures of a loaded order (none:
		/// they are downloaded from the addresses the order names).
		/// </summary>
		public AlbumMaker.LabSideSDK LabSDK
		{
			get { return m_labSDK; }
			set { m_labSDK = value; }
		}

		#region Loading

		/// <summary>
		/// Loads the order numbered orderNumber from the albums folder; on the lab database its
		/// order data are those of the database. False when either lacks it.
		/// </summary>
		public bool LoadAlbum(string orderNumber)
		{
			FileAlbumOrder file = new FileAlbumOrder();
			if (!file.ReadAlbumOrder(m_baseFolder, orderNumber, m_albumTypesFolder))
			{
				return false;
			}
			if (m_connection != null)
			{
				DBOrder dbOrder = new DBOrder(m_connection);
				file.AlbumOrder.OrderData.ID = dbOrder.ReadOrderID(orderNumber);
				if (file.AlbumOrder.OrderData.ID <= 0 || !dbOrder.ReadOrder(file.AlbumOrder.OrderData))
				{
					return false;
				}
			}
			m_albumOrderData = file.AlbumOrder;
			return true;
		}

		/// <summary>
		/// Unpacks the order zip orderZipPath (made by CDOrderUtil, with the configuration's zip
		/// password) into the albums folder and loads it (see LoadFtpOrderAlbum).
		/// </summary>
		public bool UnzipAndLoadAlbum(string orderZipPath)
		{
			string temp = Path.Combine(m_baseFolder, "~" + Guid.NewGuid().ToString("N"));
			try
			{
				if (!new ZipCreator().UnZip(orderZipPath, m_config.ZipPassword, temp, true, false, null, false))
				{
					return false;
				}
				string[] orders = Directory.GetFiles(temp, "*" + FileAlbumOrder.EXTENSION);
				if (orders.Length != 1)
				{
					return false;
				}
				string orderNumber = Path.GetFileNameWithoutExtension(orders[0]);
				string albumFolder = Path.Combine(m_baseFolder, orderNumber);
				if (!FreeAlbumFolder(albumFolder))
				{
					return false;
				}
				Directory.Move(temp, albumFolder);
				return LoadOrderFolder(orderNumber);
			}
			finally
			{
				if (Directory.Exists(temp))
				{
					Directory.Delete(temp, true);
				}
			}
		}

		/// <summary>
		/// Loads the FTP order folder (made by FtpOrderUtil, named after the order number) into
		/// the albums folder: the album is unpacked and the pictures copied beside it. The
		/// customer's report is kept in CustomerReport, the shared pictures are downloaded, the
		/// thumbnails and sample images are made and, on the lab database, the order, its job
		/// and its pictures are added.
		/// </summary>
		public bool LoadFtpOrderAlbum(string folder)
		{
			string orderNumber = Path.GetFileName(folder.TrimEnd('\\', '/'));
			string albumFolder = Path.Combine(m_baseFolder, orderNumber);
			if (!FtpOrderUtil.IsFtpOrderFolder(folder) || !FreeAlbumFolder(albumFolder))
			{
				return false;
			}
			try
			{
				if (!new ZipCreator().UnZip(Path.Combine(folder, orderNumber + ".zip"), m_config.ZipPassword, albumFolder, true, false, null, false))
				{
					return false;
				}
				string pictures = Path.Combine(folder, FileAlbumOrder.PICTURES_FOLDER);
				if (Directory.Exists(pictures))
				{
					string albumPictures = FileAlbumOrder.GetAlbumPicturesFolder(m_baseFolder, orderNumber);
					Directory.CreateDirectory(albumPictures);
					foreach (string picture in Directory.GetFiles(pictures))
					{
						File.Copy(picture, Path.Combine(albumPictures, Path.GetFileName(picture)), true);
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			return LoadOrderFolder(orderNumber);
		}

		// True when albumFolder is not there, or was there and may be replaced (it is deleted).
		protected bool FreeAlbumFolder(string albumFolder)
		{
			if (!Directory.Exists(albumFolder))
			{
				return true;
			}
			if (m_overwrite)
			{
				Directory.Delete(albumFolder, true);
			}
			return m_overwrite;
		}

		// Finishes loading the order unpacked into its album folder.
		protected bool LoadOrderFolder(string orderNumber)
		{
			FileAlbumOrder file = new FileAlbumOrder();
			if (!file.ReadAlbumOrder(m_baseFolder, orderNumber, m_albumTypesFolder))
			{
				return false;
			}
			m_albumOrderData = file.AlbumOrder;
			string albumFolder = Path.Combine(m_baseFolder, orderNumber);
			string report = Path.Combine(albumFolder, ReportWriter.REPORT_FILE);
			if (File.Exists(report))
			{
				string reportFolder = Path.Combine(albumFolder, CUSTOMER_REPORT_FOLDER);
				Directory.CreateDirectory(reportFolder);
				File.Copy(report, Path.Combine(reportFolder, ReportWriter.REPORT_FILE), true);
				File.Delete(report);
			}
			string picturesFolder = FileAlbumOrder.GetAlbumPicturesFolder(m_baseFolder, orderNumber);
			string thumbsFolder = FileAlbumOrder.GetAlbumThumbsFolder(m_baseFolder, orderNumber);
			Directory.CreateDirectory(picturesFolder);
			Directory.CreateDirectory(thumbsFolder);
			if (!DownloadSharedImages(Path.Combine(albumFolder, SHARED_IMAGES_FILE), picturesFolder))
			{
				return false;
			}
			ArrayList files = new ArrayList();
			foreach (string picture in Directory.GetFiles(picturesFolder))
			{
				using (Bitmap image = LoadImage(picture))
				{
					if (image == null || !ImageUtilEx.GetThumbnailImageEx(image, Path.Combine(thumbsFolder, Path.GetFileName(picture)), m_maxImgSize, m_maxImgSize))
					{
						return false;
					}
				}
				files.Add(new AlbumPicFileData(Path.GetFileName(picture), thumbsFolder, picturesFolder));
			}
			if (m_connection != null && !(NewDBOrder() && NewJob() && AddDBOrderFiles(files)))
			{
				return false;
			}
			return CreateSampleImages(orderNumber);
		}

		// Downloads the shared pictures of sharedImagesFile that picturesFolder lacks, from where
		// the lab-side SDK has them, else from the address the order names.
		protected bool DownloadSharedImages(string sharedImagesFile, string picturesFolder)
		{
			if (!File.Exists(sharedImagesFile))
			{
				return true;
			}
			Dictionary<string, string> shared = new Dictionary<string, string>();
			ReadSharedImagesProperties(shared, sharedImagesFile);
			foreach (KeyValuePair<string, string> entry in shared)
			{
				string path = Path.Combine(picturesFolder, entry.Key);
				if (!File.Exists(path))
				{
					AlbumPicFileData picture = new AlbumPicFileData(entry.Key, picturesFolder, picturesFolder);
					picture.FileSharingFromString(entry.Value);
					PhotoShareSDK.PhotoShare_Image labImage = m_labSDK != null ? m_labSDK.PhotoShare_GetFile(picture.SharedFileId) : null;
					using (Bitmap image = DownloadImage(labImage != null ? labImage.ImageUri : picture.ImageUri))
					{
						if (!SaveImageAsJpeg(image, string.Empty, path, (int)m_config.SentPicJpgCompression))
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		#endregion

		#region Lab database

		/// <summary>
		/// Adds the order to the lab database (its order data get their id). False without a
		/// database or on a database error (e.g. when its number is there already).
		/// </summary>
		public bool NewDBOrder()
		{
			if (m_connection == null || m_albumOrderData == null)
			{
				return false;
			}
			return new DBOrder(m_connection).NewOrder(m_albumOrderData.OrderData)
				&& new DBAlbumOrder(m_connection).UpdateAlbumOrder(m_albumOrderData.OrderData.ID, m_albumOrderData);
		}

		/// <summary>
		/// Adds the print job of the order's album (its copies) to the lab database.
		/// </summary>
		public bool NewJob()
		{
			long orderId = GetOrderId();
			if (orderId <= 0)
			{
				return false;
			}
			JobData job = new JobData();
			job.Copies = (int)m_albumOrderData.OrderData.Copies;
			DBJob dbJob = new DBJob(m_connection);
			if (!dbJob.NewJob(orderId, job, DBJob.OldJobTypes.Album))
			{
				return false;
			}
			// Made from no other job, the album's print job is its own parent: the job Print Album runs.
			job.ParentId = job.ID;
			return dbJob.UpdateJob(job);
		}

		/// <summary>
		/// Adds the pictures files (AlbumPicFileData) to the order in the lab database, and to
		/// the album's job when it has one.
		/// </summary>
		public bool AddDBOrderFiles(ArrayList files)
		{
			long orderId = GetOrderId();
			if (orderId <= 0)
			{
				return false;
			}
			// The folder is written as AlbumMakerIO.RemoveFile looks it up.
			string folder = m_baseFolder + "\\" + m_albumOrderData.OrderData.Number + "\\" + FileAlbumOrder.PICTURES_FOLDER;
			DBFile dbFile = new DBFile(m_connection);
			DBJob dbJob = new DBJob(m_connection);
			ArrayList jobs = new ArrayList();
			if (!dbJob.ReadOrderJobs(orderId, jobs, UnitTypes.Pixel, DBJob.OldJobTypes.Album))
			{
				return false;
			}
			foreach (AlbumPicFileData file in files)
			{
				long fileId = dbFile.NewFile(orderId, folder, file.Name);
				if (fileId <= 0 || (jobs.Count > 0 && !dbJob.AddJobFile(((JobData)jobs[0]).ID, fileId)))
				{
					return false;
				}
			}
			return true;
		}

		// The database id of the order (0 without a database).
		protected long GetOrderId()
		{
			if (m_connection == null || m_albumOrderData == null)
			{
				return 0;
			}
			if (m_albumOrderData.OrderData.ID <= 0)
			{
				m_albumOrderData.OrderData.ID = new DBOrder(m_connection).ReadOrderID(m_albumOrderData.OrderData.Number);
			}
			return m_albumOrderData.OrderData.ID;
		}

		#endregion

		#region Sample images

		/// <summary>
		/// Makes the sample image (SampleImage.jpg) of each page of the order numbered
		/// orderNumber (the order given, else the one in the albums folder).
		/// </summary>
		public bool CreateSampleImages(string orderNumber)
		{
			AlbumOrderData albumOrder = m_albumOrderData;
			if (albumOrder == null || albumOrder.OrderData.Number != orderNumber)
			{
				FileAlbumOrder file = new FileAlbumOrder();
				if (!file.ReadAlbumOrder(m_baseFolder, orderNumber, m_albumTypesFolder))
				{
					return false;
				}
				albumOrder = file.AlbumOrder;
			}
			TemplateFileAlbumType albumType = new TemplateFileAlbumType(m_albumTypesFolder);
			bool hasAlbumType = albumType.ReadPhysicalAlbum(albumOrder.PhysicalAlbumName);
			string albumFolder = Path.Combine(m_baseFolder, orderNumber);
			foreach (AlbumOrderData.AlbumPage page in albumOrder.Pages)
			{
				string pageFolder = Path.Combine(albumFolder, page.Name);
				SampleImageData data = new SampleImageData();
				data.m_commonData = m_config;
				data.m_pck = Path.Combine(pageFolder, page.Name + PCK_EXT);
				data.m_tmpl = new TemplateFileSingle();
				data.m_redirectThumbs = true;
				data.m_baseFolder = m_baseFolder;
				data.m_orderNumber = orderNumber;
				data.m_albumType = hasAlbumType ? albumType.AlbumTypeData : null;
				data.m_dataBase = m_connection;
				data.m_maxImageSize = new Size(m_maxImgSize, m_maxImgSize);
				data.m_sampleFileName = Path.Combine(pageFolder, SAMPLE_FILE_NAME);
				bool made = data.m_tmpl.ReadTemplate(data.m_pck) && TemplateMakerUtils.CreateSampleImageFile(data);
				if (data.m_image != null)
				{
					data.m_image.Dispose();
				}
				if (!made)
				{
					return false;
				}
			}
			return true;
		}

		#endregion

		#region Pictures

		/// <summary>
		/// The picture of path, its file left free (it may be written over at once); null when it
		/// can't be read.
		/// </summary>
		public static Bitmap LoadImage(string path)
		{
			return ImageUtil.SafeOpenBitmap(path);
		}

		/// <summary>
		/// The picture at imageUri (a web address or a file); null when it can't be had.
		/// </summary>
		public static Bitmap DownloadImage(string imageUri)
		{
			try
			{
				using (WebClient client = new WebClient())
				using (MemoryStream stream = new MemoryStream(client.DownloadData(imageUri)))
				using (Image image = Image.FromStream(stream))
				{
					return new Bitmap(image);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Saves image as a JPEG of jpegQuality at targetPath. When targetPath is sourcePath, the
		/// file the image was read from, it is replaced only once the new file is whole. False
		/// when there is no image or it can't be written.
		/// </summary>
		public static bool SaveImageAsJpeg(Image image, string sourcePath, string targetPath, int jpegQuality)
		{
			if (image == null)
			{
				return false;
			}
			bool inPlace = !string.IsNullOrEmpty(sourcePath) && File.Exists(targetPath)
				&& string.Compare(Path.GetFullPath(sourcePath), Path.GetFullPath(targetPath), StringComparison.OrdinalIgnoreCase) == 0;
			string path = inPlace ? targetPath + ".tmp" : targetPath;
			try
			{
				ImageUtilEx.SaveJpeg(image, path, jpegQuality);
				if (inPlace)
				{
					File.Delete(targetPath);
					File.Move(path, targetPath);
				}
				return true;
			}
			catch (Exception)
			{
				if (inPlace && File.Exists(path))
				{
					File.Delete(path);
				}
				return false;
			}
		}

		/// <summary>
		/// Marks image as not to be used: a cross from corner to corner (a shared picture the
		/// licence does not allow).
		/// </summary>
		public static void CrucifyImage(Bitmap image)
		{
			using (Graphics graphics = Graphics.FromImage(image))
			using (Pen pen = new Pen(Color.Red, Math.Max(1, Math.Min(image.Width, image.Height) / 40)))
			{
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				graphics.DrawLine(pen, 0, 0, image.Width - 1, image.Height - 1);
				graphics.DrawLine(pen, image.Width - 1, 0, 0, image.Height - 1);
			}
		}

		/// <summary>
		/// Adds to sharedFilesProperties the pictures of sharedImagesFile (picture name, then its
		/// sharing details, a line each, tab separated). Nothing is added when the file can't be
		/// read.
		/// </summary>
		public static void ReadSharedImagesProperties(Dictionary<string, string> sharedFilesProperties, string sharedImagesFile)
		{
			try
			{
				foreach (string line in File.ReadAllLines(sharedImagesFile, Encoding.UTF8))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0)
					{
						sharedFilesProperties[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Writes sharedFilesProperties (picture name to sharing details) to sharedImagesFile,
		/// read back by ReadSharedImagesProperties.
		/// </summary>
		public static void WriteSharedImagesProperties(Dictionary<string, string> sharedFilesProperties, string sharedImagesFile)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> entry in sharedFilesProperties)
			{
				lines.Add(entry.Key + "\t" + entry.Value);
			}
			File.WriteAllLines(sharedImagesFile, lines.ToArray(), Encoding.UTF8);
		}

		#endregion

		#region Order packages

		// Copies the album folder into stageFolder for sending: its files and page folders, the
		// pictures of images (picture name to the longest side it is reduced to, 0 to keep it)
		// that are in the album's Pictures folder, and the payment file. The thumbnails stay
		// behind; the lab makes its own.
		protected static void StageOrder(string albumFolder, Dictionary<string, int> images, string paymentFilePath, string stageFolder, int jpegQuality, bool withPictures)
		{
			AlbumMakerSetupCreator.CopyFolder(albumFolder, stageFolder, DateTime.MinValue,
				FileAlbumOrder.PICTURES_FOLDER, FileAlbumOrder.THUMBS_FOLDER, CUSTOMER_REPORT_FOLDER);
			if (!string.IsNullOrEmpty(paymentFilePath) && File.Exists(paymentFilePath))
			{
				File.Copy(paymentFilePath, Path.Combine(stageFolder, Path.GetFileName(paymentFilePath)), true);
			}
			if (withPictures)
			{
				StagePictures(Path.Combine(albumFolder, FileAlbumOrder.PICTURES_FOLDER), images, Path.Combine(stageFolder, FileAlbumOrder.PICTURES_FOLDER), jpegQuality);
			}
		}

		// Copies the pictures of images from picturesFolder into targetFolder, each reduced to its
		// size when that is not 0. Pictures that are not in picturesFolder (shared ones) are left
		// to the lab, which downloads them.
		protected static void StagePictures(string picturesFolder, Dictionary<string, int> images, string targetFolder, int jpegQuality)
		{
			Directory.CreateDirectory(targetFolder);
			foreach (KeyValuePair<string, int> image in images)
			{
				string source = Path.Combine(picturesFolder, image.Key);
				string target = Path.Combine(targetFolder, image.Key);
				if (!File.Exists(source))
				{
					continue;
				}
				if (image.Value <= 0 || !ImageManipulation.CreateLowResFile(source, target, image.Value, jpegQuality))
				{
					File.Copy(source, target, true);
				}
			}
		}

		/// <summary>
		/// Order zips: the whole order (album, pictures, payment file) in one zip with the zip
		/// password, named &lt;order number&gt;&lt;FTP_SEPARATOR_B&gt;&lt;time&gt;.zip, for a CD or
		/// to be sent.
		/// </summary>
		public static class CDOrderUtil
		{
			/// <summary>
			/// Makes the zip of the order in albumFolder in saveFolder; orderPath gets its path.
			/// images are the album's pictures with the longest side each is reduced to (0: kept
			/// as it is), saved at jpegQuality. False when it can't be made.
			/// </summary>
			public static bool CreateOrder(string saveFolder, string albumFolder, Dictionary<string, int> images,
				string paymentFilePath, string zipPassword, ref string orderPath, int jpegQuality)
			{
				string orderNumber = Path.GetFileName(albumFolder.TrimEnd('\\', '/'));
				string stage = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
				try
				{
					StageOrder(albumFolder, images, paymentFilePath, stage, jpegQuality, true);
					string zipPath = Path.Combine(saveFolder, orderNumber + UpdateManagerAgent.FTP_SEPARATOR_B
						+ DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + ".zip");
					new ZipCreator().CreateZip(zipPath, stage, zipPassword, false, null, false);
					orderPath = zipPath;
					return true;
				}
				catch (Exception)
				{
					return false;
				}
				finally
				{
					if (Directory.Exists(stage))
					{
						Directory.Delete(stage, true);
					}
				}
			}
		}

		/// <summary>
		/// FTP orders: a folder named after the order number holding the album (order file,
		/// pages, payment file) in &lt;order number&gt;.zip with the zip password, the pictures
		/// one by one in Pictures, and &lt;order number&gt;.crc, the list of its files with their
		/// sizes and CRC32, written last.
		/// </summary>
		public static class FtpOrderUtil
		{
			/// <summary>
			/// Makes the FTP order folder of albumOrderData (its album in albumFolder, with the
			/// order file that the order dialog wrote there) in saveFolder; orderPath gets its
			/// path. images are the album's pictures with the longest side each is reduced to (0:
			/// kept as it is), saved at jpegQuality. False when it can't be made.
			/// </summary>
			public static bool CreateOrder(string saveFolder, string albumFolder, AlbumOrderData albumOrderData,
				Dictionary<string, int> images, string paymentFilePath, string zipPassword, ref string orderPath, int jpegQuality)
			{
				string orderNumber = albumOrderData.OrderData.Number;
				string orderFolder = Path.Combine(saveFolder, orderNumber);
				string stageBase = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
				try
				{
					if (Directory.Exists(orderFolder))
					{
						Directory.Delete(orderFolder, true);
					}
					Directory.CreateDirectory(orderFolder);
					string stage = Path.Combine(stageBase, orderNumber);
					StageOrder(albumFolder, images, paymentFilePath, stage, jpegQuality, false);
					new ZipCreator().CreateZip(Path.Combine(orderFolder, orderNumber + ".zip"), stage, zipPassword, false, null, false);
					StagePictures(Path.Combine(albumFolder, FileAlbumOrder.PICTURES_FOLDER), images, Path.Combine(orderFolder, FileAlbumOrder.PICTURES_FOLDER), jpegQuality);
					WriteCrcList(orderFolder);
					orderPath = orderFolder;
					return true;
				}
				catch (Exception)
				{
					return false;
				}
				finally
				{
					if (Directory.Exists(stageBase))
					{
						Directory.Delete(stageBase, true);
					}
				}
			}

			/// <summary>
			/// True when folder is an FTP order folder: it holds the CRC list named after it.
			/// </summary>
			public static bool IsFtpOrderFolder(string folder)
			{
				return !string.IsNullOrEmpty(folder) && File.Exists(GetCrcListPath(folder));
			}

			/// <summary>
			/// Checks the files of the FTP order folder against its CRC list: each must be there
			/// with its size and CRC32. showProgress shows the check's progress; checkAll goes on
			/// after a bad file (else the check stops at it); deleteBadFiles deletes the files that
			/// are wrong, so that they are fetched again. False when a file is missing or wrong.
			/// </summary>
			public static bool CheckFtpOrderFilesCRC(string folder, bool showProgress, bool checkAll, bool deleteBadFiles)
			{
				string[] lines;
				try
				{
					lines = File.ReadAllLines(GetCrcListPath(folder), Encoding.UTF8);
				}
				catch (Exception)
				{
					return false;
				}
				TelbeLia.Controls.ProgressManager progress = null;
				if (showProgress)
				{
					progress = new TelbeLia.Controls.ProgressManager();
					progress.InitProgressDisplay(0, lines.Length, 1, Path.GetFileName(folder), !ApplicationTexts.Global.RightToLeft);
				}
				bool ok = true;
				try
				{
					foreach (string line in lines)
					{
						if (progress != null)
						{
							progress.UpdateProgress();
						}
						string[] parts = line.Split('\t');
						if (parts.Length != 3)
						{
							continue;
						}
						string path = Path.Combine(folder, parts[0].Replace('/', Path.DirectorySeparatorChar));
						if (!File.Exists(path) || new FileInfo(path).Length.ToString(CultureInfo.InvariantCulture) != parts[1] || GetCrc(path) != parts[2])
						{
							ok = false;
							if (deleteBadFiles && File.Exists(path))
							{
								File.Delete(path);
							}
							if (!checkAll)
							{
								break;
							}
						}
					}
				}
				finally
				{
					if (progress != null)
					{
						progress.CleanProgressDisplay();
					}
				}
				return ok;
			}

			private static string GetCrcListPath(string folder)
			{
				return Path.Combine(folder, Path.GetFileName(folder.TrimEnd('\\', '/')) + ".crc");
			}

			// Writes the CRC list of the files of orderFolder (paths relative to it, '/' separated).
			private static void WriteCrcList(string orderFolder)
			{
				List<string> lines = new List<string>();
				foreach (string path in Directory.GetFiles(orderFolder, "*", SearchOption.AllDirectories))
				{
					string relative = path.Substring(orderFolder.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
					lines.Add(relative + "\t" + new FileInfo(path).Length.ToString(CultureInfo.InvariantCulture) + "\t" + GetCrc(path));
				}
				File.WriteAllLines(GetCrcListPath(orderFolder), lines.ToArray(), Encoding.UTF8);
			}

			private static string GetCrc(string path)
			{
				Crc32 crc = new Crc32();
				byte[] buffer = new byte[65536];
				using (FileStream stream = File.OpenRead(path))
				{
					int read;
					while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
					{
						crc.Update(new ArraySegment<byte>(buffer, 0, read));
					}
				}
				return crc.Value.ToString("X8", CultureInfo.InvariantCulture);
			}
		}

		#endregion
	}
}
