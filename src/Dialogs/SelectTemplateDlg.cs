using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using AlbumMaker.Utils;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Dialogs
{
	/// <summary>
	/// Chooses a page template of a template set by its sample. With editing allowed (the lab),
	/// a template can be edited in the template editor or deleted from the set.
	/// </summary>
	public partial class SelectTemplateDlg : Form
	{
		private CommonData m_commonData;
		private TemplateSetData m_tsData;
		private ArrayList m_templates = new ArrayList();
		private ArrayList m_updatedTemplates = new ArrayList();
		private ArrayList m_deletedTemplates = new ArrayList();

		/// <summary>
		/// Builds the controls only, for collecting the dialog's texts.
		/// </summary>
		public SelectTemplateDlg(bool forTexts)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lists the templates of tsData of pageType with picsPerPage pictures (-1: any number).
		/// shouldAskBg offers the choice of using the template's background.
		/// </summary>
		public SelectTemplateDlg(CommonData commonData, TemplateSetData tsData, int picsPerPage, AlbumPageType pageType, bool allowEdit, bool shouldAskBg)
		{
			InitializeComponent();
			ApplicationTexts.Global.SetDialogTexts(this);
			VersionManagementBaseDlg.SetRightToLeft(this);

			m_commonData = commonData;
			m_tsData = tsData;
			btnEdit.Visible = btnDelete.Visible = allowEdit;
			chkUseTemplateBackground.Visible = shouldAskBg;

			ArrayList folders = new ArrayList();
			GeneralUtils.FindMatchingTemplates(tsData, commonData.ConfigData.TemplateSetFolder, picsPerPage, pageType, folders, false);
			foreach (string folder in folders)
			{
				// The folders come with backslashes; the sample is opened on this system's paths.
				string templateFolder = folder.Replace('\\', Path.DirectorySeparatorChar);
				m_templates.Add(templateFolder);
				imlSamples.Images.Add(LoadSample(templateFolder));
				lvTemplates.Items.Add(Path.GetFileName(templateFolder), imlSamples.Images.Count - 1);
			}
			if (lvTemplates.Items.Count > 0)
			{
				lvTemplates.Items[0].Selected = true;
			}
			UpdateButtons();
		}

		/// <summary>
		/// Package (.pck) of the template chosen; empty when none was.
		/// </summary>
		public string SelectedTemplateFile
		{
			get
			{
				int index = SelectedIndex;
				return (index >= 0) ? GetPckPath((string)m_templates[index]) : string.Empty;
			}
		}

		/// <summary>
		/// Number of pictures of the template chosen (portrait and landscape); -1 when none was.
		/// </summary>
		public int SelectedPicsPerPage
		{
			get
			{
				TemplateSetData.Page page = (SelectedIndex >= 0) ? FindPage((string)m_templates[SelectedIndex]) : null;
				return (page != null) ? (int)(page.PortraitCount + page.LandscapeCount) : -1;
			}
		}

		/// <summary>
		/// Packages of the templates edited in the dialog.
		/// </summary>
		public ArrayList UpdatedTemplates
		{
			get { return m_updatedTemplates; }
		}

		/// <summary>
		/// Packages of the templates deleted in the dialog.
		/// </summary>
		public ArrayList DeletedTemplates
		{
			get { return m_deletedTemplates; }
		}

		/// <summary>
		/// Whether the template's background is used for the page.
		/// </summary>
		public bool UseTemplateBackground
		{
			get { return chkUseTemplateBackground.Checked; }
			set { chkUseTemplateBackground.Checked = value; }
		}

		private int SelectedIndex
		{
			get { return (lvTemplates.SelectedIndices.Count > 0) ? lvTemplates.SelectedIndices[0] : -1; }
		}

		/// <summary>
		/// A template folder "X/Name" holds its package as "X/Name/Name.pck".
		/// </summary>
		private static string GetPckPath(string templateFolder)
		{
			return Path.Combine(templateFolder, Path.GetFileName(templateFolder) + CommonData.PCK_EXT);
		}

		private TemplateSetData.Page FindPage(string templateFolder)
		{
			string name = Path.GetFileName(templateFolder);
			return m_tsData.Pages.Find(delegate(TemplateSetData.Page page) { return page.Name == name; });
		}

		/// <summary>
		/// The template's sample, else the default sample, else a blank picture.
		/// </summary>
		private Image LoadSample(string templateFolder)
		{
			Bitmap sample = ImageUtil.SafeOpenBitmap(Path.Combine(templateFolder, GeneralUtils.SAMPLE_FILE_NAME));
			if (sample == null)
			{
				sample = ImageUtil.SafeOpenBitmap(Path.Combine(Application.StartupPath, "TemplateDefaultSample.jpg"));
			}
			return sample ?? new Bitmap(imlSamples.ImageSize.Width, imlSamples.ImageSize.Height);
		}

		private void UpdateButtons()
		{
			btnOK.Enabled = btnEdit.Enabled = btnDelete.Enabled = (SelectedIndex >= 0);
		}

		private void lvTemplates_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void lvTemplates_DoubleClick(object sender, EventArgs e)
		{
			if (SelectedIndex >= 0)
			{
				DialogResult = DialogResult.OK;
			}
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			int index = SelectedIndex;
			string templateFolder = (string)m_templates[index];
			string pck = GetPckPath(templateFolder);
			if (TelbeLia.TemplateRunner.TemplateMaker.EditAlbumPage(pck, Path.Combine(templateFolder, GeneralUtils.SAMPLE_FILE_NAME),
				m_commonData.ConfigData.Unit, m_tsData.BindingMethod == BindingMethodTypes.Embedded, GeneralUtils.AllowMultipleBackground(m_commonData)))
			{
				if (!m_updatedTemplates.Contains(pck))
				{
					m_updatedTemplates.Add(pck);
				}
				imlSamples.Images[lvTemplates.Items[index].ImageIndex] = LoadSample(templateFolder);
				lvTemplates.Invalidate();
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			int index = SelectedIndex;
			string templateFolder = (string)m_templates[index];
			if (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(TelbeLia.Messages.ID.AreYouSure), Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}
			// The page leaves the set file first; its folder goes only when the file is written.
			TemplateSetData.Page page = FindPage(templateFolder);
			int pageIndex = m_tsData.Pages.IndexOf(page);
			m_tsData.Pages.RemoveAt(pageIndex);
			FileTemplateSet fileTemplateSet = new FileTemplateSet();
			fileTemplateSet.TemplateSet = m_tsData;
			if (!fileTemplateSet.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, m_tsData.Name))
			{
				m_tsData.Pages.Insert(pageIndex, page);
				return;
			}
			FileSupport.DeleteDirectory(templateFolder, false, true);
			m_deletedTemplates.Add(GetPckPath(templateFolder));
			m_templates.RemoveAt(index);
			lvTemplates.Items.RemoveAt(index);
			UpdateButtons();
		}
	}
}
