using System;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// Asks the type of a page added to a template set and, for a printed cover, its size.
	/// </summary>
	public partial class AlbumPageTypeDlg : Form
	{
		/// <summary>
		/// The page types a template set is made of.
		/// </summary>
		private static readonly AlbumPageType[] m_types = new AlbumPageType[]
		{
			AlbumPageType.CoverPrinted, AlbumPageType.FirstPage, AlbumPageType.MiddlePage, AlbumPageType.LastPage
		};

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public AlbumPageTypeDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Offers the page types with pageType chosen; the cover size starts as the size of the
		/// set's first page.
		/// </summary>
		public AlbumPageTypeDlg(CommonData commonData, AlbumPageType pageType)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			foreach (AlbumPageType type in m_types)
			{
				cmbType.Items.Add(type);
			}
			cmbType.SelectedIndex = Math.Max(0, Array.IndexOf(m_types, pageType));

			if (commonData.PagesData.Count > 0)
			{
				TelbeLia.Files.TemplateFileSingle first = ((PageData)commonData.PagesData[0]).TemplateFileSingle;
				numSizeX.Value = Math.Min(numSizeX.Maximum, (decimal)Math.Round(first.SizeX));
				numSizeY.Value = Math.Min(numSizeY.Maximum, (decimal)Math.Round(first.SizeY));
			}
		}

		/// <summary>
		/// The page type chosen.
		/// </summary>
		public AlbumPageType SelectedType
		{
			get { return (AlbumPageType)cmbType.SelectedItem; }
		}

		/// <summary>
		/// Width of the printed cover.
		/// </summary>
		public int CoverSizeX
		{
			get { return (int)numSizeX.Value; }
		}

		/// <summary>
		/// Height of the printed cover.
		/// </summary>
		public int CoverSizeY
		{
			get { return (int)numSizeY.Value; }
		}

		private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only a printed cover has a size of its own.
			numSizeX.Enabled = numSizeY.Enabled = (SelectedType == AlbumPageType.CoverPrinted);
		}
	}
}
