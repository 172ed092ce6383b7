/*
 * Loads button and warning images that are embedded as resources in the application's assemblies.
 * The constructor fills the ordered list of welcome-button names, and InitializeWelcomeWindow
 * loads four state images per name into an ImageList. LoadWarningIcon must run before the public
 * icon fields are read, since they start null.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;



namespace AlbumMaker.Utils
{
	public class ResourceManager
	{
		public Image m_warningIconLow = null;
		public Image m_warningIconMedium = null;

		public Image m_bgWarningIconLow = null;
		public Image m_bgWarningIconMedium = null;

		protected ArrayList m_welcomeImages = new ArrayList();

		protected string m_resourceFolder = "";

		public ResourceManager()
		{
			FillWelcomeImages();
		}

		protected void FillWelcomeImages()
		{
			m_welcomeImages.Add("open");
			m_welcomeImages.Add("new");
			m_welcomeImages.Add("delete");
			m_welcomeImages.Add("config");
            m_welcomeImages.Add("load");
		    m_welcomeImages.Add("exit");
		}

		/// <summary>
		/// Adds images in groups of four per name, in the order Normal, Click, Move, Disabled. Six
		/// names give 24 images, and the Click image of "new" sits at index 5.
		/// </summary>
		public void InitializeWelcomeWindow(ImageList images)
		{
			for (int i = 0; i < m_welcomeImages.Count; i++)
			{
				images.Images.Add(GetImage((string)m_welcomeImages[i], ButtonImageType.Normal));
				images.Images.Add(GetImage((string)m_welcomeImages[i], ButtonImageType.Click));
				images.Images.Add(GetImage((string)m_welcomeImages[i], ButtonImageType.Move));
				images.Images.Add(GetImage((string)m_welcomeImages[i], ButtonImageType.Disabled));
			}
		}

		/// <summary>
		/// Reads from the entry assembly. If the resource is missing or unreadable, it returns a
		/// 16x16 light-grey square with a red border and a red X instead of failing.
		/// </summary>
		private Bitmap GetManifestResourceBitmap(string resourceName)
		{
			Bitmap bmp = null;
			try
			{
				bmp = new Bitmap(Assembly.GetEntryAssembly().GetManifestResourceStream(resourceName));
			}
			catch
			{
				bmp = new Bitmap(16,16);
				Graphics g = Graphics.FromImage(bmp);
				g.FillRectangle(Brushes.WhiteSmoke, 0, 0, bmp.Width, bmp.Height);
				g.DrawRectangle(Pens.Red, 0, 0, bmp.Width - Pens.Red.Width, bmp.Height - Pens.Red.Width);
				g.DrawLine(Pens.Red, 0, 0, bmp.Width - Pens.Red.Width, bmp.Height - Pens.Red.Width);
				g.DrawLine(Pens.Red, 0, bmp.Width - Pens.Red.Width, bmp.Height - Pens.Red.Width, 0);
			}

			return bmp;
		}

		public void LoadWarningIcon()
		{
			m_warningIconLow = GetManifestResourceBitmap("AlbumMaker.Resources.atansionLow.png");
			m_warningIconMedium = GetManifestResourceBitmap("AlbumMaker.Resources.atansionMedium.png");

			// The background icons load the same resources again, so they are separate bitmap
			// objects from the foreground icons.
			m_bgWarningIconLow = GetManifestResourceBitmap("AlbumMaker.Resources.atansionLow.png");
			m_bgWarningIconMedium = GetManifestResourceBitmap("AlbumMaker.Resources.atansionMedium.png");
		}

		/// <summary>
		/// Builds the resource name from the file name and a lowercase state suffix, e.g. ("open",
		/// Click) looks up AlbumMaker.Resources.open_click.bmp. If that is absent it falls back to
		/// open.bmp, and it returns null when neither exists. Unlike the warning icons, it searches
		/// the executing assembly.
		/// </summary>
		public Image GetImage(string fileName, ButtonImageType type)
		{
			string imageType = "";
			if (type != ButtonImageType.Normal)
				imageType = "_" + type.ToString().ToLower();

			string imageName = fileName + imageType + ".bmp";

			Assembly myAssembly = Assembly.GetExecutingAssembly();
			string resourceFolderName = "AlbumMaker.Resources.";
			System.IO.Stream s = myAssembly.GetManifestResourceStream(resourceFolderName + imageName);

			if (s == null)
			{
				imageName = fileName + ".bmp";
				s = myAssembly.GetManifestResourceStream(resourceFolderName + imageName);
				if (s == null)
				{
					return null;
				}
			}

			Image img = new Bitmap(s);
			return img;
		}


	}
}
