/*
 * Shows an opened album or template set in the main form. It fills the page strip
 * listViewAlbumPages with preview bitmaps, shows the current page (m_commonData.Page1) in
 * picDisplayedPage1, and enables menus, buttons and toolbox panels to suit
 * m_commonData.DisplayType and the lab-user flag. DisplayAlbum and DisplayTemplateSet are the
 * entry points: they set the window title, rebuild the strip through DisplayPagesListView, then
 * call EnableButtons and EnableMenus. Each page's preview is cached in PageData.m_image and
 * rendered by CreateAlbumPage when it is missing, when its size no longer fits the view, or when
 * UpdateSample is called. Each picture's Used list holds the indexes of the pages that use it, and
 * those indexes are kept in step when a page is deleted.
 */
namespace AlbumMaker
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Resources;
	using System.IO;
	using System.Globalization;
	using System.Drawing.Imaging;
	using System.Runtime.InteropServices;
	using System.Drawing.Text;
	using TelbeLia;
	using TelbeLia.Utilities;
	using TelbeLia.Files;
	using TelbeLia.HaspUtil;
	using TelbeLia.Objects;
	using TelbeLia.Controls;
	using AlbumMaker.Utils;
    using System.Drawing.Drawing2D;

	#region ================= MainForm class

	/// <summary>
	/// the class defines the MainForm for albummaker
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Brings every album picture's Used list of page indexes in line with a deleted page. An
        /// entry equal to deletedPageIndex is removed and any higher entry drops by one; lower
        /// entries stay as they are. Example: Used {1, 3, 5} with page 3 deleted becomes {1, 4}.
        /// </summary>
        protected void UpdateImageUsageAfterDeletePage(int deletedPageIndex)
        {
            bool rearrangeUsage = false;
            int usedPage;
            AlbumPicFileData picData;

            // go over each file
            foreach (AlbumPicFileData picDataLocalVar in m_commonData.AlbumData.Files)
            {
                picData = picDataLocalVar;
                rearrangeUsage = false;

                // The list is walked from the end so that RemoveAt does not shift entries the loop
                // has not visited yet.
                for (int index1 = (picData.Used.Count - 1); index1 >= 0; index1--)
                {
                    usedPage = (int)picData.Used[index1];
                    if (usedPage >= deletedPageIndex)
                    {
                        rearrangeUsage = true;
                        if (usedPage == deletedPageIndex)
                        {
                            picData.Used.RemoveAt(index1);
                        }
                        else
                        {
                            picData.Used[index1] = (usedPage - 1);
                        }
                    }
                }

                // Only files whose usage changed get the filter, re-sort and status refresh. These
                // run once for each changed file inside the loop, not once after it.
                if (rearrangeUsage)
                {
                    // update the pic file "Used"
                    ApplyThumbnailsFilter(m_filter, picData);

                    // After ApplyThumbnailsFilter we should recalculate the sort fields.
                    //  The reason of that is: after changing the "Used" fields we should recalculate the sort fields.
                    ltvAlbPicThumbnails.Sort();

                    // update "Pages" status in the background list to reflect deleted page uses
                    SetAlbPicsStatus();
                }
            }
        }

        /// <summary>
        /// Refreshes the usage data for both pages involved, passing the original page to
        /// SetAlbumPagesImageUsage first and then the new one.
        /// </summary>
        protected void SwitchImageUsage(int origPage, int newPage)
        {
            SetAlbumPagesImageUsage(origPage);
            SetAlbumPagesImageUsage(newPage);
        }

        /// <summary>
        /// Delegates to m_mouseUtils, which holds the selection state used here.
        /// </summary>
        public bool IsImageSelected()
        {
            return m_mouseUtils.IsImageSelected();
        }

        public bool IsTextSelected()
        {
            return m_mouseUtils.IsTextSelected();
        }

		/// <summary>
		/// Rebuilds the strip thumbnail for pageIndex. The large editor view is redrawn only when
		/// that page is the one currently shown (Page1): through DisplayPage for an album or
		/// DisplayTemplateSetPage for a template set. With DisplayType None only the thumbnail is
		/// rebuilt.
		/// </summary>
		public void UpdatePageSample(int pageIndex)
		{
			// display the selected page sample
			this.UpdateSample(pageIndex, m_commonData.PageTemplate(pageIndex));
			if (pageIndex == m_commonData.Page1)
            {
				if (m_commonData.DisplayType == DisplayTypes.Album)
				{
					DisplayPage(pageIndex);
				}
				else if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
				{
					DisplayTemplateSetPage();
				}
			}
		}

		/// <summary>
		/// Refreshes the thumbnail and editor view of the page currently shown.
		/// </summary>
		public void UpdateDisplayedSample()
		{
			// display the selected page sample
			UpdatePageSample(m_commonData.Page1);
		}

        // Keep the "CreateExternalCoverPreview" function OUTSIDE GeneralUtils as it is used internally here.
        private System.Drawing.Bitmap CreateExternalCoverPreview(AlbumCoverData coverData)
        {
            // Builds the preview bitmap for one cover colour/material entry, using the shared data
            // in m_commonData.
            return GeneralUtils.CreateExternalCoverPreview(m_commonData, coverData);
        }

        /// <summary>
        /// Regenerates the strip thumbnail of page index. For the cover page of an external-cover
        /// album nothing is rendered; its existing m_image is reloaded as it is. Otherwise the page
        /// is flagged as changed, CreateAlbumPage renders a new bitmap into m_image, and the strip
        /// shows it. If rendering returns null, a message box is shown and the null image is still
        /// passed to ReloadImage.
        /// </summary>
        public void UpdateSample(int index, TemplateFileSingle tmpl)
		{
            bool isExternalCover = false;
            if (m_commonData.DisplayType == DisplayTypes.Album)
            {	
				// isExternalCover first holds whether the page type is a cover, and is then
				// replaced by whether the album uses an external cover, so it ends true only when
				// both hold. Outside Album mode it stays false.
				if (isExternalCover = GeneralUtils.IsAlbumCover(((AlbumOrderData.AlbumPage)m_commonData.AlbumOrderData.Pages[index]).PageType))
                {
                    isExternalCover = GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData);
                }
            }

            if (isExternalCover)
            {
                listViewAlbumPages.ReloadImage(index, ((PageData)m_commonData.PagesData[index]).m_image);
                listViewAlbumPages.Refresh();
                return;
            }

			// Both flags are set before rendering, so the page counts as modified even when
			// CreateAlbumPage fails.
			PageData pageData = (PageData)m_commonData.PagesData[index];
			pageData.m_changed = true;
			pageData.m_sampleFileChanged = true;

			// crates the album sample
			if ((pageData.m_image = CreateAlbumPage(index)) == null)
			{
				CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10137), ApplicationTexts.Global.Text(2));
			}

			// display the created sample
            listViewAlbumPages.ReloadImage(index, pageData.m_image);
			listViewAlbumPages.Refresh();
            
		}

		// return true if requires update
		private bool NeedsImageUpdate(System.Drawing.Image image)
		{
			// Returns true when there is no preview, or when its width or height differs from
			// picDisplayedPage1 by more than 5% of the image's own size. Example: a
			// 1000-pixel-wide image in a 940-pixel box gives 60/1000 = 0.06, so it is rebuilt; in
			// a 960-pixel box it gives 0.04, so it is kept. Height is compared only when the width
			// passes.
			bool update = false;

            if (!(update = (image == null)))
            {
                update = ((Convert.ToDouble(Math.Abs(image.Width - picDisplayedPage1.Width)) / Convert.ToDouble(image.Width)) > 0.05);
                if (!update)
                {
                    update = ((Convert.ToDouble(Math.Abs(image.Height - picDisplayedPage1.Height)) / Convert.ToDouble(image.Height)) > 0.05);
                }
            }

			return update;
		}

        /// <summary>
        /// Sets the editing controls for the page shown. Template editing needs a template whose
        /// EditType is Tool. For an external cover, the edit panel, the zoom, image, edit and
        /// design menus, and undo/redo are turned off, and only the page-layout toolbox panel stays
        /// usable. Page add, remove, duplicate and move follow the order's LockAlbumPages flag.
        /// </summary>
        private void DisplayEditCtrls(PageData pageData, AlbumOrderData albumOrderData)
        {
            // The page's index is found with IndexOf on PagesData. The expression is true only for
            // a cover page of an album that uses an external cover.
            bool isExternalCover = GeneralUtils.IsAlbumCover(m_commonData, m_commonData.PagesData.IndexOf(pageData)) ?
            GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData)
                : false;
            bool canEditTmpl = (pageData.TemplateFileSingle != null) &&
                (((TemplateFile)pageData.TemplateFileSingle).EditType == EditTypes.Tool);

            miEdit.Enabled = miDesign.Enabled = btnAddTextElement.Enabled =
            btnElemLeftRotate.Enabled = btnElemRightRotate.Enabled = canEditTmpl;

            // miEdit and miDesign were set on the previous statement and are set again here, so
            // for those two the external-cover test decides.
            pnlEditCtrls.Enabled = miEdit.Enabled = miZoom.Enabled = miDesign.Enabled =
            miImages.Enabled = (!isExternalCover);

            if (isExternalCover)
            {
                //For external cover only page layout enabled.
                toolboxSimpleCtrl1.Enabled = true;
                // Only toolboxPageLayouts stays enabled; every other panel is disabled.
                foreach (ToolboxPanel panel in toolboxSimpleCtrl1.Panels)
                {
                    panel.Enabled = panel.Equals(toolboxPageLayouts);
                }
            }
            else
            {
                //For templates that are not edited:
				toolboxSimpleCtrl1.Enabled = canEditTmpl;
                // Every panel is switched back on because an earlier external-cover page may have
                // disabled them; the toolbox as a whole follows canEditTmpl.
                foreach (ToolboxPanel panel in toolboxSimpleCtrl1.Panels)
                {
                    panel.Enabled = true;
                }
            }
            // The Advanced button appears only for a lab user working on a template set.
            if (m_commonData.IsLabUser)
            {
                btnAdvanced.Visible = m_commonData.DisplayType == DisplayTypes.TemplateSet;
            }
            else
            {
                btnAdvanced.Visible = false;
            }

            //In case of locked pages add/remove/duplicate should be disabled.
            btnPageAdd.Enabled = btnPageRemove.Enabled = btnPageDup.Enabled = btnPageBackward.Enabled =
                btnPageForward.Enabled = (!albumOrderData.LockAlbumPages);

            // Undo and redo follow the page's own history and are never available on an external
            // cover.
            btnUndo.Enabled = !isExternalCover && pageData.CanUndo();
            btnRedo.Enabled = !isExternalCover && pageData.CanRedo();
        }

        /// <summary>
        /// Shows the preview of an external cover. The preview is built only once and cached in
        /// _externalConverPreview; Undisplay clears the cache. The first AlbumCovers entry whose
        /// Color and Material both match the order's values, compared case-insensitively with the
        /// invariant culture, is used.
        /// </summary>
        protected void DisplayExternalCoverImage()
        {
            if (_externalConverPreview == null)
            {
                foreach (AlbumCoverData coverData in m_commonData.AlbumData.AlbumTypeData.AlbumCovers)
                {
                    if ((String.Compare(m_commonData.AlbumData.AlbumOrderData.CoverColor,
                        coverData.Color, true, System.Globalization.CultureInfo.InvariantCulture) == 0) &&
                        (String.Compare(m_commonData.AlbumData.AlbumOrderData.CoverMaterial,
                        coverData.Material, true, System.Globalization.CultureInfo.InvariantCulture) == 0))
                    {
                        _externalConverPreview = CreateExternalCoverPreview(coverData);
                        break;
                    }
                }
            }

            // Without a matching cover the box is sized from the printed cover size, and the image
            // shown is null.
            if (_externalConverPreview != null)
            {
                m_commonData.PaintUtils.ResizePictureBox(_externalConverPreview.Width,
                    _externalConverPreview.Height, picDisplayedPage1);
            }
            else
            {
                m_commonData.PaintUtils.ResizePictureBox(
                    m_commonData.AlbumData.AlbumTypeData.PrintedCoverSizeX,
                    m_commonData.AlbumData.AlbumTypeData.PrintedCoverSizeY, picDisplayedPage1,
                    m_commonData);
            }

            picDisplayedPage1.Image = _externalConverPreview;

            // An open elements list is called with null arguments rather than with a page's
            // elements.
            if (m_mouseUtils.ElementsListIsVisible())
            {
                m_mouseUtils.ElementsListDisplay(null, null);
            }
        }

        /// <summary>
        /// Shows album page index in the editor. For a cover page whose album type allows a dynamic
        /// cover (EnDyn or Both), the cover template is rebuilt with MakeDynamicAlbumCover whenever
        /// the page count differs from the count used at the last rebuild, because that count is an
        /// input to the rebuild along with page and cover thickness. The template's element
        /// positions are then converted from real units to pixels, and the preview is rendered if
        /// it is missing or no longer fits.
        /// </summary>
        protected void DisplayAlbumPageImage(Int32 index)
        {
            PageData pageData = (PageData)m_commonData.PagesData[index];

            // display the image in the editable picture box
            if (pageData.TemplateFileSingle != null)
            {
                bool isAlbumCover = false;
                // isAlbumCover is set here and used again below to choose cover scaling or page
                // scaling for the pixel conversions.
                if (isAlbumCover = GeneralUtils.IsAlbumCover(m_commonData, index))
                {
                    if ((m_commonData.AlbumData.AlbumTypeData.EditableCoverType == EditableCoverTypes.EnDyn) ||
                        (m_commonData.AlbumData.AlbumTypeData.EditableCoverType == EditableCoverTypes.Both))
                    {
                        // DisplayAlbum sets m_lastDynamicCoverPagesNumber to -1, which forces a
                        // rebuild the first time the cover is shown.
                        if ((m_lastDynamicCoverPagesNumber < 0) ||
                            (m_lastDynamicCoverPagesNumber != m_commonData.PagesData.Count))
                        {
                            double dAlbumCoverSizeX = m_commonData.AlbumData.AlbumTypeData.PrintedCoverSizeX;
                            double dAlbumCoverSizeY = m_commonData.AlbumData.AlbumTypeData.PrintedCoverSizeY;

                            // The rebuild runs only when at least one thickness or minimum spine
                            // width is above 0.001. Otherwise the counter is left unchanged, so
                            // this test is repeated on every display.
                            if (m_commonData.AlbumData.AlbumTypeData.PrintData.PageThickness > 0.001 ||
                                m_commonData.AlbumData.AlbumTypeData.PrintData.CoverThickness > 0.001 ||
                                m_commonData.AlbumData.AlbumTypeData.PrintData.MinSplineWidth > 0.001)
                            {
                                // The page count is recorded before the spine check, so a template
                                // with an HTML spine element is also treated as up to date for
                                // this count.
                                m_lastDynamicCoverPagesNumber = m_commonData.PagesData.Count;

                                // MakeDynamicAlbumCover is called only when the template has no
                                // HTML spine element. The spine uses a default text in gray Arial
                                // 25, unless an RTF spine element exists; then that element's
                                // plain text replaces the default text and its EditType becomes
                                // ImageAndText.
                                if ((pageData.TemplateFileSingle.HtmlText_SpineElement() == null))
                                {
                                    String spineText = ApplicationTexts.Global.Text(963);
                                    Font spineFont = new Font("Arial", 25);
                                    Color spineColor = Color.Gray;

                                    RTFTextInstance spineElement = pageData.TemplateFileSingle.SpineTextElement();
                                    if (spineElement != null)
                                    {

                                        // A RichTextBox parses the element's RTF so that only its
                                        // plain text reaches the spine.
                                        spineText = new RichTextBox { Rtf = spineElement.Text }.Text;
                                        spineElement.EditType = EditTypes.ImageAndText;
                                    }

                                    // Automatic spine text is turned on unless the album type's
                                    // SpineAutoText is NoAutoText.
                                    pageData.TemplateFileSingle.MakeDynamicAlbumCover(
                                        dAlbumCoverSizeX,
                                        dAlbumCoverSizeY,
                                        m_commonData.PagesData.Count,
                                        m_commonData.AlbumData.AlbumTypeData.PrintData.PageThickness,
                                        m_commonData.AlbumData.AlbumTypeData.PrintData.CoverThickness,
                                        m_commonData.AlbumData.AlbumTypeData.PrintData.MinSplineWidth,
                                        !(m_commonData.AlbumData.AlbumTypeData.SpineAutoText == AlbumTypeData.SpineAutoTextType.NoAutoText),
                                        spineText,
                                        spineFont,
                                        spineColor,
                                        m_commonData.AlbumData.AlbumTypeData.DynamicSpineRotate
                                        );
                                }

                                // Flagging the page makes its sample count as modified after the
                                // cover geometry changed.
                                pageData.m_changed = true;
                                pageData.m_sampleFileChanged = true;
                            }
                        }
                    }
                }

                // The box is sized first; the pixel-size update and the element conversions below
                // use the same SizeX and SizeY.
                m_commonData.PaintUtils.ResizePictureBox(pageData.TemplateFileSingle.SizeX, pageData.TemplateFileSingle.SizeY,
                    picDisplayedPage1, m_commonData);

				//Fix the positions
                if (isAlbumCover)
                    m_albumIo.UpdateDynamicCoverPixelSize(pageData.TemplateFileSingle.SizeX, pageData.TemplateFileSingle.SizeY);
                else
				    m_albumIo.UpdateAlbumPagePixelSize(pageData.TemplateFileSingle.SizeX, pageData.TemplateFileSingle.SizeY);
                
                // Every element's pixel rectangle is recomputed from its LeftReal, TopReal,
                // WidthReal and HeightReal values, so positions match the current page size.
                foreach (TmplFileElement el in pageData.TemplateFileSingle.Elements)
                {
                    el.Left = m_albumIo.ToPixelW(el.LeftReal, pageData.TemplateFileSingle.SizeX, isAlbumCover);
                    el.Top = m_albumIo.ToPixelH(el.TopReal, pageData.TemplateFileSingle.SizeY, isAlbumCover);
                    el.Width = m_albumIo.ToPixelW(el.WidthReal, pageData.TemplateFileSingle.SizeX, isAlbumCover);
                    el.Height = m_albumIo.ToPixelH(el.HeightReal, pageData.TemplateFileSingle.SizeY, isAlbumCover);
                }
			}

			// if the page preview picture is not ready
			if (NeedsImageUpdate(pageData.m_image))
			{
				// Setting m_changed above does not by itself force a new preview here; only a
				// missing image or a size difference over 5% does.
				if ((pageData.m_image = CreateAlbumPage(index)) == null)
				{
					CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10137), ApplicationTexts.Global.Text(2));
				}
			}

            // The print check runs each time the page is shown, before the image is placed in the
            // box.
            AlbumIO.CheckIfShouldWarnForPrint(pageData.TemplateFileSingle, index);
            picDisplayedPage1.Image = pageData.m_image;

            //Set mouseUtils
            m_mouseUtils.ElementsListUpdate();
        }

        /// <summary>
        /// Counts the PicInstance elements on the page's template; a page without a template counts
        /// 0. DisplayPage passes this count to the toolbox along with the page type.
        /// </summary>
        private Int32 GetPagePicNumber(Int32 index)
        {
            Int32 picNumber = 0;

            PageData pageData = (PageData)m_commonData.PagesData[index];
            if (pageData.TemplateFileSingle != null)
            {
                foreach (TmplFileElement element in ((TemplateFile)pageData.TemplateFileSingle).Elements)
                {
                    if (element is PicInstance)
                    {
                        picNumber++;
                    }
                }
            }

            return picNumber;
        }

        /// <summary>
        /// Works only in Album mode; in any other mode nothing changes. The image is shown first,
        /// and then the page label, the edit controls and the toolbox page type are updated for the
        /// same index.
        /// </summary>
        public void DisplayPage(Int32 index)
        {
            if (m_commonData.DisplayType == DisplayTypes.Album)
            {
                picDisplayedPage1.Visible = true;

                bool isExternalCover = false;
                // Same two-step test as in UpdateSample: true only for a cover page of an
                // external-cover album.
                if (isExternalCover = GeneralUtils.IsAlbumCover(m_commonData, index))
                {
                    isExternalCover = GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData);
                }

                if (isExternalCover)
                {
                    DisplayExternalCoverImage();
                }
                else
                {
                    DisplayAlbumPageImage(index);
                }

                lblPages.Text = GeneralUtils.GetDisplayLabel(m_commonData, index);
                DisplayEditCtrls((PageData)m_commonData.PagesData[index], m_commonData.AlbumOrderData);
                m_toolBoxUtil.ChangePageType(GeneralUtils.GetAlbumPageType(m_commonData, index), GetPagePicNumber(index), false);
            }
        }

        /// <summary>
        /// Rewrites the name under every album page in the strip, one label for each entry in
        /// AlbumOrderData.Pages, then repaints once.
        /// </summary>
        protected void UpdateAlbumPagesListViewLabels()
        {
            for (int i = 0; i < m_commonData.AlbumOrderData.Pages.Count; ++i)
            {
                String displayText = GeneralUtils.GetAlbumPageName(m_commonData, i);
                listViewAlbumPages.SetLabelAt(i, displayText);
            }

            listViewAlbumPages.Refresh();
        }

        /// <summary>
        /// Rewrites the strip labels from the template-set page types, using the same index for
        /// both the page and its label.
        /// </summary>
        protected void UpdateTemplateSetPagesListViewLabels()
        {
            for (int i = 0; i < m_commonData.FileTemplateSet.TemplateSet.Pages.Count; ++i)
            {
                TelbeLia.Objects.TemplateSetData.Page page = (TelbeLia.Objects.TemplateSetData.Page)m_commonData.FileTemplateSet.TemplateSet.Pages[i];
                string typeDisplayName = GeneralUtils.GetTemplateSetTypeDisplayName(page, i);
                listViewAlbumPages.SetLabelAt(i, typeDisplayName);
            }

            listViewAlbumPages.Refresh();
        }

        /// <summary>
        /// Rebuilds the page strip from scratch. Its rows, columns and right-to-left layout come
        /// from CaluclateAbumPagesListView. Previews already held in m_image are reused; missing
        /// ones are rendered while a progress display counts the pages. In Album mode nothing is
        /// added when PagesData is null or empty.
        /// </summary>
        public void DisplayPagesListView()
        {
            // Prepare the list view.
            int rows = 0;
            int cols = 0;
            RightToLeft orientationLayout = RightToLeft.No;
            CaluclateAbumPagesListView(out rows, out cols, out orientationLayout);
            listViewAlbumPages.Clear();
            listViewAlbumPages.RightToLeft = orientationLayout;
            listViewAlbumPages.Rows = rows;
            listViewAlbumPages.Cols = cols;
            listViewAlbumPages.VScrolling = false;
            listViewAlbumPages.Init();

            if (m_commonData.DisplayType == DisplayTypes.Album)
            {
                if (m_commonData.PagesData != null && m_commonData.PagesData.Count > 0)
                {
                    // initialize progress bar
                    ProgressManager pm = new ProgressManager();
                    pm.InitProgressDisplay(this, 0, m_commonData.PagesData.Count, 1, ApplicationTexts.Global.Text(10256), !ApplicationTexts.Global.RightToLeft);

                    // create the albums' page bitmap
                    for (int i = 0; i < m_commonData.PagesData.Count; i++)
                    {
                        // increase the progress indicator
                        pm.UpdateProgress();

                        PageData pageData = (PageData)m_commonData.PagesData[i];

                        if (pageData.m_image == null)
                        {
                            if ((pageData.m_image = CreateAlbumPage(i)) == null)
                            {
                                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10137),ApplicationTexts.Global.Text(2));
                            }
                        }
                        listViewAlbumPages.AddImage(pageData.m_image, GeneralUtils.GetAlbumPageName(m_commonData, i));
                    }

                    // remove progress bar
                    pm.CleanProgressDisplay();

                    // After a rebuild the first page becomes current, and only that item is
                    // selected and scrolled into view.
                    m_commonData.Page1 = 0;
                    //remove highliting all previous selections (earlier SelectAll(false) had meaning only when it was earlier executed,
                    //on previous load of the album and one of images was selected. That is all selections are removed, but then
                    //current image is selected, so need to deselect all first.
                    listViewAlbumPages.SelectAll(false);
                    listViewAlbumPages.SetImageSelected(m_commonData.Page1, true);
                    listViewAlbumPages.ScrollItemToView(m_commonData.Page1);
                }
            }
            else if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
            {
                // initialize progress bar
                ProgressManager pm = new ProgressManager();
                pm.InitProgressDisplay(this, 0, m_commonData.PagesData.Count, 1, ApplicationTexts.Global.Text(10257), !ApplicationTexts.Global.RightToLeft);

                // create the albums' page bitmap
                for (int i = 0; i < m_commonData.PagesData.Count; i++)
                {
                    // increase the progress indicator
                    pm.UpdateProgress();

                    // TemplateSet.Pages is read at the same index as PagesData, so the two lists
                    // are expected to line up entry for entry.
                    PageData pageData = (PageData)m_commonData.PagesData[i];
                    if (pageData.m_image == null)
                    {
                        if ((pageData.m_image = CreateAlbumPage(i)) == null)
                        {
                            CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10137),ApplicationTexts.Global.Text(2));
                        }
                    }

                    TelbeLia.Objects.TemplateSetData.Page page = (TelbeLia.Objects.TemplateSetData.Page)m_commonData.FileTemplateSet.TemplateSet.Pages[i];
                    listViewAlbumPages.AddImage(pageData.m_image, GeneralUtils.GetTemplateSetTypeDisplayName(page, i));
                }

                // remove progress bar
                pm.CleanProgressDisplay();

                // In template-set mode the first page is made current and shown at once.
                m_commonData.Page1 = 0;
                DisplayTemplateSetPage();
            }

            // One repaint of the whole form after the strip is filled.
            this.Refresh();
        }

        /// <summary>
        /// Clears the strip, the picture thumbnails and the editor view. The cached external cover
        /// preview is dropped, so the next album builds its own. The title, menus and buttons are
        /// then recomputed from whatever DisplayType is current.
        /// </summary>
        protected void Undisplay()
        {
            listViewAlbumPages.Clear();
            listViewAlbumPages.Refresh();
            listViewAlbumPages.VScrolling = false;
            listViewAlbumPages.HScrolling = false;

            ClearAlbPicThumbnails();

            picDisplayedPage1.Image = null;

            DisplayApplicationText();
            picDisplayedPage1.Visible = false;
            lblPages.Text = "";

            panelDisplayedImage.Refresh();

            _externalConverPreview = null;
            HidePageLayoutPanel();
            EnableMenus();
            EnableButtons();
        }

		protected void EnableButtons()
		{
            // The side panels are usable only in Album mode.
            pnlLeft.Enabled = pnlRight.Enabled = (m_commonData.DisplayType == DisplayTypes.Album);

            // The chained assignment sets the editor box's visibility and the toolbox, toolbar and
            // strip enabling to DisplayType != None, and the if tests that same value.
            if (picDisplayedPage1.Visible                                          =
                toolboxSimpleCtrl1.Enabled                                         = 
                pnlAlbumToolbar.Enabled                                            = 
                listViewAlbumPages.Enabled                                         = 
                (m_commonData.DisplayType != DisplayTypes.None))
            {
				// For a template set, ordering, zoom, fit/fill, undo/redo, page moves and element
				// placement and rotation are off. The Advanced button takes the Redo button's
				// position.
				if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
				{
					btnOrder.Enabled = lblOrder.Enabled = btnZoomIn.Enabled = btnZoomOut.Enabled = 
					btnImgFit.Enabled = btnImgFill.Enabled = false;
					btnAdvanced.Location = btnRedo.Location;
					btnUndo.Visible = btnRedo.Visible = false;
					btnAdvanced.Visible = true;

                    btnPageAdd.Enabled = btnPageRemove.Enabled = btnPageDup.Enabled = true;
					btnPageBackward.Enabled = btnPageForward.Enabled = false;

					// Placing an element and elements rotation are disabled if we do not have an analytical tool
					btnElemLeftRotate.Enabled = btnElemRightRotate.Enabled = btnAddTextElement.Enabled = false;
				}
				else if (m_commonData.DisplayType == DisplayTypes.Album)
				{
					btnUndo.Visible = btnRedo.Visible = true;
					btnAdvanced.Visible = false;
					btnOrder.Enabled = lblOrder.Enabled = btnZoomIn.Enabled = btnZoomOut.Enabled =
						btnImgFit.Enabled = btnImgFill.Enabled = true;

					// In Album mode this reads PagesData at Page1, so Page1 must already be a
					// valid page index.
					DisplayEditCtrls((PageData)m_commonData.PagesData[m_commonData.Page1], m_commonData.AlbumOrderData);
				}
            }
		}

		/// <summary>
		/// Sets menu items: visibility mostly follows the lab-user flag and HASP modules, and
		/// enabling mostly follows DisplayType.
		/// </summary>
		protected void EnableMenus()
		{
			miPrint.Visible = m_commonData.IsLabUser;
			miOrder.Visible = !m_commonData.IsLabUser;
			miConfigLabConfiguration.Visible = miConfigSystemConfig.Visible = miConfigLabProperties.Visible =
			menuItem196.Visible = miConfigShipment.Visible = miConfigPrices.Visible = menuItem201.Visible =
			m_commonData.IsLabUser;
			miConfigSampleAlbum.Visible = m_commonData.IsLabUser;
			miConfigCheckUpdates.Visible = (!m_commonData.IsLabUser);
			miConfigManuallyUpdate.Visible = (!m_commonData.IsLabUser);
            // The customer-version items appear only for lab users. HasModule fills mod, and 0
            // hides the related items; otherwise miConfigCustomerVersions shows only when neither
            // affiliate module is present.
            if (miConfigCustomerVersionsMenagment.Visible = menuItem200.Visible = m_commonData.IsLabUser)
			{
				int mod = 0;
				m_commonData.Hasp.HasModule(ProgramModule.CustomerVersions, ref mod);
				if (mod == 0)
				{
                    menuItem191.Visible = miConfigConfigs.Visible = menuItem199.Visible = miConfigCustomerVersions.Visible = false;
				}
				else
				{
					miConfigCustomerVersions.Visible = menuItem199.Visible = (!m_commonData.Hasp.HasModule(ProgramModule.Affiliate) &&
                        !m_commonData.Hasp.HasModule(ProgramModule.AffiliateManip));
				}
			}

			bool showAffiliateMenagment = false;

			// Affiliate management shows only for a lab user whose CustomerVersions value is above
			// 0 and who has at least one affiliate module, the opposite of the customer-versions
			// case above.
			if (showAffiliateMenagment = m_commonData.IsLabUser)
			{
				int mod = 0;
				m_commonData.Hasp.HasModule(ProgramModule.CustomerVersions, ref mod);
				if (showAffiliateMenagment = (mod > 0))
				{
					showAffiliateMenagment = (m_commonData.Hasp.HasModule(ProgramModule.Affiliate)
                        || m_commonData.Hasp.HasModule(ProgramModule.AffiliateManip));
				}
			}

			miConfigAffiliateMenagment.Visible = menuItem189.Visible = showAffiliateMenagment;

            miFileRefreshTSSample.Visible = (m_commonData.IsLabUser && (m_commonData.DisplayType == DisplayTypes.TemplateSet));

			if (m_commonData.IsLabUser)
			{
				miDisplayCreateExplanationScreen.Visible =
					miDisplayOrderExplanationScreen.Visible =
					miSep.Visible = false;
			}
			else
			{
                //local config has the information of user's explanation file names
				string explanationFileName = string.Empty;
				bool fileDefined;

                // Because of &&, a file-name lookup runs only when its screen is enabled in
                // LocalConfig; fileDefined and explanationFileName are reused by both lookups.
                miDisplayCreateExplanationScreen.Visible = m_commonData.LocalConfig.DisplayCreateExplanationScreen &&
                    (fileDefined = m_commonData.LocalConfig.GetCreateExplanationFileName(ref explanationFileName));

                miDisplayOrderExplanationScreen.Visible = m_commonData.LocalConfig.DisplayOrderExplanationScreen &&
                    (fileDefined = m_commonData.LocalConfig.GetOrderExplanationFileName(ref explanationFileName));

				//Show the "seperator only if at least one of the explanation screens is displayed"
                miSep.Visible = miDisplayCreateExplanationScreen.Visible || miDisplayOrderExplanationScreen.Visible;
				// Backup is enabled only when Files exists and is non-empty; the null test comes
				// before Count is read.
				miBackupOrder.Enabled = (m_commonData.Files != null);

                if (miBackupOrder.Enabled)
                {
                    miBackupOrder.Enabled = (m_commonData.Files.Count > 0);
                }
			}

			if (m_commonData.IsLabUser)
			{
                menuItem2.Visible = miDesignAdvanced.Visible = true;
			}
			else
			{
                menuItem2.Visible = miDesignAdvanced.Visible = false;
			}

			miFileSave.Enabled = !(m_commonData.DisplayType == DisplayTypes.None);
			miFileSaveAs.Enabled = (m_commonData.DisplayType == DisplayTypes.Album);
			miFileClose.Enabled = !(m_commonData.DisplayType == DisplayTypes.None);
			miFileLoad.Visible = m_commonData.IsLabUser;
            miOrderOrderAlbum.Enabled = (m_commonData.DisplayType == DisplayTypes.Album);
            miOrderAnotherCopy.Enabled = (m_commonData.DisplayType == DisplayTypes.Album);
            miStartFTPUploader.Enabled = (!m_commonData.IsLabUser);
			miViewHtmlPreview.Enabled = (m_commonData.DisplayType == DisplayTypes.Album);
			miViewReport.Enabled = (m_commonData.DisplayType == DisplayTypes.Album);
			miEdit.Enabled = (m_commonData.DisplayType == DisplayTypes.Album);
			miFormat.Enabled = (m_commonData.DisplayType == DisplayTypes.Album);
			miDesign.Enabled = (m_commonData.DisplayType == DisplayTypes.Album);
			miPages.Enabled = !(m_commonData.DisplayType == DisplayTypes.None);

			miPagesDispCover.Visible = false;
			miPagesSetLayout.Visible = (m_commonData.DisplayType == DisplayTypes.Album);
			menuItem4.Visible = (m_commonData.DisplayType == DisplayTypes.Album);
			miImages.Enabled = (m_commonData.DisplayType == DisplayTypes.Album);

			// miViewHtmlPreview and miViewReport are set again here with the same Album test.
			miViewHtmlPreview.Enabled = miViewReport.Enabled =
			menuItem9.Enabled = miViewTemplates.Enabled =
			miViewCliparts.Enabled = miViewFrames.Enabled =
			miViewMasks.Enabled = miViewEffects.Enabled =
			miViewBG.Enabled = menuItem193.Enabled =
			miZoom.Enabled = (m_commonData.DisplayType == DisplayTypes.Album);

            // The customer report item is visible only for a lab user when AlbumReport.html exists
            // in the lab-side report folder; its Enabled state is updated only in that case.
            if(miViewCustomerReport.Visible = m_commonData.IsLabUser ? File.Exists(
                Path.Combine(AlbumMakerIO.GetCustomerReportFolderForLabSide(m_commonData), "AlbumReport.html"))
                : false)
            {
                miViewCustomerReport.Enabled = m_commonData.DisplayType == DisplayTypes.Album;
            }

            // Flash preview needs a Flash_Preview folder under CommonFolder and either a lab user
            // or AllowFlashPreview; Enabled is updated only when both hold.
            if (miCreateFlashPreview.Visible = Directory.Exists(Path.Combine(m_commonData.ConfigData.CommonFolder, "Flash_Preview")))
            {
                if ((miCreateFlashPreview.Visible = m_commonData.IsLabUser || m_commonData.LocalConfig.AllowFlashPreview))
                {
                    miCreateFlashPreview.Enabled = m_commonData.DisplayType == DisplayTypes.Album;
                }
            }

			miViewSkin.Visible = m_commonData.IsLabUser;
			miPrintAlbum.Enabled = m_commonData.DisplayType == DisplayTypes.Album;

			miConfigSampleAlbum.Enabled = (m_commonData.DisplayType == DisplayTypes.Album);
		}

		/// <summary>
		/// Builds the window title from the lab's company name, plus the template set name or the
		/// order number and description. Example: company X with order 42 described as Summer gives
		/// "X - 42 - Summer". When the data is missing, only the company name is used.
		/// </summary>
		public string GetApplicationText()
		{
			string appText = m_commonData.PhotoLab.Company;
			if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
			{
				if (m_commonData.FileTemplateSet != null)
				{
					appText += " - " + m_commonData.FileTemplateSet.TemplateSet.Name;
				}
			}
			else if (m_commonData.DisplayType == DisplayTypes.Album)
			{
				if (m_commonData.AlbumOrderData != null && m_commonData.AlbumOrderData.OrderData != null)
				{
					appText += " - " + m_commonData.AlbumOrderData.OrderData.Number + " - " + m_commonData.AlbumOrderData.OrderData.Description;
				}
			}
			return appText;
		}

		public string DisplayApplicationText()
		{
            // Assigns the title to the form and returns it.
            return this.Text = GetApplicationText();
		}

		/// <summary>
		/// Loads an album into the form in a fixed order: title, templates, background theme,
		/// picture thumbnails and their usage status, the page strip, and finally buttons and
		/// menus. When no album order is loaded, the form is cleared instead.
		/// </summary>
		public void DisplayAlbum()
		{
			Refresh();
			Cursor = Cursors.WaitCursor;
			if (m_commonData.AlbumOrderData == null)
			{
				//album not loaded
				Undisplay();
				return;
			}

			// Forces a dynamic cover rebuild on the first cover display of this album.
			m_lastDynamicCoverPagesNumber = -1;

			DisplayApplicationText();

            //Init templatesDelivery and templatesCatalog.
            m_toolBoxUtil.InitTemplatesForAlbum();

			string backgroundFolder = string.Empty;

			// Chooses the background theme. If the album type names no folder, the general theme
			// is used when the configured background folder holds any file, and a solid colour
			// otherwise. A name equal to SOLID_COLOR_STR (ignoring case) also means solid colour;
			// any other name is used as it is.
			if (string.IsNullOrEmpty(m_commonData.AlbumData.AlbumTypeData.BackgroundFolder))
			{
				//There is no background folder on the album type
				if (Directory.GetFiles(m_commonData.ConfigData.BackgroundFolder).Length > 0)
				{
					// if there is at least one background image in the general album background folder
					backgroundFolder = BackgroundUtils.GENERAL;
				}
				else
				{
					backgroundFolder = BackgroundUtils.SOLID_COLOR;
				}
			}
			else if (string.Compare(m_commonData.AlbumData.AlbumTypeData.BackgroundFolder, BackgroundUtils.SOLID_COLOR_STR, true,
				System.Globalization.CultureInfo.InvariantCulture) == 0)
			{
				backgroundFolder = BackgroundUtils.SOLID_COLOR;
			}
			else
			{
				backgroundFolder = m_commonData.AlbumData.AlbumTypeData.BackgroundFolder;
			}

			// select the background image in the background toolbar and the menu
			m_toolBoxUtil.SetBackgroundTheme(backgroundFolder);

            //Releases previously loaded thumbnails pictures and clears the list.
            ClearAlbPicThumbnails();

			//display the thumbnails in the background
            //The function removes all the existing items and then adds the existing images.
			DisplayAlbPicThumbnails();

            //Updates the info about used images.
            SetAlbPicsStatus();

			// DisplayPagesListView sets Page1, and EnableButtons, called later, reads it through
			// DisplayEditCtrls.
			DisplayPagesListView();
            listViewAlbumPages.Focus();

            EnableButtons();
            EnableMenus();
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Shows the loaded template set; nothing happens when none is loaded. A Page1 of -1
		/// becomes 0 when pages exist, and DisplayPagesListView then sets it to 0 again and shows
		/// that page.
		/// </summary>
		public void DisplayTemplateSet()
		{
			if (m_commonData.FileTemplateSet == null)
			{
				return;
			}

			if (m_commonData.Page1 == -1 && m_commonData.FileTemplateSet.TemplateSet.Pages.Count > 0)
			{
				m_commonData.Page1 = 0;
			}

			DisplayApplicationText();
			EnableMenus();
			EnableButtons();
			DisplayPagesListView();
		}
	}
	#endregion
}
