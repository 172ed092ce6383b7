using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

using AlbumMaker.Config;
using AlbumMaker.Utils;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// The lab's system configuration: defines album types and opens a template set or a sample
	/// album for editing.
	/// </summary>
	public partial class AlbumTypeListDlg : Form
	{
		private CommonData m_commonData;
		private AlbumMakerIO m_albumIo;
		private MainForm m_mainForm;
		private ArrayList m_templateSets = new ArrayList();
		private ArrayList m_sampleAlbums = new ArrayList();
		private FileTemplateSet m_selectedTemplateSet;
		private bool m_selectedTemplateSetRTL;
		private AlbumOrderData m_selectedAlbum;

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public AlbumTypeListDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lists the album types, template sets and sample albums of the lab.
		/// </summary>
		public AlbumTypeListDlg(CommonData commonData, AlbumMakerIO albumIo)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			m_commonData = commonData;
			m_albumIo = albumIo;
			FillLists();
		}

		/// <summary>
		/// The main form the dialog is opened from.
		/// </summary>
		public MainForm MainFormDialog
		{
			get { return m_mainForm; }
			set { m_mainForm = value; }
		}

		/// <summary>
		/// The template set chosen for editing; null when a sample album was chosen.
		/// </summary>
		public FileTemplateSet SelectedTemplateSet
		{
			get { return m_selectedTemplateSet; }
		}

		/// <summary>
		/// Whether the chosen template set reads right to left, as the first album type made from
		/// it does.
		/// </summary>
		public bool SelectedTemplateSetRTL
		{
			get { return m_selectedTemplateSetRTL; }
		}

		/// <summary>
		/// The sample album chosen for editing.
		/// </summary>
		public AlbumOrderData SelectedAlbum
		{
			get { return m_selectedAlbum; }
		}

		private void FillLists()
		{
			lstAlbumTypes.Items.Clear();
			foreach (TemplateFileAlbumType albumType in m_commonData.PhysAlbums)
			{
				lstAlbumTypes.Items.Add(albumType.AlbumTypeData.Name);
			}

			m_templateSets.Clear();
			lstTemplateSets.Items.Clear();
			m_albumIo.ReadTemplateSetsFromDisk(m_templateSets);
			foreach (FileTemplateSet templateSet in m_templateSets)
			{
				lstTemplateSets.Items.Add(templateSet.TemplateSet.Name);
			}

			m_sampleAlbums.Clear();
			lstSampleAlbums.Items.Clear();
			m_albumIo.ReadOrdersFromDisk(m_sampleAlbums, true, false, false);
			foreach (AlbumOrderData album in m_sampleAlbums)
			{
				lstSampleAlbums.Items.Add(string.IsNullOrEmpty(album.OrderData.Description) ? album.OrderData.Number : album.OrderData.Description);
			}
		}

		/// <summary>
		/// Defines a new album type (albumType null) or edits a copy of albumType. The album type
		/// dialog writes its files itself, so after OK the album types are read again.
		/// </summary>
		private void DefineAlbumType(AlbumTypeData albumType)
		{
			bool newAlbum = (albumType == null);
			AlbumTypeData data = new AlbumTypeData();
			if (!newAlbum)
			{
				data.Copy(albumType);
			}
			// Every order on disk, so the dialog can tell whether the album type is in use.
			ArrayList orders = new ArrayList();
			m_albumIo.ReadOrdersFromDisk(orders, true, true, false);

			if (new DefineAlbumTypeDLG(m_commonData, data, newAlbum, orders).ShowDialog(this) == DialogResult.OK)
			{
				Cursor = Cursors.WaitCursor;
				m_commonData.PhysAlbums.Clear();
				new AlbumTypeUtils(m_commonData).ReadPhysicalAlbumsData();
				FillLists();
				Cursor = Cursors.Default;
			}
		}

		private void btnNewAlbumType_Click(object sender, EventArgs e)
		{
			DefineAlbumType(null);
		}

		private void btnEditAlbumType_Click(object sender, EventArgs e)
		{
			if (lstAlbumTypes.SelectedIndex >= 0)
			{
				DefineAlbumType(((TemplateFileAlbumType)m_commonData.PhysAlbums[lstAlbumTypes.SelectedIndex]).AlbumTypeData);
			}
		}

		private void btnOpenTemplateSet_Click(object sender, EventArgs e)
		{
			if (lstTemplateSets.SelectedIndex < 0)
			{
				return;
			}
			m_selectedTemplateSet = (FileTemplateSet)m_templateSets[lstTemplateSets.SelectedIndex];
			m_selectedTemplateSetRTL = false;
			foreach (TemplateFileAlbumType albumType in m_commonData.PhysAlbums)
			{
				if (string.Compare(albumType.AlbumTypeData.TemplateSetName, m_selectedTemplateSet.TemplateSet.Name, true, CultureInfo.InvariantCulture) == 0)
				{
					m_selectedTemplateSetRTL = albumType.AlbumTypeData.RightToLeft;
					break;
				}
			}
			DialogResult = DialogResult.OK;
		}

		private void btnOpenAlbum_Click(object sender, EventArgs e)
		{
			if (lstSampleAlbums.SelectedIndex >= 0)
			{
				m_selectedAlbum = (AlbumOrderData)m_sampleAlbums[lstSampleAlbums.SelectedIndex];
				DialogResult = DialogResult.OK;
			}
		}
	}
}
