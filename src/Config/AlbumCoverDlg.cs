using System;
using System.IO;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Config
{
	/// <summary>
	/// Edits a physical cover an album type offers: its material, colour and picture. A newly
	/// chosen picture is kept by its full path; the album type dialog copies it into the album
	/// type's folder when it saves.
	/// </summary>
	public partial class AlbumCoverDlg : Form
	{
		private AlbumCoverData m_cover;
		private string m_pictureFileName;

		/// <summary>
		/// Edits cover of the album type albumName; isNew for a cover being added, which has no
		/// picture yet.
		/// </summary>
		public AlbumCoverDlg(AlbumCoverData cover, CommonData commonData, string albumName, bool isNew)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			m_cover = cover;
			m_pictureFileName = cover.PictureFileName;
			txtMaterial.Text = cover.Material;
			txtColor.Text = cover.Color;
			if (!isNew && !string.IsNullOrEmpty(m_pictureFileName))
			{
				// A name without a folder is a file in the album type's folder.
				ShowPicture(Path.IsPathRooted(m_pictureFileName) ? m_pictureFileName : Path.Combine(Path.Combine(commonData.ConfigData.AlbumFolder, albumName), m_pictureFileName));
			}
		}

		private void ShowPicture(string path)
		{
			if (picCover.Image != null)
			{
				picCover.Image.Dispose();
			}
			picCover.Image = ImageUtil.SafeOpenBitmap(path);
		}

		private void btnPicture_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.RestoreDirectory = true;
				dialog.Filter = "*.jpg;*.jpeg|*.jpg;*.jpeg";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					m_pictureFileName = dialog.FileName;
					ShowPicture(m_pictureFileName);
				}
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			m_cover.Material = txtMaterial.Text.Trim();
			m_cover.Color = txtColor.Text.Trim();
			m_cover.PictureFileName = m_pictureFileName;
			DialogResult = DialogResult.OK;
		}
	}
}
