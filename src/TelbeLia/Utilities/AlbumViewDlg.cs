using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelbeLia.Files;
using TelbeLia.Objects;
using AlbumMaker;
using AlbumMaker.Utils;

namespace TelbeLia.Utilities
{
	/// <summary>
	/// Shows the pages of an album one at a time, from the sample image saved in each page's
	/// folder. The list names the pages as the album type names them.
	/// </summary>
	public partial class AlbumViewDlg : Form
	{
		protected AlbumOrderData m_albumOrderData;
		protected CommonData m_commonData;

		/// <summary>
		/// Builds the dialog only so its texts can be collected.
		/// </summary>
		public AlbumViewDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// albumType is the album's type (null when unknown: the pages are then listed by their
		/// folder names); albumIO is not needed: the pages are shown from their saved samples.
		/// </summary>
		public AlbumViewDlg(TemplateFileAlbumType albumType, AlbumOrderData albumOrderData, CommonData commonData, AlbumMakerIO albumIO)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);

			m_albumOrderData = albumOrderData;
			m_commonData = commonData;
			for (int index = 0; index < albumOrderData.Pages.Count; index++)
			{
				lstPages.Items.Add(albumType != null
					? AlbumOrderData.GetAlbumPageName(albumOrderData, albumType.AlbumTypeData, index)
					: albumOrderData.Pages[index].Name);
			}
			if (lstPages.Items.Count > 0)
			{
				lstPages.SelectedIndex = 0;
			}
		}

		private void lstPages_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = lstPages.SelectedIndex;
			Image old = picPage.Image;
			picPage.Image = index < 0 ? null : LoadSample(GeneralUtils.GetSamplePath(m_albumOrderData, m_commonData, index));
			if (old != null)
			{
				old.Dispose();
			}
			btnPrevious.Enabled = index > 0;
			btnNext.Enabled = index >= 0 && index < lstPages.Items.Count - 1;
		}

		/// <summary>
		/// The sample image, read into memory so the file stays free; null when there is none.
		/// </summary>
		private static Image LoadSample(string path)
		{
			if (!File.Exists(path))
			{
				return null;
			}
			try
			{
				using (Image image = Image.FromFile(path))
				{
					return new Bitmap(image);
				}
			}
			catch (OutOfMemoryException)
			{
				return null;
			}
		}

		private void btnPrevious_Click(object sender, EventArgs e)
		{
			lstPages.SelectedIndex--;
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			lstPages.SelectedIndex++;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (picPage.Image != null)
			{
				picPage.Image.Dispose();
				picPage.Image = null;
			}
			base.OnFormClosed(e);
		}
	}
}
