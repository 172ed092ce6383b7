using System;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// Asks the album type a copy of the album shown is made in.
	/// </summary>
	public partial class ReorderAlbumDlg : Form
	{
		private CommonData m_commonData;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public ReorderAlbumDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lists the album types, the album's own chosen.
		/// </summary>
		public ReorderAlbumDlg(CommonData commonData)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			m_commonData = commonData;
			string current = (commonData.AlbumData != null) ? commonData.AlbumData.AlbumTypeData.Name : null;
			foreach (TemplateFileAlbumType albumType in commonData.PhysAlbums)
			{
				int index = lstAlbumTypes.Items.Add(albumType.AlbumTypeData.Name);
				if (albumType.AlbumTypeData.Name == current)
				{
					lstAlbumTypes.SelectedIndex = index;
				}
			}
			btnOK.Enabled = (lstAlbumTypes.SelectedIndex >= 0);
		}

		/// <summary>
		/// The album type chosen.
		/// </summary>
		public AlbumTypeData AlbumTypeData
		{
			get { return ((TemplateFileAlbumType)m_commonData.PhysAlbums[lstAlbumTypes.SelectedIndex]).AlbumTypeData; }
		}

		private void lstAlbumTypes_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = (lstAlbumTypes.SelectedIndex >= 0);
		}

		private void lstAlbumTypes_DoubleClick(object sender, EventArgs e)
		{
			if (lstAlbumTypes.SelectedIndex >= 0)
			{
				DialogResult = DialogResult.OK;
			}
		}
	}
}
