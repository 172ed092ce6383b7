using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using TelbeLia.Controls;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

using AlbumMaker.Utils;

namespace AlbumMaker
{
	/// <summary>
	/// MainForm's own state (helpers, owner-draw brushes, splitters, drag cursors) and the album
	/// open/close, undo/redo, page order and picture usage code the other parts call.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region Win32

		/// <summary>Mirrors the window for right to left texts (CreateParams).</summary>
		private const int WS_EX_LAYOUTRTL = 0x00400000;
		/// <summary>Keeps child windows from inheriting the mirroring.</summary>
		private const int WS_EX_NOINHERITLAYOUT = 0x00100000;
		/// <summary>The paint message TestMessageFilter watches.</summary>
		private const int WM_PAINT = 0x000F;

		[DllImport("user32.dll")]
		private static extern bool GetIconInfo(IntPtr hIcon, ref IconInfo pIconInfo);

		[DllImport("user32.dll")]
		private static extern IntPtr CreateIconIndirect(ref IconInfo pIconInfo);

		#endregion

		#region Fields

		private AlbumMakerIO m_albumIo;
		private EditToolsUtil m_editUtil;
		private AlbumActionsManager m_actionsManager;
		private AffiliateManagementDlg m_affiliateManagementDlg;

		private SpliterCtrl m_spliterLeft;
		private SpliterCtrl m_spliterRight;
		private SpliterCtrl m_spliterBottom;
		private Bitmap m_verticalSpliterImage;
		private Bitmap m_horizontalSpliterImage;

		private Image m_aboutImage;
		/// <summary>Preview of the external cover, built once per displayed album.</summary>
		private Bitmap _externalConverPreview;

		// Owner drawing of the album pictures list.
		private SolidBrush m_backBrush;
		private SolidBrush m_selectedBrush;
		private SolidBrush m_labelBrush;
		private SolidBrush m_usedBrush;
		private SolidBrush m_usedShadowBrush;
		private Font m_usedFont;
		private bool m_refreshBack = true;
		private int m_imgLstThumbnailsIndex;

		private Dictionary<IThumbnailsFilter, string> m_filters;
		private IThumbnailsFilter m_filter;
		private Dictionary<IComparer, string> m_compares;

		// Dragging a picture from the album pictures list.
		private AlbumPicFileData m_dradData;
		private bool m_dragCancelled;
		private Cursor m_dropCursor;
		private Cursor m_noDropCursor;

		#endregion

		#region Start-up

		/// <summary>
		/// Sets the largest page display from the room the image panel gives, less its margins.
		/// </summary>
		private void InitGUIResolution()
		{
			m_commonData.DisplayMaxW = Math.Max(panelDisplayedImage.ClientSize.Width - 2 * xPixelSpace, 1);
			m_commonData.DisplayMaxH = Math.Max(panelDisplayedImage.ClientSize.Height - 2 * yPixelSpace, 1);
		}

		/// <summary>
		/// In client-server mode the other lab stations reach the common folder through a share,
		/// so a lab user there must have it in a shared folder.
		/// </summary>
		private bool CheckForSharedFolder()
		{
			if (m_commonData.IsLabUser && m_commonData.ClientServer)
			{
				return ShareCollection.PathToShare(m_commonData.ConfigData.CommonFolder) != null;
			}
			return true;
		}

		#endregion

		#region Open, show and close

		/// <summary>
		/// Opens the album of the order from its folder, after offering to save and closing what
		/// is displayed. On failure nothing stays displayed.
		/// </summary>
		private void OpenAlbum(AlbumOrderData albumOrderData)
		{
			if (m_commonData.DisplayType != DisplayTypes.None)
			{
				PromptToSave();
				CloseDisplayedItem();
			}
			string orderNumber = albumOrderData.OrderData.Number;
			if (!m_albumIo.LockOrder(orderNumber))
			{
				return;
			}

			Cursor = Cursors.WaitCursor;
			m_albumIo.AlbumData = new AlbumCommonData();
			m_albumIo.AlbumData.AlbumOrderData = albumOrderData;
			bool opened = m_albumIo.ReadOrderPages(true, this, true);
			if (!opened)
			{
				CultureSupport.ShowMessageBox(m_albumIo.LastError, ApplicationTexts.Global.Text(2));
			}
			else if (!(opened = m_albumIo.ReadAlbumTemplateSet()))
			{
				CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10162), ApplicationTexts.Global.Text(2));
			}

			if (opened)
			{
				ShowAlbum();
			}
			else
			{
				m_commonData.AlbumData = null;
				m_albumIo.ReleaseOrder(orderNumber);
				Undisplay();
			}
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Shows the album just loaded into CommonData: its pictures and pages, from the first
		/// page on.
		/// </summary>
		private void ShowAlbum()
		{
			DisplayAlbum();
			if (m_commonData.Page1 >= 0)
			{
				DisplayPage(m_commonData.Page1);
			}
		}

		/// <summary>
		/// When an album page has changes that are not saved (an undo step is recorded), asks
		/// whether to save them and saves on Yes.
		/// </summary>
		private void PromptToSave()
		{
			if (m_commonData.DisplayType == DisplayTypes.None || m_commonData.PagesData == null)
			{
				return;
			}
			bool changed = false;
			foreach (PageData pageData in m_commonData.PagesData)
			{
				if (changed = pageData.CanUndo())
				{
					break;
				}
			}
			if (changed && CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(TelbeLia.Messages.ID.SaveChanges),
				ApplicationTexts.Global.Text(3), MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				miFileSave_Click(null, null);
			}
		}

		/// <summary>
		/// Closes the displayed album or template set without saving, releases the album's order
		/// lock and clears the form.
		/// </summary>
		public void CloseDisplayedItem()
		{
			if (m_commonData.AlbumOrderData != null && m_commonData.AlbumOrderData.OrderData != null)
			{
				m_albumIo.ReleaseOrder(m_commonData.AlbumOrderData.OrderData.Number);
			}
			m_mouseUtils.ClearAll();
			m_commonData.AlbumData = null;
			m_commonData.FileTemplateSet = null;
			m_commonData.Page1 = -1;
			m_commonData.Zoom = -1;
			panelDisplayedImage.AutoScroll = false;
			Undisplay();
		}

		#endregion

		#region Pages

		/// <summary>
		/// The image of the page, made from its template when there is none yet or when
		/// recreate is set. Null when it cannot be made.
		/// </summary>
		public Image GetPageImage(int pageIndex, bool recreate)
		{
			PageData pageData = (PageData)m_commonData.PagesData[pageIndex];
			if (recreate || pageData.m_image == null)
			{
				pageData.m_image = CreateAlbumPage(pageIndex);
			}
			return pageData.m_image;
		}

		/// <summary>Moves the displayed album page one place towards the end.</summary>
		private void MoveForward()
		{
			MoveDisplayedPage(1);
		}

		/// <summary>Moves the displayed album page one place towards the start.</summary>
		private void MoveBackwards()
		{
			MoveDisplayedPage(-1);
		}

		/// <summary>
		/// Swaps the displayed page with its neighbour step places away. Only pages of one type
		/// change places, and not in an album whose pages are locked.
		/// </summary>
		private void MoveDisplayedPage(int step)
		{
			if (m_commonData.DisplayType != DisplayTypes.Album || m_commonData.AlbumOrderData.LockAlbumPages)
			{
				return;
			}
			int page = m_commonData.Page1;
			int other = page + step;
			if (page < 0 || other < 0 || other >= m_commonData.PagesData.Count ||
				GeneralUtils.GetAlbumPageType(m_commonData, page) != GeneralUtils.GetAlbumPageType(m_commonData, other))
			{
				return;
			}
			m_mouseUtils.ClearSelected();
			if (m_albumIo.SwitchAlbumPages(page, other))
			{
				SwitchImageUsage(page, other);
				listViewAlbumPages.ReloadImage(page, ((PageData)m_commonData.PagesData[page]).m_image);
				listViewAlbumPages.ReloadImage(other, ((PageData)m_commonData.PagesData[other]).m_image);
				m_commonData.Page1 = other;
				listViewAlbumPages.SelectAll(false);
				// Selecting with notification displays the page.
				listViewAlbumPages.SetImageSelected(other, true, true);
				listViewAlbumPages.ScrollItemToView(other);
			}
		}

		#endregion

		#region Undo and redo

		/// <summary>Undoes the last change of the displayed album page.</summary>
		private void Undo()
		{
			if (m_commonData.DisplayType == DisplayTypes.Album && m_commonData.Page1 >= 0 && m_commonData.PageData1.Undo())
			{
				OnPageTemplateRestored();
			}
		}

		/// <summary>Redoes the last undone change of the displayed album page.</summary>
		private void Redo()
		{
			if (m_commonData.DisplayType == DisplayTypes.Album && m_commonData.Page1 >= 0 && m_commonData.PageData1.Redo())
			{
				OnPageTemplateRestored();
			}
		}

		/// <summary>
		/// The displayed page got another template object: its selection is gone, its picture
		/// usage is counted again and it is redrawn (with the undo and redo buttons).
		/// </summary>
		private void OnPageTemplateRestored()
		{
			m_mouseUtils.ClearSelected();
			SetAlbumPagesImageUsage(m_commonData.Page1);
			UpdateDisplayedSample();
		}

		/// <summary>True when an element of the displayed page is selected.</summary>
		private bool CheckElementSelection()
		{
			return m_mouseUtils.SelectedElements.Count > 0;
		}

		#endregion

		#region Album pictures usage

		/// <summary>
		/// Counts each picture the template uses: file name to number of uses.
		/// </summary>
		private void CollecteTemplateImages(TemplateFileSingle templateFileSingle, Dictionary<string, int> templateImages)
		{
			foreach (string image in GeneralUtils.GetTemplateImages(new ArrayList(), templateFileSingle, false))
			{
				int count = 0;
				templateImages.TryGetValue(image, out count);
				templateImages[image] = count + 1;
			}
		}

		/// <summary>
		/// Records one more use of the album picture fileName on page pageIndex. usage is the
		/// kind of use (1: a picture on the page).
		/// </summary>
		public void AddImageUsage(string fileName, int usage, int pageIndex)
		{
			AlbumPicFileData picData = null;
			if (m_commonData.DisplayType == DisplayTypes.Album && (picData = FindAlbumPicFileDataByName(fileName)) != null)
			{
				picData.Used.Add(pageIndex);
				ApplyThumbnailsFilter(m_filter, picData);
				OnImageUsageChanged();
			}
		}

		/// <summary>
		/// Drops one use of the album picture fileName on page pageIndex. usage is the kind of use
		/// (1: a picture on the page).
		/// </summary>
		public void RemoveImageUsage(string fileName, int usage, int pageIndex)
		{
			AlbumPicFileData picData = null;
			if (m_commonData.DisplayType == DisplayTypes.Album && (picData = FindAlbumPicFileDataByName(fileName)) != null)
			{
				int index = picData.Used.IndexOf(pageIndex);
				if (index >= 0)
				{
					picData.Used.RemoveAt(index);
					ApplyThumbnailsFilter(m_filter, picData);
					OnImageUsageChanged();
				}
			}
		}

		/// <summary>
		/// Counts again the uses of every album picture on page pageIndex, from its template.
		/// </summary>
		private void SetAlbumPagesImageUsage(int pageIndex)
		{
			if (m_commonData.DisplayType != DisplayTypes.Album)
			{
				return;
			}
			ArrayList pageImages = GeneralUtils.GetTemplateImages(new ArrayList(), m_commonData.PageTemplate(pageIndex), false);
			bool changed = false;
			foreach (AlbumPicFileData picData in m_commonData.AlbumData.Files)
			{
				int oldUses = 0;
				while (picData.Used.Contains(pageIndex))
				{
					picData.Used.Remove(pageIndex);
					oldUses++;
				}
				int uses = 0;
				foreach (string image in pageImages)
				{
					if (string.Compare(image, picData.Name, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
					{
						picData.Used.Add(pageIndex);
						uses++;
					}
				}
				if (uses != oldUses)
				{
					changed = true;
					ApplyThumbnailsFilter(m_filter, picData);
				}
			}
			if (changed)
			{
				OnImageUsageChanged();
			}
		}

		/// <summary>
		/// After use counts changed (and the filter was applied to the pictures concerned): the
		/// list is sorted again, as the used sort depends on them, and the status updated.
		/// </summary>
		private void OnImageUsageChanged()
		{
			ltvAlbPicThumbnails.Sort();
			SetAlbPicsStatus();
		}

		/// <summary>
		/// Shows how many of the album pictures are used, of all of them, and redraws the list so
		/// its use counts are current.
		/// </summary>
		private void SetAlbPicsStatus()
		{
			int used = 0;
			int total = 0;
			if (m_commonData.DisplayType == DisplayTypes.Album)
			{
				foreach (AlbumPicFileData picData in m_commonData.AlbumData.Files)
				{
					total++;
					if (picData.Used.Count > 0)
					{
						used++;
					}
				}
			}
			lblAlbPicStatus.Text = string.Format("{0}/{1}", used, total);
			ltvAlbPicThumbnails.Invalidate();
		}

		/// <summary>
		/// Takes the pictures out of the album: off every page that shows them, out of the
		/// pictures list and off the disk. The changed pages are redrawn and the album saved.
		/// </summary>
		private void RemovePicturesFromAlbum(List<AlbumPicFileData> pictures)
		{
			if (m_commonData.DisplayType != DisplayTypes.Album)
			{
				return;
			}
			List<int> changedPages = new List<int>();
			foreach (AlbumPicFileData picData in pictures)
			{
				string picturePath = Path.Combine(picData.Folder, picData.Name);
				m_actionsManager.RemoveImageFromAlbum(picturePath, changedPages);
				m_albumIo.RemoveFile(picturePath, true);
				RemoveAlbPicThumbnail(picData);
				m_commonData.AlbumData.Files.Remove(picData);
			}
			UpdateAlbumPages(changedPages);
			SetAlbPicsStatus();
			if (changedPages.Count > 0)
			{
				SaveAlbum(true, true);
			}
		}

		#endregion
	}
}
