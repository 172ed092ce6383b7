/*
 * Manages the album's middle pages in the main form. It shows the current template-set page and
 * adds pages, either empty ones cloned from the last middle page's template or ones the user
 * selects or duplicates. It checks the middle-page count against the album type's limits, sheet
 * multiples and price steps, and finds text elements that reach outside a page's safe areas.
 * Everything works on m_commonData (Page1, AlbumData, AlbumOrderData, PagesData), m_albumIo and
 * the listViewAlbumPages thumbnails. The check methods work out a target count and ask the user.
 * AddEmptyPages then writes a temporary template, loops AddPages and AddPage through
 * m_albumIo.AddMiddlePage, and finally selects the first new page.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using TelbeLia.Controls;
using AlbumMaker.Controls;

namespace AlbumMaker
{
    /// <summary>
    /// The main form for TelbeLia Album Maker.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region MainForm - album pages support

        #region album page display

        /// <summary>
        /// Displays representative Image for current Template Page Set.
        /// </summary>
        protected void DisplayTemplateSetPage()
        {
            // Any exception in this method is swallowed, so a failed display leaves the picture
            // box and list as they were with no message.
            try
            {
                // A negative Page1 means no page is current: the large picture is hidden and
                // nothing else is touched.
                if (m_commonData.Page1 < 0)
                {
                    picDisplayedPage1.Visible = false;
                    return;
                }
                // Autoscroll is turned off and Zoom is set to -1 before ResizePictureBox runs,
                // which receives m_commonData and so sees the new Zoom value.
                this.panelDisplayedImage.AutoScroll = false;
                m_commonData.Zoom = -1;
                picDisplayedPage1.Visible = true;

                // If no image is available, m_albumIo resolves the current page once and the
                // lookup is retried. A second miss shows an error and returns with the picture box
                // already made visible.
                Image image = GetPageImage(m_commonData.Page1, false);
                if (image == null)
                {
                    m_albumIo.ResolveCurrentPage();
                    image = GetPageImage(m_commonData.Page1, false);
                    if (image == null)
                    {
                        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10137), ApplicationTexts.Global.Text(2));
                        return;
                    }
                }
                
                // size picturebox and its panel
                m_commonData.PaintUtils.ResizePictureBox(m_commonData.PageTemplate1.SizeX, m_commonData.PageTemplate1.SizeY, picDisplayedPage1, m_commonData);

                // update display
                picDisplayedPage1.Image = image;
                // The thumbnail is replaced with the same image shown in the large view so both
                // stay in step, and is then marked selected.
                listViewAlbumPages.ReloadImage(m_commonData.Page1, image);
                listViewAlbumPages.SetImageSelected(m_commonData.Page1, true);
                listViewAlbumPages.Refresh();

                int index = AlbumMaker.Utils.GeneralUtils.GetTemplateSetPageDisplayIndex(m_commonData.Page1, m_commonData.TemplateSetData.FileTemplateSet.TemplateSet);
                if (m_commonData.Page1 >= 0)
                {
                    // The label uses the template-set form of the page label rather than the album
                    // display label used after pages are added.
                    lblPages.Text = AlbumMaker.Utils.GeneralUtils.GetTemplateSetDisplayLabel(m_commonData, m_commonData.Page1);
                }
                this.panelDisplayedImage.Refresh();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region album pages operations

        /// <summary>
        /// Gets the no. of middle pages required by the album type for the given no. of middle pages.
        /// </summary>
        /// <returns>The required no. of middle pages.</returns>
        public int GetRequiredMiddlePagesAmount(int middlePagesNumber)
        {
            // The requested count is first clamped into [MinPageCount, MaxPageCount]; for example,
            // with Min 20 and Max 100 an input of 10 becomes 20 and 120 becomes 100.
            int requiredAmount = Math.Min(m_commonData.AlbumData.AlbumTypeData.MaxPageCount,
                        Math.Max(m_commonData.AlbumData.AlbumTypeData.MinPageCount,
                        middlePagesNumber));

            // A count that is not a whole number of sheets is rounded up to the next multiple of
            // PageNumPerSheet, but never past the largest multiple that fits in MaxPageCount. With
            // 4 per sheet and Max 100, 22 becomes 4*min(6,25)=24. With Max 98, 97 becomes
            // 4*min(25,24)=96, which rounds down. PageNumPerSheet must be nonzero or the modulo
            // throws.
            if (requiredAmount % m_commonData.AlbumData.AlbumTypeData.PrintData.PageNumPerSheet != 0)
            {
                requiredAmount = m_commonData.AlbumData.AlbumTypeData.PrintData.PageNumPerSheet *
                    Math.Min(requiredAmount / m_commonData.AlbumData.AlbumTypeData.PrintData.PageNumPerSheet + 1,
                    m_commonData.AlbumData.AlbumTypeData.MaxPageCount / m_commonData.AlbumData.AlbumTypeData.PrintData.PageNumPerSheet);
            }

            return requiredAmount;
        }

        /// <summary>
        /// Writes an element-free template sized like the last middle page into a fresh temporary
        /// folder and returns its path, or an empty string if any step throws.
        /// </summary>
        private string CreateEmptyTemplateByLastMiddlePage()
        {
            string filePath = string.Empty;
            try
            {
                // find last middle page
                TemplateFileSingle lastMiddleTemplate = null;
                // Pages and AlbumData.PagesData are read by the same index, so both lists must be
                // in the same order and PagesData must be at least as long. The scan keeps
                // overwriting, so the last middle page with a template wins.
                for (int index = 0; index < m_commonData.AlbumOrderData.Pages.Count; index++)
			    {
                    if (((AlbumOrderData.AlbumPage)m_commonData.AlbumOrderData.Pages[index]).PageType == AlbumPageType.MiddlePage &&
                        ((AlbumMaker.Utils.PageData)m_commonData.AlbumData.PagesData[index]).TemplateFileSingle != null)
                    {
                        lastMiddleTemplate = ((AlbumMaker.Utils.PageData)m_commonData.AlbumData.PagesData[index]).TemplateFileSingle;
                    }
			    }

                TemplateFileSingle emptyTemplate = new TemplateFileSingle();
                if (lastMiddleTemplate != null)
                {
                    // Copying and then clearing Elements keeps the source template's size and
                    // other copied settings while dropping all placed content.
                    emptyTemplate.Copy(lastMiddleTemplate);
                    emptyTemplate.Elements.Clear();
                }
                else
                {
                    // With no middle-page template to copy, only the album type's width and height
                    // are set on the new template.
                    emptyTemplate.SizeX = m_commonData.AlbumData.AlbumTypeData.Width;
                    emptyTemplate.SizeY = m_commonData.AlbumData.AlbumTypeData.Height;
                }

                // A random file name gets a .pck extension and is placed in a temp subfolder named
                // after its own base name. For example, "k3f9q2ab.x1z" becomes
                // "%TEMP%\k3f9q2ab\k3f9q2ab.pck".
                filePath = Path.ChangeExtension(Path.GetRandomFileName(), ".pck");
                filePath = Path.Combine(Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(filePath)), filePath);
                string targerDir = Path.GetDirectoryName(filePath);
                // Any existing folder of that name is deleted recursively so the template is
                // written into an empty directory.
                if (Directory.Exists(targerDir))
                {
                    Directory.Delete(targerDir, true);
                }
                Directory.CreateDirectory(targerDir);

                emptyTemplate.WriteTemplateFile(filePath);
            }
            catch (Exception)
            {
                // On failure the caller gets an empty path. A folder already created before the
                // exception is not removed here.
                filePath = string.Empty;
            }

            return filePath;
        }

        /// <summary>
        /// Adds empty pages to order by last Middle template.
        /// </summary>
        /// <param name="pages">Pages count.</param>
        /// <returns>True if new middle page added successfuly.</returns>
        protected bool AddEmptyPages(int pages)
        {
            // The result is true only when a template file was written and every requested AddPage
            // call succeeded.
            bool bRet = false;
            string filePath = string.Empty;
            try
            {
                filePath = CreateEmptyTemplateByLastMiddlePage();
                if ((bRet = (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))))
                {
                    // For saddle-stitch albums the page count is halved with integer division
                    // before adding templates, so 6 adds 3 and an odd 5 adds 2.
                    // GetAlbumPageSafeAreas treats saddle-stitch middle templates as holding two
                    // pages each.
                    bRet = AddPages(filePath, m_commonData.AlbumData.AlbumTypeData.BindingMethod == BindingMethodTypes.SaddleStitch ? pages / 2 : pages);
                }
            }
            catch (Exception)
            {
                bRet = false;
            }
            finally
            {
                // The finally block deletes the whole temporary folder whether or not adding
                // succeeded. AddPages has already returned by then, so the file is no longer
                // needed, and deletion errors are ignored.
                if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
                {
                    try
                    {
                        Directory.Delete(Path.GetDirectoryName(filePath), true);
                    }
                    catch { }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Adds n pages to order.
        /// </summary>
        /// <param name="templatePath">Path of template.</param>
        /// <param name="pages">Pages count.</param>
        /// <returns>True if new middle page added successfuly.</returns>
        protected bool AddPages(string templatePath, int pages)
        {
            bool bRet = false;
            ProgressManager progressMgr = null;
            try
            {
                // A progress display is shown only when more than one page is added; a single page
                // runs without it.
                if (pages > 1)
                {
                    progressMgr = new ProgressManager();
                    progressMgr.InitProgressDisplay(this, 0, pages, 1, ApplicationTexts.Global.Text(10129), !ApplicationTexts.Global.RightToLeft);
                }
                // The loop stops at the first failed AddPage and returns false, but pages added
                // before the failure stay in the album. With pages of 0 or less nothing runs and
                // the result is false.
                for (int i = 0; i < pages; i++)
                {
                    if (progressMgr != null)
                    {
                        progressMgr.UpdateProgress();
                    }
                    if (!(bRet = AddPage(templatePath)))
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
                bRet = false;
            }
            finally
            {
                if (progressMgr != null)
                {
                    // Cleanup runs in finally so the progress display is removed even when adding
                    // throws.
                    progressMgr.CleanProgressDisplay();
                }
            }

            return bRet;
        }

        /// <summary>
        /// Adds one page to order.
        /// </summary>
        /// <param name="templatePath">Path of template.</param>
        /// <returns>True if new middle page added successfuly.</returns>
        protected bool AddPage(string templatePath)
        {
            bool bRet = false;
            try
            {
                int iPageAdded = 0;
                int iTemplateSetPageAdded = 0;
                // The last order index is passed as the position argument, and AddMiddlePage
                // reports the new page's album index and template-set index through the two ref
                // variables.
                if (bRet = m_albumIo.AddMiddlePage(templatePath, null, 0, m_commonData.AlbumOrderData.Pages.Count - 1, false, ref iPageAdded, ref iTemplateSetPageAdded, true))
			    {
                    // refresh display content going forward
                    int imageIndex;
                    // The new page's template is scanned into a map from image name to the number
                    // of times it is used.
                    Dictionary<string, int> collectedTemplateImages = new Dictionary<string, int>();
                    CollecteTemplateImages(((AlbumMaker.Utils.PageData)m_commonData.AlbumData.PagesData[iPageAdded]).TemplateFileSingle, collectedTemplateImages);

                    // Each album file found in the template gets the new page index appended to
                    // Used once per occurrence; a picture placed twice adds the index twice. The
                    // dictionary value is a count despite the name imageIndex.
                    foreach (AlbumPicFileData file in m_commonData.AlbumData.Files)
                    {
                        // Updation of Used ArrayList
                        if (collectedTemplateImages.TryGetValue(file.Name, out imageIndex))
                        {
                            for (int count = 0; count < imageIndex; count++)
                            {
                                file.Used.Add(iPageAdded);
                            }
                        }
                    }

                    ((AlbumMaker.Utils.PageData)m_commonData.AlbumData.PagesData[iPageAdded]).m_image.Save(Path.Combine(AlbumMaker.Utils.GeneralUtils.GetPageFolder(m_commonData, iPageAdded), "SampleImage.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);

                    // The thumbnail is inserted at the new page's index, and the labels are
                    // rebuilt afterwards because every later page's name shifts.
                    listViewAlbumPages.InsertImage(iPageAdded, ((AlbumMaker.Utils.PageData)m_commonData.AlbumData.PagesData[iPageAdded]).m_image, AlbumMaker.Utils.GeneralUtils.GetAlbumPageName(m_commonData, iPageAdded));

                    UpdateAlbumPagesListViewLabels();
			    }
            }
            catch (Exception)
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Checks if the no. of application middle pages is matching the current selection and alerts, if not.
        /// </summary>
        /// <returns>True if matching due to already Min max check.</returns>
        protected bool CheckPageMiddlePageNumber()
        {
            // The result is true only when the current count already equals the required count, so
            // it is false even after the user agrees and pages are added.
            bool bRet = false;
            int iPageCount = AlbumOrderData.CalcMiddlePagesNumber(m_commonData.AlbumOrderData, m_commonData.AlbumData.AlbumTypeData);
            // The required count comes from clamping and sheet rounding. For example, a current 22
            // with 4 pages per sheet requires 24.
            int iNewPageCount = GetRequiredMiddlePagesAmount(iPageCount);

            if (!(bRet = (iNewPageCount == iPageCount)))
            {
                // When fewer pages are required, the user is only told how many to remove; nothing
                // is deleted here.
                if (iNewPageCount < iPageCount)
                {
                    CultureSupport.ShowMessageBox(String.Format(ApplicationTexts.Global.Text(55025), iPageCount - iNewPageCount), ApplicationTexts.Global.Text(13));
                }
                else if (iNewPageCount > iPageCount)
                {
                    // When more are required, the user is asked to add the difference (24 - 22 = 2
                    // in the example), and the message also shows the target total.
                    if (CultureSupport.ShowMessageBox(String.Format(ApplicationTexts.Global.Text(55026), iNewPageCount - iPageCount, iNewPageCount), ApplicationTexts.Global.Text(10), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The last middle page's index is found before adding, so after the add
                        // Page1 points to the page that followed the previous last middle page.
                        int iIndex = 0;
                        for (int index = 0; index < m_commonData.AlbumOrderData.Pages.Count; index++)
                        {
                            if (((AlbumOrderData.AlbumPage)m_commonData.AlbumOrderData.Pages[index]).PageType == AlbumPageType.MiddlePage)
                            {
                                iIndex = index;
                            }
                        }
                        // After a successful add, the selection is cleared, that page is scrolled
                        // into view and selected, and the sample display is refreshed.
                        if (AddEmptyPages(iNewPageCount - iPageCount))
                        {
                            m_commonData.Page1 = iIndex + 1;
                            lblPages.Text = AlbumMaker.Utils.GeneralUtils.GetDisplayLabel(m_commonData, m_commonData.Page1);

                            listViewAlbumPages.SelectAll(false);
                            listViewAlbumPages.ScrollItemToView(m_commonData.Page1);
                            listViewAlbumPages.SetImageSelected(m_commonData.Page1, true);
                            this.UpdateDisplayedSample();
                        }
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Checks if the no. of middle pages is matching the current selection and alerts, if not.
        /// </summary>
        /// <returns></returns>
        protected bool CheckMiddlePageNumberForSaddleStitchAlbum()
        {
            // Only the two TrueBook product types are checked; every other album type returns true
            // at once.
            if ((m_commonData.AlbumData.AlbumTypeData).AlbumProductType == AlbumProductTypes.TrueBook ||
                m_commonData.AlbumData.AlbumTypeData.AlbumProductType == AlbumProductTypes.TrueBook51X1
                )
            {
                int iIndex = 0;
                for (int index = 0; index < m_commonData.AlbumOrderData.Pages.Count; index++)
                {
                    if (((AlbumOrderData.AlbumPage)m_commonData.AlbumOrderData.Pages[index]).PageType == AlbumPageType.MiddlePage)
                    {
                        iIndex = index;
                    }
                }

                int iPageCount = AlbumOrderData.CalcMiddlePagesNumber(m_commonData.AlbumOrderData, m_commonData.AlbumData.AlbumTypeData);

                // The block size is PageNumPerSheet rounded up to a multiple of 4. Unless it is
                // exactly 4, it is then raised to a multiple of 8. Examples: 2 gives 4, 6 gives 8,
                // 12 gives 16, 16 stays 16 and 20 gives 24.
                int ipadding = m_commonData.AlbumData.AlbumTypeData.PrintData.PageNumPerSheet;
                if (ipadding % 4 != 0)
                {
                    ipadding = (ipadding / 4 + 1) * 4;
                }
                if (ipadding != 4)
                {
                    if ((ipadding / 4) % 2 != 0)
                    {
                        ipadding = (ipadding / 4 / 2 + 1) * 2 * 4;
                    }
                }

                // The minimum is rounded up and the maximum rounded down to whole blocks. With a
                // block of 8, Min 10 becomes 16 and Max 60 becomes 56.
                int miniPage = m_commonData.AlbumData.AlbumTypeData.MinPageCount;
                if (miniPage % ipadding != 0)
                {
                    miniPage = (miniPage / ipadding + 1) * ipadding;
                }

                int maxPage = m_commonData.AlbumData.AlbumTypeData.MaxPageCount;
                if (maxPage % ipadding != 0)
                {
                    maxPage = maxPage / ipadding * ipadding;
                }

                // Below the minimum, the user is asked to add the shortfall. The result is false
                // whether or not pages were added, so the caller stops this time.
                if (iPageCount < miniPage)
                {
                    int num = miniPage - iPageCount;
                    if (CultureSupport.ShowMessageBox(String.Format(ApplicationTexts.Global.Text(55026), num, miniPage), ApplicationTexts.Global.Text(10), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (AddEmptyPages(num))
                        {
                            m_commonData.Page1 = iIndex + 1;
                            lblPages.Text = AlbumMaker.Utils.GeneralUtils.GetDisplayLabel(m_commonData, m_commonData.Page1);

                            listViewAlbumPages.SelectAll(false);
                            listViewAlbumPages.ScrollItemToView(m_commonData.Page1);
                            listViewAlbumPages.SetImageSelected(m_commonData.Page1, true);
                            this.UpdateDisplayedSample();
                        }
                    }
                    return false;
                }

                // Above the rounded maximum, the user is only told how many pages to remove and
                // false is returned.
                if (iPageCount > maxPage)
                {
                    int num = iPageCount - maxPage;

                    CultureSupport.ShowMessageBox(String.Format(ApplicationTexts.Global.Text(55025), num), ApplicationTexts.Global.Text(13));
                    return false;
                }

                // A count within range but not a whole block is raised to the next block boundary.
                // For example, with a block of 8 and Max 56, a count of 50 asks to add 6 to reach
                // 56. The result is false here too.
                if (iPageCount % ipadding != 0)
                {
                    int num = (iPageCount / ipadding + 1) * ipadding;
                    if (num <= maxPage)
                    {
                        int numAdded = num - iPageCount;
                        if (CultureSupport.ShowMessageBox(String.Format(ApplicationTexts.Global.Text(55026), numAdded, num), ApplicationTexts.Global.Text(10), MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            if (AddEmptyPages(numAdded))
                            {
                                m_commonData.Page1 = iIndex + 1;
                                lblPages.Text = AlbumMaker.Utils.GeneralUtils.GetDisplayLabel(m_commonData, m_commonData.Page1);

                                listViewAlbumPages.SelectAll(false);
                                listViewAlbumPages.ScrollItemToView(m_commonData.Page1);
                                listViewAlbumPages.SetImageSelected(m_commonData.Page1, true);
                                this.UpdateDisplayedSample();
                            }
                        }
                    }
                    else
                    {
                        // The number to remove is the remainder past the last full block, for
                        // example 50 - 48 = 2 for a block of 8.
                        int removedMiddlePage = iPageCount - (iPageCount / ipadding) * ipadding;

                        CultureSupport.ShowMessageBox(String.Format(ApplicationTexts.Global.Text(55025), removedMiddlePage), ApplicationTexts.Global.Text(13));
                    }
                    return false;
                }
            }
            // True is returned only when the TrueBook count is within the rounded limits and a
            // whole number of blocks, or when the album is not a TrueBook.
            return true;
        }

        #region FreeMiddlePage
        /// <summary>
        /// Check free middle page and return true if user choose to change the number of pages.
        /// </summary>
        /// <returns></returns>
        protected bool CheckFreeMiddlePageNumber()
        {
            // The result is true when no change is needed or the user declines, and false when the
            // user answers Yes to adding free pages.
            bool bRet = true; // true - no need to change page's count

            AlbumPriceData albumPriceData = null;
            // Price data is looked up by physical album name and customer number; without a match
            // the check is skipped and true is returned.
            if (null != (albumPriceData = OrderPriceData.GetAlbumPriceData(m_commonData.Prices, m_commonData.AlbumOrderData.PhysicalAlbumName, m_commonData.CustomerData.Number)))
            {
                int iPageCount = AlbumOrderData.CalcMiddlePagesNumber(m_commonData.AlbumOrderData, m_commonData.AlbumData.AlbumTypeData);
                int iFreePageNum = -1;
                // Below the basic count, the free pages are the shortfall; for example, basic 20
                // and 16 pages gives 4.
                if (iPageCount < albumPriceData.BasicPageCount)
                {
                    iFreePageNum = albumPriceData.BasicPageCount - iPageCount;
                }
                else if (iPageCount > albumPriceData.BasicPageCount && albumPriceData.AddPageCount > 0)
                {
                    // Above the basic count, pages past it are sold in steps of AddPageCount, and
                    // the free pages fill the last partial step. With basic 20, step 10 and 34
                    // pages, (34-20)%10 = 4, so 6 are free. An exact step, an exact basic count,
                    // or a step of 0 leaves -1 and no prompt.
                    int iRemind = 0;
                    if ((iRemind = (iPageCount - albumPriceData.BasicPageCount) % albumPriceData.AddPageCount) != 0)
                    {
                        iFreePageNum = albumPriceData.AddPageCount - iRemind;
                    }
                }
                if (iFreePageNum > 0)
                {
                    string strMsg = ApplicationTexts.Global.Text(10304) + " " + iFreePageNum.ToString() + " " + ApplicationTexts.Global.Text(10305);
                    // The message is built from two texts around the free count. Answering No
                    // keeps bRet true; Yes returns false so the caller can change the page count.
                    bRet = (DialogResult.No == CultureSupport.ShowMessageBox(strMsg, ApplicationTexts.Global.Text(10), MessageBoxButtons.YesNo));
                }
            }

            return bRet;
        }
        #endregion //FreeMiddlePage
        #endregion

        #region save page area over safe area

        /// <summary>
        /// The tolerance is 10 to the power of -m_decimals; with m_decimals 2, any |f| &lt;= 0.01
        /// counts as zero.
        /// </summary>
        private bool IsZero(float f)
        {
            return Math.Abs(f) <= 1 / Math.Pow(10, m_decimals);
        }

        /// <summary>
        /// The double is narrowed to float, so it uses the same tolerance as the float overload.
        /// </summary>
        private bool IsZero(double d)
        {
            return IsZero((float)d);
        }

        /// <summary>
        /// Get Safe Area of Album Page.
        /// </summary>
        /// <param name="templateFileSingle"></param>
        /// <param name="pageIndex"></param>
        /// <param name="albumPageType"></param>
        /// <param name="albumTypeData"></param>
        /// <returns></returns>
        protected RectangleF[] GetAlbumPageSafeAreas(TemplateFileSingle templateFileSingle, int pageIndex,
            TelbeLia.Objects.AlbumPageType albumPageType, AlbumTypeData albumTypeData)
        {
            List<RectangleF> safeAreas = new List<RectangleF>();

            // All margins and sizes are rounded to m_decimals before use, so the rectangles match
            // the precision the zero tests use.
            float innerFoldingLeft = (float)Math.Round(albumTypeData.InnerFoldingLeft, m_decimals);
            float innerFoldingRight = (float)Math.Round(albumTypeData.InnerFoldingRight, m_decimals);
            float innerFoldingTop = (float)Math.Round(albumTypeData.InnerFoldingTop, m_decimals);
            float innerFoldingBottom = (float)Math.Round(albumTypeData.InnerFoldingBottom, m_decimals);
            // If other page type defore PagesData is refreshed
            if (IsZero(innerFoldingLeft) && IsZero(innerFoldingRight) && IsZero(innerFoldingTop) && IsZero(innerFoldingBottom))
            {
                // will check InnerFolding
                switch (albumPageType)
                {
                    // When all four inner margins are zero, inside covers, endpapers and middle
                    // pages get an empty array, which makes SafeAreaOver report no overflow.
                    // LayFlat is not listed and still gets rectangles with zero margins.
                    case AlbumPageType.InsideCoverLeft:
                    case AlbumPageType.InsideCoverRight:
                    case AlbumPageType.EndpaperL:
                    case AlbumPageType.EndpaperR:
                    case AlbumPageType.MiddlePage:
                        return safeAreas.ToArray();
                }
            }

            float coverFoldingLeft = (float)Math.Round(albumTypeData.CoverFoldingLeft, m_decimals);
            float coverFoldingRight = (float)Math.Round(albumTypeData.CoverFoldingRight, m_decimals);
            float coverFoldingTop = (float)Math.Round(albumTypeData.CoverFoldingTop, m_decimals);
            float coverFoldingBottom = (float)Math.Round(albumTypeData.CoverFoldingBottom, m_decimals);
            // A bound cover whose four cover margins are all zero likewise gets no safe areas.
            if (IsZero(coverFoldingLeft) && IsZero(coverFoldingRight) && IsZero(coverFoldingTop) && IsZero(coverFoldingBottom) &&
                albumPageType == AlbumPageType.BoundCover)
            {
                return safeAreas.ToArray();
            }

            switch (albumPageType)
            {
                case AlbumPageType.MiddlePage:
                case AlbumPageType.LayFlat:
                case AlbumPageType.InsideCoverLeft:
                case AlbumPageType.InsideCoverRight:
                    {
                        // Single Page Album
                        if (albumTypeData.BindingMethod == BindingMethodTypes.Perfect)
                        {
                            // In perfect binding each template is one page, and its left margin
                            // alternates by page parity. EditableInsideCover flips which parity
                            // counts as the left page. For a left-to-right album without an
                            // editable inside cover, page 0 uses innerFoldingLeft and page 1 uses
                            // innerFoldingRight; right-to-left swaps these. The width always
                            // subtracts both margins.
                            float left = 0;
                            int indexes = albumTypeData.EditableInsideCover ? 1 : 0;
                            if (albumTypeData.RightToLeft)
                            {
                                left = (pageIndex % 2) == indexes ? innerFoldingRight : innerFoldingLeft;
                            }
                            else
                            {
                                left = (pageIndex % 2) == indexes ? innerFoldingLeft : innerFoldingRight;
                            }
                            float top = innerFoldingTop;
                            float width = (float)Math.Round(templateFileSingle.SizeX, m_decimals) - innerFoldingLeft - innerFoldingRight;
                            float height = (float)Math.Round(templateFileSingle.SizeY, m_decimals) - innerFoldingTop - innerFoldingBottom;

                            safeAreas.Add(new RectangleF(left, top, width, height));
                        }
                        // Double Page Album
                        else if (albumTypeData.BindingMethod == BindingMethodTypes.SaddleStitch)
                        {
                            // In saddle stitch the template is split into two half-width
                            // rectangles, first the one in the right half and then the one at the
                            // left edge. With SizeX 200, SizeY 100 and margins L5 R3 T4 B6, width
                            // is 100-5-3 = 92 and height 100-4-6 = 90, giving (105,4,92,90) and
                            // (3,4,92,90).
                            float top = innerFoldingTop;
                            float width = (float)Math.Round((templateFileSingle.SizeX / 2), m_decimals) - innerFoldingLeft - innerFoldingRight;
                            float height = (float)Math.Round(templateFileSingle.SizeY, m_decimals) - innerFoldingTop - innerFoldingBottom;

                            // Left Page
                            float left = (float)Math.Round((templateFileSingle.SizeX / 2), m_decimals) + innerFoldingLeft;
                            safeAreas.Add(new RectangleF(left, top, width, height));

                            // Right Page
                            left = innerFoldingRight;
                            safeAreas.Add(new RectangleF(left, top, width, height));
                        }
                        break;
                    }
                case AlbumPageType.BoundCover:
                    {
                        // An editable front cover gets one rectangle over the whole template,
                        // inset on each side by the cover margins.
                        if (albumTypeData.EditableCoverType == EditableCoverTypes.EditableFrontCover)
                        {
                            float left = coverFoldingLeft;
                            float top = coverFoldingTop;
                            float width = (float)Math.Round(templateFileSingle.SizeX, m_decimals) - coverFoldingLeft - coverFoldingRight;
                            float height = (float)Math.Round(templateFileSingle.SizeY, m_decimals) - coverFoldingTop - coverFoldingBottom;

                            safeAreas.Add(new RectangleF(left, top, width, height));
                        }
                        else if (albumTypeData.EditableCoverType == EditableCoverTypes.FullyEditableCover)
                        {
                            // A fully editable cover gets two half-width rectangles. Left-to-right
                            // albums offset both by coverFoldingLeft and right-to-left ones by
                            // coverFoldingRight; any other cover type adds no rectangle.
                            float top = coverFoldingTop;
                            float width = (float)Math.Round((templateFileSingle.SizeX / 2), m_decimals) - coverFoldingLeft - coverFoldingRight;
                            float height = (float)Math.Round(templateFileSingle.SizeY, m_decimals) - coverFoldingTop - coverFoldingBottom;

                            // Left Page
                            if (!albumTypeData.RightToLeft)
                            {
                                float left = (float)Math.Round((templateFileSingle.SizeX / 2), m_decimals) + coverFoldingLeft;
                                safeAreas.Add(new RectangleF(left, top, width, height));

                                // Right Page
                                left = coverFoldingLeft;
                                safeAreas.Add(new RectangleF(left, top, width, height));
                            }
                            else
                            {
                                float left = (float)Math.Round((templateFileSingle.SizeX / 2), m_decimals) + coverFoldingRight;
                                safeAreas.Add(new RectangleF(left, top, width, height));

                                // Right Page
                                left = coverFoldingRight;
                                safeAreas.Add(new RectangleF(left, top, width, height));
                            }
                        }
                        break;
                    }
                case AlbumPageType.EndpaperL:
                case AlbumPageType.EndpaperR:
                    {
                        // An endpaper gets one half-width rectangle. For perfect binding it sits
                        // in the left half, offset by the inner margin on the reading-direction
                        // side.
                        float left = 0;
                        float top = 0;
                        float width = 0;
                        if (albumTypeData.BindingMethod == BindingMethodTypes.Perfect)
                        {
                            if (albumTypeData.RightToLeft)
                            {
                                left = innerFoldingRight;
                            }
                            else
                            {
                                left = innerFoldingLeft;
                            }
                            width = (float)Math.Round((templateFileSingle.SizeX / 2), m_decimals) - innerFoldingLeft - innerFoldingRight;
                        }
                        else if (albumTypeData.BindingMethod == BindingMethodTypes.SaddleStitch)
                        {
                            // For saddle stitch, in a left-to-right album EndpaperL's rectangle is
                            // in the right half and EndpaperR's at the left edge; right-to-left
                            // reverses them.
                            if (albumTypeData.RightToLeft)
                            {
                                left = albumPageType == AlbumPageType.EndpaperL ? innerFoldingRight : (float)Math.Round((templateFileSingle.SizeX / 2), m_decimals) + innerFoldingLeft;
                            }
                            else
                            {
                                left = albumPageType == AlbumPageType.EndpaperL ? (float)Math.Round((templateFileSingle.SizeX / 2), m_decimals) + innerFoldingLeft : innerFoldingRight;
                            }
                            width = (float)Math.Round((templateFileSingle.SizeX / 2), m_decimals) - innerFoldingLeft - innerFoldingRight;
                        }
                        // With a binding method other than the two handled, left and width stay 0,
                        // so the endpaper rectangle has zero width.
                        top = innerFoldingTop;
                        float height = (float)Math.Round(templateFileSingle.SizeY, m_decimals) - innerFoldingTop - innerFoldingBottom;
                        safeAreas.Add(new RectangleF(left, top, width, height));
                        break;
                    }
            }
            return safeAreas.ToArray();
        }

        /// <summary>
        /// Gets the corner points of an element that may be rotated.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private PointF[] GetElementPoints(TmplFileElement element)
        {
            // The rotation centre is the element's centre, taken from its real left, top, width
            // and height.
            double x0 = Math.Round(element.LeftReal + element.WidthReal / 2, m_decimals);
            double y0 = Math.Round(element.TopReal + element.HeightReal / 2, m_decimals);

            // The rotation is converted from degrees to radians and rounded to m_decimals; the
            // variable holds the angle itself, not its cosine.
            double cosa = Math.Round(element.Rotate * Math.PI / 180, m_decimals);

            // Each corner offset (dx, dy) from the centre maps to (dx*cos a + dy*sin a, -dx*sin a
            // + dy*cos a). The corners come in the order (-W/2,+H/2), (+W/2,+H/2), (+W/2,-H/2),
            // (-W/2,-H/2). With Rotate 0 they are (L,T+H), (L+W,T+H), (L+W,T) and (L,T), each
            // rounded to m_decimals.
            return new PointF[]
                { 
                    new PointF((float)Math.Round(x0 + (-element.WidthReal / 2 * Math.Cos(cosa) + element.HeightReal / 2 * Math.Sin(cosa)), m_decimals),
                    (float)Math.Round(y0 + (-(-element.WidthReal) / 2 * Math.Sin(cosa) + element.HeightReal / 2 * Math.Cos(cosa)), m_decimals)),
                    new PointF((float)Math.Round(x0 + (element.WidthReal / 2 * Math.Cos(cosa) + element.HeightReal / 2 * Math.Sin(cosa)), m_decimals),
                    (float)Math.Round(y0 + (-element.WidthReal / 2 * Math.Sin(cosa) + element.HeightReal / 2 * Math.Cos(cosa)), m_decimals)),
                    new PointF((float)Math.Round(x0 + (element.WidthReal / 2 * Math.Cos(cosa) + -element.HeightReal / 2 * Math.Sin(cosa)), m_decimals),
                    (float)Math.Round(y0 + (-element.WidthReal / 2 * Math.Sin(cosa) + -element.HeightReal / 2 * Math.Cos(cosa)), m_decimals)),
                    new PointF((float)Math.Round(x0 + (-element.WidthReal / 2 * Math.Cos(cosa) + -element.HeightReal / 2 * Math.Sin(cosa)), m_decimals),
                    (float)Math.Round(y0 + (-(-element.WidthReal) / 2 * Math.Sin(cosa) + -element.HeightReal / 2 * Math.Cos(cosa)), m_decimals)) 
                };
        }

        /// <summary>
        /// Returns true only if every point lies in the rectangle, stopping at the first point
        /// outside. An empty point array returns false. RectangleF.Contains excludes the right and
        /// bottom edges, so a corner exactly on them counts as outside.
        /// </summary>
        protected bool Contains(RectangleF rectangle, PointF[] points)
        {
            bool isContains = false;
            for (int pointIndex = 0; pointIndex < points.Length; pointIndex++)
            {
                if (!(isContains = rectangle.Contains(points[pointIndex])))
                {
                    break;
                }
            }
            return isContains;
        }

        /// <summary>
        /// Check if Element is outside the Safe Area.
        /// </summary>
        /// <param name="albumPageSafeAreas"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        protected bool SafeAreaOver(RectangleF[] albumPageSafeAreas, TmplFileElement element)
        {
            // An element counts as over only if no single safe area holds all four corners; being
            // inside any one area is enough. An empty area array leaves isContains true and
            // returns false.
            bool isContains = true;

            PointF[] points = GetElementPoints(element);
            for (int safeAreaIndex = 0; safeAreaIndex < albumPageSafeAreas.Length; safeAreaIndex++)
            {
                if (isContains = Contains(albumPageSafeAreas[safeAreaIndex], points))
                {
                    break;
                }
            }

            return !isContains;
        }

        /// <summary>
        /// Check if Element is outside the Safe Area.
        /// </summary>
        /// <param name="templateFileSingle"></param>
        /// <param name="pageIndex"></param>
        /// <param name="albumPageType"></param>
        /// <param name="albumTypeData"></param>
        /// <returns></returns>
        protected bool SafeAreaOver(TemplateFileSingle templateFileSingle, int pageIndex,
            TelbeLia.Objects.AlbumPageType albumPageType, AlbumTypeData albumTypeData)
        {
            // A null template, or a page type and margin setup with no safe areas, reports false.
            bool bRet = false;

            if (null != templateFileSingle)
            {
                RectangleF[] safeAreas = GetAlbumPageSafeAreas(templateFileSingle, pageIndex,
                    albumPageType, albumTypeData);

                if (safeAreas != null && safeAreas.Length > 0)
                {
                    foreach (TmplFileElement element in templateFileSingle.Elements)
                    {
                        // Only texts are checked: Barcode and RealTxt InFoldText don't check
                        bool isCheckedText = (element is TxtInstance) && !(element as TxtInstance).Barcode;
                        // Only plain text elements that are not barcodes and RTF text elements
                        // that are not fold text are tested; pictures and other elements are
                        // skipped.
                        bool isCheckedRtfText = (element is RTFTextInstance) && !(element as RTFTextInstance).IsFoldTextElement;
                        if (!isCheckedText && !isCheckedRtfText)
                        {
                            continue;
                        }
                        // The scan stops at the first text element that is over, so the result
                        // says whether any such element exists.
                        if (bRet = SafeAreaOver(safeAreas, element))
                        {
                            break;
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Appends to pages every order page whose template has a checked text element outside its
        /// safe areas. It walks m_commonData.PagesData by index and reads AlbumOrderData.Pages at
        /// the same index, so Pages must be at least as long.
        /// </summary>
        private void CollectSaveArreaOverPages(List<AlbumOrderData.AlbumPage> pages)
        {
            for (int i = 0; i < m_commonData.PagesData.Count; i++)
            {
                AlbumMaker.Utils.PageData pageData = (AlbumMaker.Utils.PageData)m_commonData.PagesData[i];

                if (SafeAreaOver(pageData.TemplateFileSingle, i, ((AlbumOrderData.AlbumPage)m_commonData.AlbumOrderData.Pages[i]).PageType, m_commonData.AlbumData.AlbumTypeData))
                {
                    pages.Add((AlbumOrderData.AlbumPage)m_commonData.AlbumOrderData.Pages[i]);
                }
            }
        }
        #endregion

        /// <summary>
        /// Adds the album page.
        /// </summary>
        /// <param name="duplicate">Whether add the same page selected.</param>
        /// <returns>Whether album page is added.</returns>
        protected bool AddAlbumPage(bool duplicate)
        {
            // Returns false without any message when no order is loaded.
            if (m_commonData.AlbumOrderData == null)
            {
                return false;
            }

            // determine page type to add
            TelbeLia.Objects.AlbumPageType pt = AlbumMaker.Utils.GeneralUtils.GetAlbumPageType(m_commonData);
            // Only middle and lay-flat pages can be added; for any other current page type the
            // user gets a message and nothing changes.
            if (pt != AlbumPageType.MiddlePage && pt != AlbumPageType.LayFlat)
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(13061), ApplicationTexts.Global.Text(2));
                return false;
            }

            // check for max page count
            if (AlbumMaker.Utils.GeneralUtils.AlbumMiddlePagesNumber(m_commonData) >= m_commonData.AlbumData.AlbumTypeData.MaxPageCount)
            {
                // At or above MaxPageCount the add is refused, and the message shows the allowed
                // range from MinPageCount to MaxPageCount.
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10157) + " " + 
                    m_commonData.AlbumData.AlbumTypeData.MinPageCount.ToString() + " " + ApplicationTexts.Global.Text(10158) + " " +
                    m_commonData.AlbumData.AlbumTypeData.MaxPageCount.ToString() + " " + ApplicationTexts.Global.Text(10159), 
                    ApplicationTexts.Global.Text(2));
                return false;
            }

            string pckPath = "";
            int selectedTemplateIndex = -1;
            bool selectTemplate = false;
            // selectTemplate starts true when the album has neither a background image nor a
            // background colour. SelectTemplate may change it through ref, and its negation is
            // later passed to AddMiddlePage.
            if (m_commonData.AlbumData.AlbumOrderData.BGImage == "" && m_commonData.AlbumData.AlbumOrderData.BGColor == Color.Transparent)
            {
                selectTemplate = true;
            }

            // Without duplication the user picks a template in a dialog; Cancel aborts before
            // anything changes.
            if (!duplicate)
            {   
                // let user select the page

                DialogResult res = AlbumMaker.Utils.GeneralUtils.SelectTemplate(m_commonData, m_commonData.AlbumData.TemplateSetData, -1,
                    TelbeLia.Objects.AlbumPageType.MiddlePage, m_commonData.IsLabUser, true, ref selectTemplate, ref pckPath, ref selectedTemplateIndex,
                    m_toolBoxUtil, listViewTemplates);
                if (res == DialogResult.Cancel)
                {
                    return false;
                }
            }
            else
            {
                // duplicate selected page
                pckPath = AlbumMaker.Utils.GeneralUtils.GetPckPath(m_commonData.AlbumData, m_commonData, m_commonData.Page1);
                // Duplication reuses the .pck path of the current page (Page1) and forces
                // selectTemplate to true.
                selectTemplate = true;
            }

            // select the appropriate page in the album ctrl

            this.Refresh();
            // The wait cursor is set here, so each later exit path resets it to the default before
            // returning.
            this.Cursor = Cursors.WaitCursor;

            // An empty path, from the dialog or from duplication, is reported as an error and
            // nothing is added.
            if (pckPath == "")
            {
                this.Cursor = Cursors.Default;
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10035), ApplicationTexts.Global.Text(2));
                return false;
            }

            int iSelecTemplateSetIndex = -1;
            // When items are selected, the last selected item's value becomes the position
            // reference for AddMiddlePage; with nothing selected it stays -1.
            int selPageIndex = listViewAlbumPages.SelectedItems.Count - 1;
            if (listViewAlbumPages.SelectedItems.Count > 0)
            {
                iSelecTemplateSetIndex = (int)listViewAlbumPages.SelectedItems[selPageIndex];
            }

            int templateSetPageAdded = 0;
            int pageAdded = -1;
            // If AddMiddlePage fails the user gets an error and the method returns false without
            // saving.
            if (!m_albumIo.AddMiddlePage(pckPath, null, 0, iSelecTemplateSetIndex, !selectTemplate, ref pageAdded, ref templateSetPageAdded, true))
            {
                this.Cursor = Cursors.Default;
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10004), ApplicationTexts.Global.Text(2));
                return false;
            }

            // refresh display content going forward

            if ((m_commonData.Page1 = pageAdded) >= 0)
            {
                // Page1 now holds the new page's index. When it is negative, the display steps
                // below are skipped but the album is still saved.
                AlbumMaker.Utils.PageData pageData = (AlbumMaker.Utils.PageData)m_commonData.AlbumData.PagesData[m_commonData.Page1];

                // A page with no cached image is rendered now. If rendering fails, an error is
                // shown but the thumbnail is still inserted with the null image.
                if (pageData.m_image == null)
                {
                    if ((pageData.m_image = CreateAlbumPage(m_commonData.Page1)) == null)
                    {
                        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10137), ApplicationTexts.Global.Text(2));
                    }
                }

                listViewAlbumPages.InsertImage(m_commonData.Page1, pageData.m_image, 
                    AlbumMaker.Utils.GeneralUtils.GetAlbumPageName(m_commonData, m_commonData.Page1));
                // The page that served as the position reference is deselected so only the new
                // page stays selected.
                if (iSelecTemplateSetIndex >= 0)
                {
                    listViewAlbumPages.SetImageSelected(iSelecTemplateSetIndex, false);
                }
                listViewAlbumPages.SetImageSelected(m_commonData.Page1, true);
                listViewAlbumPages.ScrollItemToView(m_commonData.Page1);
                lblPages.Text = AlbumMaker.Utils.GeneralUtils.GetDisplayLabel(m_commonData, m_commonData.Page1);
            }

            // The album is saved and the labels are rebuilt. Image usage is then recomputed with
            // SetAlbumPagesImageUsage for every page from the new one to the end, because
            // inserting shifts the indexes of all later pages.
            SaveAlbum(false, false);
            UpdateAlbumPagesListViewLabels();

            // refresh display content going forward
            for (int index = m_commonData.Page1; index < m_commonData.PagesData.Count; index++)
            {
                SetAlbumPagesImageUsage(index);
            }

            this.Cursor = Cursors.Default;
            return true;
        }

        #endregion
    }
}
