/*
 * Runs the album ordering workflow, switches the selected page between a template cover and an
 * external cover, and lays out the main window's panels, splitters and toolbox list views.
 * OrderAlbumRoutine passes through a chain of gates: payment and upload state, missing picture
 * files, pages with empty picture frames, pages collected by CollectSaveArreaOverPages, and the
 * middle-page checks. Only then does it save the album, open SubmitDlg, and rebuild the cover page
 * if the dialog changed the cover color or material. CalculateMainPanelLayout derives every
 * panel's bounds from pnlMain's client area and the three hide flags, then calls SetSpliters.
 * Splitter drags and double-clicks change a panel size or flag and rerun that layout. Toolbox list
 * views are resized through FillParent and rebuilt with a row count from GetRows; a list that is
 * hidden or empty waits in m_waitList until it becomes visible.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using TelbeLia.Utilities;
using TelbeLia.Objects;
using TelbeLia.Files;
using AlbumMaker.Utils;
using TelbeLia.Controls;
using TelbeLia;
using AlbumMaker.Controls;
using AlbumMaker.Dialogs;
using static TelbeLia.Utilities.Win32Api;

namespace AlbumMaker
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void OrderAlbumRoutine()
        {
            // Upload is blocked when the order is in any payment status other than NotPaid, uses
            // one of the two listed payment types, or already has an upload or email running; in
            // every blocked case the routine returns without checking or saving the album.
            bool uploadBlocked = m_commonData.AlbumOrderData.WasPaid != PaymentStatusTypes.NotPaid ||
                                 m_commonData.AlbumOrderData.PaymentType == PaymentTypes.CashOnDelivery ||
                                 m_commonData.AlbumOrderData.PaymentType == PaymentTypes.ShopPaidComputerSigned ||
                                 m_commonData.AlbumOrderData.UploadStatus == UploadStatusTypes.UploadInProgress ||
                                 m_commonData.AlbumOrderData.UploadStatus == UploadStatusTypes.EmailInProgress;

            if (uploadBlocked)
            {
                // For these three statuses the user is told with a message, and the saved
                // submission is then shown in Explorer; any other blocked status besides the two
                // in-progress ones returns without any message.
                if (m_commonData.AlbumOrderData.UploadStatus == UploadStatusTypes.NotStarted ||
                    m_commonData.AlbumOrderData.UploadStatus == UploadStatusTypes.ErrorAtUploading || 
                    m_commonData.AlbumOrderData.UploadStatus == UploadStatusTypes.EmailSent)
                {
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10288), ApplicationTexts.Global.Text(13));

                    string folder = GeneralUtils.GetSaveSubmitFolder(m_commonData);
                    if (!string.IsNullOrEmpty(folder))
                    {
                        DirectoryInfo di = new DirectoryInfo(folder);
                        // The pattern is the order number followed by anything, so order "A17"
                        // matches both "A17.zip" and a folder "A17_x"; Explorer is opened only
                        // when exactly one item matches, and zero or several matches do nothing.
                        FileSystemInfo[] items = di.GetFileSystemInfos(string.Format("{0}*", m_commonData.AlbumOrderData.OrderData.Number));
                        if (items.Length == 1 && items[0].Exists)
                        {
                            // The "/select," argument makes Explorer open the containing folder
                            // with that item highlighted, rather than opening the item itself.
                            Shell.ShellExecute(IntPtr.Zero, "open", "explorer.exe", @"/select," + items[0].FullName, null, (int)Win32Constants.ShowWindowCommands.SW_SHOWNORMAL);
                        }
                    }
                }
                else if(m_commonData.AlbumOrderData.UploadStatus == UploadStatusTypes.UploadInProgress ||
                    m_commonData.AlbumOrderData.UploadStatus == UploadStatusTypes.EmailInProgress)
                {
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10284), ApplicationTexts.Global.Text(3));
                }
                return;
            }

            List<string> lstMissedPictures = new List<string>();
            // The list of missing picture files is filled in place; when it is non-empty, the
            // order stops after the message, because every later step is in the else branch.
            GeneralUtils.CollectMissedPictures(m_commonData, lstMissedPictures);

            if (lstMissedPictures.Count > 0)
            {
                string message = ApplicationTexts.Global.Text(54008);
                // Sorting with string.CompareTo uses the current culture's ordering, so the names
                // appear in the order the user would expect in the message box.
                lstMissedPictures.Sort(delegate(string a, string b) { return a.CompareTo(b); });
                for (int i = 0; i < lstMissedPictures.Count; i++)
                {
                    message += "\n" + lstMissedPictures[i];
                }
                CultureSupport.ShowMessageBox(message, ApplicationTexts.Global.Text(2));
            }
            else
            {
                // Each pass takes the first page that still has empty picture frames, shows it and
                // asks the user; Yes strips the empty frames and saves, and No aborts the whole
                // order; the loop relies on the removal making that page no longer reported,
                // otherwise the same page would be offered again.
                int emptyPageNo = GeneralUtils.GetFirstPageWithEmptyPictures(m_commonData);
                while (emptyPageNo >= 0)
                {
                    // The old thumbnail is deselected before Page1 changes, so only the new page
                    // stays highlighted in the page strip.
                    listViewAlbumPages.SetImageSelected(m_commonData.Page1, false);
                    m_commonData.Page1 = emptyPageNo;
                    listViewAlbumPages.SetImageSelected(m_commonData.Page1, true);
                    m_mouseUtils.ClearSelected();

                    DisplayPage(m_commonData.Page1);
                    picDisplayedPage1.Refresh();

                    if (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10267), ApplicationTexts.Global.Text(3), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        TemplateFileSingle fileInstance = m_commonData.PageTemplate(emptyPageNo);

                        // Walking backwards keeps RemoveAt from shifting elements not yet visited;
                        // with [pic "", text, pic ""] index 2 is removed first and then index 0,
                        // and the text element stays.
                        for (int i = fileInstance.Elements.Count - 1; i >= 0; i--)
                        {
                            if (fileInstance.Elements[i] is PicInstance)
                            {
                                if (((PicInstance)fileInstance.Elements[i]).FileName == string.Empty)
                                {
                                    fileInstance.Elements.RemoveAt(i);
                                }
                            }  
                        }

                        // The stripped template is written back to the page's pck file, so the
                        // next GetFirstPageWithEmptyPictures call and the later upload both see
                        // the change.
                        fileInstance.SaveTemplate(GeneralUtils.GetPckPath(m_commonData.AlbumData, m_commonData, emptyPageNo),
                            m_commonData.ConfigData.ClipartFolder);
                        UpdateDisplayedSample();
                        Invalidate();
                    }
                    else
                    {
                        return;
                    }

                    emptyPageNo = GeneralUtils.GetFirstPageWithEmptyPictures(m_commonData);
                }

                List<AlbumOrderData.AlbumPage> lstSaveAreaOver = new List<AlbumOrderData.AlbumPage>();
                CollectSaveArreaOverPages(lstSaveAreaOver);

                if (lstSaveAreaOver.Count > 0)
                {
                    string album_pages = string.Empty;

                    for (int i = 0; i < lstSaveAreaOver.Count; i++)
                    {
                        // Each page name is followed by " ,", giving for example "Page 3 ,Page 5
                        // ,"; the page's position in Pages is used to look up its display name.
                        album_pages += GeneralUtils.GetAlbumPageName(m_commonData, m_commonData.AlbumOrderData.Pages.IndexOf(lstSaveAreaOver[i])) + " ,";
                    }
                    // TrimEnd removes the final comma and Trim removes the space left before it,
                    // so "Page 3 ,Page 5 ," becomes "Page 3 ,Page 5".
                    album_pages = album_pages.TrimEnd(',').Trim();

                    // Yes takes the user to the first listed page and abandons the order so the
                    // pages can be edited; No continues with the order as it is.
                    if (CultureSupport.ShowMessageBox(String.Format(ApplicationTexts.Global.Text(55027), album_pages), ApplicationTexts.Global.Text(3), MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        listViewAlbumPages.SetImageSelected(m_commonData.Page1, false);
                        m_commonData.Page1 = m_commonData.AlbumOrderData.Pages.IndexOf(lstSaveAreaOver[0]);
                        listViewAlbumPages.SetImageSelected(m_commonData.Page1, true);
                        m_mouseUtils.ClearSelected();

                        DisplayPage(m_commonData.Page1);
                        picDisplayedPage1.Refresh();
                        return;
                    }
                }



                // Both saddle stitch product types use their own middle-page check, and every
                // other product uses CheckPageMiddlePageNumber; a false result from either check,
                // or from CheckFreeMiddlePageNumber, ends the order here.
                if (m_commonData.AlbumData.AlbumTypeData.AlbumProductType == AlbumProductTypes.SaddleStitchAlbum ||
                    m_commonData.AlbumData.AlbumTypeData.AlbumProductType == AlbumProductTypes.ProSaddleStitch)
                {
                    if (!CheckMiddlePageNumberForSaddleStitchAlbum())
                    {
                        return;
                    }
                }
                else
                {
                    if (!CheckPageMiddlePageNumber())
                    {
                        return;
                    }
                }

                if (!CheckFreeMiddlePageNumber())
                {
                    return;
                }

                // The album is saved before the submit dialog opens, so the dialog works on what
                // is stored on disk.
                SaveAlbum(true, true);

                // The cover color and material are captured before the dialog so that a change
                // made inside it can be detected once it closes.
                string coverColor = m_commonData.AlbumData.AlbumOrderData.CoverColor;
                string coverMaterial = m_commonData.AlbumData.AlbumOrderData.CoverMaterial;

                SubmitDlg dlg = new SubmitDlg(m_commonData);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.Refresh();

                    // The comparison ignores case and uses the invariant culture, so "Red" and
                    // "red" count as the same cover and do not trigger a rebuild.
                    if (String.Compare(coverColor, m_commonData.AlbumData.AlbumOrderData.CoverColor, true, System.Globalization.CultureInfo.InvariantCulture) != 0 ||
                        String.Compare(coverMaterial, m_commonData.AlbumData.AlbumOrderData.CoverMaterial, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
                    {
                        // Index 0 is treated as the cover page; the old external preview is
                        // dropped first, so it stays null when the new color and material map to
                        // no external cover.
                        int coverIndex = 0;
                        _externalConverPreview = null;

                        AlbumCoverData albumCoverData = null;

                        if ((albumCoverData = GeneralUtils.GetExternalAlbumCoverData(m_commonData.AlbumData)) != null)
                        {
                            m_actionsManager.SetExternalCover(albumCoverData, coverIndex);
                            _externalConverPreview = CreateExternalCoverPreview(albumCoverData);
                        }

                        UpdateSample(coverIndex, m_commonData.PageTemplate(coverIndex));

                        // The cover is redrawn in the main view only when its thumbnail is the one
                        // selected; otherwise only its sample is updated.
                        if (listViewAlbumPages.GetSelectedItemIndex() == coverIndex)
                        {
                            DisplayPage(coverIndex);
                        }
                    }

                    CloseDisplayedItem();
                }

                // Refresh and Dispose run after both OK and Cancel, because ShowDialog does not
                // dispose the form it shows.
                this.Refresh();
                dlg.Dispose();
            }
        }

        #region Main menu events

        private void miPagesSetLayout_Click(object sender, EventArgs e)
        {
            // The menu items forward to existing handlers with null sender and arguments, so those
            // handlers must not read either parameter.
            listViewTemplates_DoubleClick(null, null);
        }

        private void miPagesRemove_Click(object sender, EventArgs e)
        {
            btnRemovePage_Click(null, null);
        }

        public void miFixRedEye_Click(object sender, EventArgs e)
        {
            FixRedEyeOnAlbumPicture();
        }

        public void miImagesRotateLeft_Click(object sender, EventArgs e)
        {
            // Left rotation passes 270, the complement of the 90 used for right rotation, to the
            // same method.
            RotateSelectedImages90(270);
        }

        public void miImagesRotateRight_Click(object sender, EventArgs e)
        {
            RotateSelectedImages90(90);
        }

        public void miConfigCheckUpdates_Click(object sender, EventArgs e)
        {
            // Lab users never trigger the update check from this menu item.
            if (!m_commonData.IsLabUser)
            {
                TryToUpdate();
            }
        }

        private void miPrintShowJobsList_Click(object sender, EventArgs e)
        {
            JobsList.ShowJobWindow(true);
        }

        #endregion

        #region List view events

        private void listViewAlbumPages_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Selected elements on the displayed page are cleared before the list view handles the
            // click, so the page selection and the element selection do not both stay active.
            m_mouseUtils.SelectAllElements(false);
            listViewAlbumPages.TelbeLiaListView_MouseDown(sender, e);
        }

        #endregion

        #region Cover radio buttons

        private void radCovers_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the radio button being cleared as well as on the one being
            // set; filtering on Checked runs OnCoverChanged once per switch.
            if (sender is RadioButton && ((RadioButton)sender).Checked) OnCoverChanged();
        }

        #endregion

        #region Album slide templates methods

        /// <summary>
        /// Returns null when the template is null, the pck file does not exist, or rendering
        /// reports failure; otherwise it returns the image produced by TemplateMakerUtils.
        /// </summary>
        private System.Drawing.Image CreateAlbumPage(TemplateFileSingle templateFileSingle, string templatePath)
        {
            System.Drawing.Image img = null;
            if (templateFileSingle != null && File.Exists(templatePath))
            {
                SampleImageData sampleImageData = new SampleImageData();
                sampleImageData.m_commonData = m_commonData.ConfigData;
                sampleImageData.m_pck = templatePath;
                sampleImageData.m_tmpl = templateFileSingle;
                sampleImageData.m_redirectThumbs = m_commonData.DisplayType == DisplayTypes.Album;
                sampleImageData.m_baseFolder = m_commonData.LocalConfig.BaseFolder;
                // The literal order number is used only when no order data is loaded.
                sampleImageData.m_orderNumber = m_commonData.AlbumOrderData != null ? m_commonData.AlbumOrderData.OrderData.Number : "10023";

                if (m_commonData.AlbumData != null)
                {
                    // The album type is passed for every template except one whose file name is
                    // "covers", so that file is rendered without album type data.
                    if (Path.GetFileNameWithoutExtension(templatePath) != "covers")
                    {
                        sampleImageData.m_albumType = m_commonData.AlbumData.AlbumTypeData;
                    }
                }

                sampleImageData.m_dataBase = m_commonData.DataBase != null ? m_commonData.DataBase.Handle : null;

                // With a positive zoom the image is limited to the preview control's client area;
                // otherwise the configured display maximum is used.
                if (m_commonData.Zoom > 0)
                {
                    sampleImageData.m_maxImageSize = new Size(picDisplayedPage1.ClientRectangle.Width, picDisplayedPage1.ClientRectangle.Height);
                }
                else
                {
                    sampleImageData.m_maxImageSize = new Size(m_commonData.DisplayMaxW, m_commonData.DisplayMaxH);
                }

                if (TemplateMakerUtils.CreateAlbumPage(sampleImageData))
                {
                    img = sampleImageData.m_image;
                }
            }
            return img;
        }

        private System.Drawing.Image CreateAlbumPage(int pageIndex)
        {
            // Resolves the page's template and pck path from its index and renders it with the
            // overload above.
            return CreateAlbumPage(m_commonData.PageTemplate(pageIndex), GeneralUtils.GetPckPath(m_commonData, pageIndex));
        }

        #endregion

        private void OnCoverChanged()
        {
            if (m_commonData.DisplayType == DisplayTypes.Album)
            {
                // The chained assignment shows the external cover list exactly when the external
                // radio is checked, and gives the template list and the picture number combo the
                // opposite visibility.
                listViewTemplates.Visible = cmbPicNumber.Visible = !(lstViewExternalCovers.Visible = radExternalCovers.Checked);

                // With no selected page (index -1) only the picker visibility changes.
                int pageToManipulate = listViewAlbumPages.GetSelectedItemIndex();
                if (pageToManipulate >= 0)
                {
                    if (radExternalCovers.Checked)
                    {
                        string _localCoverColor = string.Empty;
                        string _localCoverMaterial = string.Empty;

                        // The order's own cover values are used when both are set; otherwise the
                        // values remembered the last time the user switched to a template cover
                        // are used instead.
                        if (m_commonData.AlbumData.AlbumOrderData.CoverColor != string.Empty && m_commonData.AlbumData.AlbumOrderData.CoverMaterial != string.Empty)
                        {
                            _localCoverColor = m_commonData.AlbumData.AlbumOrderData.CoverColor;
                            _localCoverMaterial = m_commonData.AlbumData.AlbumOrderData.CoverMaterial;
                        }
                        else
                        {
                            _localCoverColor = _coverColor;
                            _localCoverMaterial = _coverMaterial;
                        }

                        // The first cover whose color and material both match, ignoring case, is
                        // applied; when none matches, the page is left unchanged apart from the
                        // cleared selection.
                        foreach (AlbumCoverData cover in m_commonData.AlbumData.AlbumTypeData.AlbumCovers)
                        {
                            if (String.Compare(_localCoverColor, cover.Color, true, System.Globalization.CultureInfo.InvariantCulture) == 0 && String.Compare(_localCoverMaterial, cover.Material, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                            {
                                m_actionsManager.SetExternalCover(cover, pageToManipulate);
                                _externalConverPreview = CreateExternalCoverPreview(cover);

                                UpdatePageSample(pageToManipulate);

                                break;
                            }
                        }

                        m_mouseUtils.ClearSelected();
                        return;
                    }
                    else
                    {
                        // The current external cover is remembered before it is cleared below, so
                        // switching back to external covers can restore it.
                        if (m_commonData.AlbumData.AlbumOrderData.CoverColor != string.Empty && m_commonData.AlbumData.AlbumOrderData.CoverMaterial != string.Empty)
                        {
                            _coverColor = m_commonData.AlbumData.AlbumOrderData.CoverColor;
                            _coverMaterial = m_commonData.AlbumData.AlbumOrderData.CoverMaterial;
                        }

                        PageData pageData = (PageData)m_commonData.PagesData[pageToManipulate];
                        AlbumOrderData.AlbumPage albumpageData = (AlbumOrderData.AlbumPage)m_commonData.AlbumData.AlbumOrderData.Pages[pageToManipulate];
                        string orderNo = m_commonData.AlbumData.AlbumOrderData.OrderData.Number;
                        // The path has the form BaseFolder\order\page\page plus the pck extension;
                        // base "C:\Albums", order "A17" and page "Cover" give
                        // C:\Albums\A17\Cover\Cover followed by CommonData.PCK_EXT.
                        string folder = m_commonData.LocalConfig.BaseFolder + @"\" + orderNo + @"\" + albumpageData.Name;
                        string file = folder + @"\" + albumpageData.Name + CommonData.PCK_EXT;

                        // The template is loaded from disk only when it is not already in memory;
                        // if the file is missing or cannot be read, it stays null and the cover
                        // values are left as they are.
                        if (pageData.TemplateFileSingle == null)
                        {
                            if (File.Exists(file))
                            {
                                TemplateFileSingle template = new TemplateFileSingle();
                                if (m_albumIo.ReadTemplateAndCalculateScreenCoords(template, file, false))
                                {
                                    pageData.TemplateFileSingle = template;
                                }
                            }
                        }
                        if (pageData.TemplateFileSingle != null)
                        {
                            // The rendered image is cached on the page data, so later switches
                            // reuse it instead of rendering again.
                            if (pageData.m_image == null)
                            {
                                pageData.m_image = CreateAlbumPage(pageData.TemplateFileSingle, file);
                            }

                            // The order's cover color and material are cleared only when the
                            // template page actually renders; if it does not, the template is
                            // dropped so the page is not left half-switched.
                            if (pageData.m_image != null)
                            {
                                m_commonData.AlbumData.AlbumOrderData.CoverColor = string.Empty;
                                m_commonData.AlbumData.AlbumOrderData.CoverMaterial = string.Empty;
                            }
                            else
                            {
                                pageData.TemplateFileSingle = null;
                            }
                        }

                        m_mouseUtils.ClearSelected();
                        UpdatePageSample(pageToManipulate);
                    }
                }
            }
        }

        #region External covers list control events

        public void lstViewExternalCovers_DoubleClick(object sender, EventArgs e)
        {
            if (m_commonData.DisplayType == DisplayTypes.Album)
            {
                m_mouseUtils.ClearSelected();
                // The preview is created only when the toolbox accepts the cover; it is looked up
                // by the selected list index, so the list order must match AlbumCovers, and the
                // "as" cast yields null for any other item type.
                if (m_toolBoxUtil.SetExternalCover())
                {
                    _externalConverPreview = CreateExternalCoverPreview(m_commonData.AlbumData.AlbumTypeData.AlbumCovers[lstViewExternalCovers.GetSelectedItemIndex()] as AlbumCoverData);
                    UpdateDisplayedSample();
                    listViewAlbumPages.Refresh();
                    m_mouseUtils.DraggingDone();
                    DisplayPage(m_commonData.Page1);
                }
            }
        }

        private void lstViewExternalCovers_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Mouse events on the external cover list go to the shared mouse helper, which handles
            // dragging a cover onto the page.
            m_mouseUtils.OnLVMouseDown(sender, e);
        }

        private void lstViewExternalCovers_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_mouseUtils.OnLVMouseMove(sender, e);
        }

        private void lstViewExternalCovers_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_mouseUtils.OnLVMouseUp(sender, e);
        }

        #endregion



        private void miFile_Popup(object sender, EventArgs e)
        {
            // For lab users, each time the File menu opens the HASP data is checked: success sets
            // the Load item's visibility from the found flag, and failure shows an error and ends
            // the process.
            if (m_commonData.IsLabUser)
            {
                bool found = false;
                if (GeneralUtils.InitHaspData(ref found))
                {
                    miFileLoad.Visible = found;
                }
                else
                {
                    MessageBox.Show(ApplicationTexts.Global.Text(901), ApplicationTexts.Global.Text(2), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    try
                    {
                        // Environment.Exit normally does not return; the Close and
                        // Application.Exit calls below run only if it throws, which the empty
                        // catch allows.
                        Environment.Exit(-1);
                    }
                    catch { }
                    this.Close();
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Narrower lists get more rows, and screens taller than 768 pixels get more rows at each
        /// width; a 180-pixel-wide list gets 5 rows on a 1080-pixel screen but 3 rows on a
        /// 768-pixel one.
        /// </summary>
        public int GetRows(TelbeLiaListView listView)
        {
            int rows = 1;
            if (SystemInformation.PrimaryMonitorSize.Height > 768)
            {
                if (listView.Width <= 100)
                    rows = 7;
                else if (listView.Width <= 150)
                    rows = 6;
                else if (listView.Width <= 200)
                    rows = 5;
                else if (listView.Width <= 300)
                    rows = 4;
                else if (listView.Width <= 400)
                    rows = 3;
                else
                    rows = 2;
            }
            else
            {
                if (listView.Width <= 100)
                    rows = 5;
                else if (listView.Width <= 150)
                    rows = 4;
                else if (listView.Width <= 200)
                    rows = 3;
                else
                    rows = 2;
            }
            return rows;
        }

        #region Skin events

        /// <summary>
        /// With a 1000x700 client area, left 200, right 250 and bottom 150 all shown, the bottom
        /// top is 550, the side heights are 541, the center left is 209, the center width is 532
        /// and the right left is 750, leaving 9-pixel gaps for the splitters.
        /// </summary>
        private void CalculateMainPanelLayout()
        {
            pnlBottom.Left = 0;
            // A hidden bottom panel is moved just below the visible area rather than made
            // invisible, and the side panels then take its height.
            pnlBottom.Top = PnlBottomHide ? pnlMain.ClientRectangle.Height : (pnlMain.ClientRectangle.Height - pnlBottom.Height);
            pnlBottom.Width = pnlMain.ClientRectangle.Width;

            pnlLeft.Top = pnlCenter.Top = pnlRight.Top = 0;
            // A hidden left panel is moved off to the left so its right edge is 0, which puts the
            // center panel at 9.
            pnlLeft.Left = PnlLeftHide ? -pnlLeft.Width : 0;
            pnlCenter.Left = pnlLeft.Right + 9;
            pnlRight.Left = PnlRightHide ? pnlMain.ClientRectangle.Width : (pnlMain.ClientRectangle.Width - pnlRight.Width);

            pnlLeft.Height = pnlCenter.Height = pnlRight.Height = pnlMain.ClientRectangle.Height - 9 - (PnlBottomHide ? 0 : pnlBottom.Height);
            pnlCenter.Width = pnlMain.ClientRectangle.Width - 18 - (PnlLeftHide ? 0 : pnlLeft.Width) - (PnlRightHide ? 0 : pnlRight.Width);

            SetSpliters();
        }

        private void pnlMain_Resize(object sender, EventArgs e)
        {
            CalculateMainPanelLayout();
        }

        private void m_spliterLeft_DoubleClick(object sender, EventArgs e)
        {
            // Each double-click toggles the panel; Invalidate(true) also repaints the child
            // controls that the new layout moved.
            PnlLeftHide = !PnlLeftHide;
            CalculateMainPanelLayout();
            pnlMain.Invalidate(true);
        }

        private void m_spliterLeft_SplitEvent(object sender, int delta)
        {
            if (!PnlLeftHide)
            {
                // In right-to-left layouts the panels are mirrored, so the drag direction is
                // reversed before it is applied.
                if (ApplicationTexts.Global.RightToLeft)
                {
                    delta *= -1;
                }
                // Drags are ignored while the panel is hidden, and the width is not limited here.
                pnlLeft.Width += delta;
                CalculateMainPanelLayout();
                pnlMain.Invalidate(true);
            }
        }

        private void m_spliterRight_DoubleClick(object sender, EventArgs e)
        {
            PnlRightHide = !PnlRightHide;
            CalculateMainPanelLayout();
            pnlMain.Invalidate(true);
        }

        private void m_spliterRight_SplitEvent(object sender, int delta)
        {
            if (!PnlRightHide)
            {
                if (ApplicationTexts.Global.RightToLeft)
                {
                    delta *= -1;
                }
                // The right splitter sits on the right panel's left edge, so a positive drag makes
                // that panel narrower.
                pnlRight.Width -= delta;
                CalculateMainPanelLayout();
                pnlMain.Invalidate(true);
            }
        }

        private void m_spliterBottom_DoubleClick(object sender, EventArgs e)
        {
            PnlBottomHide = !PnlBottomHide;
            CalculateMainPanelLayout();
            pnlMain.Invalidate(true);
        }

        private void m_spliterBottom_SplitEvent(object sender, int delta)
        {
            if (!PnlBottomHide)
            {
                // A positive (downward) drag makes the bottom panel shorter, because its splitter
                // lies on its top edge.
                pnlBottom.Height -= delta;
                CalculateMainPanelLayout();
                pnlMain.Invalidate(true);
            }
        }

        /// <summary>
        /// Each splitter is 9 pixels thick; positions are taken in pnlCenter's or pnlBottom's
        /// parent coordinates and converted through screen coordinates, so a splitter can belong to
        /// a different parent control.
        /// </summary>
        private void SetSpliters()
        {
            // Spliter Left - Center
            if (m_spliterLeft != null)
            {
                m_spliterLeft.Size = new Size(9, pnlCenter.Height);
                m_spliterLeft.Location = m_spliterLeft.Parent.PointToClient(pnlCenter.Parent.PointToScreen(new Point(pnlCenter.Left - m_spliterLeft.Width, pnlCenter.Top)));
            }
            // Spliter Center - Right
            if (m_spliterRight != null)
            {
                m_spliterRight.Size = new Size(9, pnlCenter.Height);
                m_spliterRight.Location = m_spliterRight.Parent.PointToClient(pnlCenter.Parent.PointToScreen(new Point(pnlCenter.Right, pnlCenter.Top)));
            }
            // Spliter Center - Bottom
            if (m_spliterBottom != null)
            {
                m_spliterBottom.Size = new Size(pnlBottom.Width, 9);
                m_spliterBottom.Location = m_spliterBottom.Parent.PointToClient(pnlBottom.Parent.PointToScreen(new Point(pnlBottom.Left, pnlBottom.Top - 9)));
            }
        }

        private void pnlCenter_SizeChanged(object sender, EventArgs e)
        {
            // The preview panel fills the center panel above the album toolbar, which is pinned to
            // its bottom edge at full width.
            panelDisplayedImage.Location = new Point(0, 0);
            panelDisplayedImage.Size = new Size(pnlCenter.ClientRectangle.Width, pnlCenter.ClientRectangle.Height - pnlAlbumToolbar.Height);
            pnlAlbumToolbar.Size = new Size(pnlCenter.ClientRectangle.Width, pnlAlbumToolbar.Height);
            pnlAlbumToolbar.Location = new Point(0, pnlCenter.ClientRectangle.Height - pnlAlbumToolbar.Height);

            // Spliters
            SetSpliters();
        }

        private void pnlRight_SizeChanged(object sender, EventArgs e)
        {
        }

        private void pnlRightPictureViewCtrl_SizeChanged(object sender, EventArgs e)
        {
        }

        private void pnlLeft_SizeChanged(object sender, EventArgs e)
        {
            toolboxSimpleCtrl1.Location = new Point(0, 0);
            toolboxSimpleCtrl1.Size = new Size(pnlLeft.ClientRectangle.Width, pnlLeft.ClientRectangle.Height);
        }

        private void pnlBottom_SizeChanged(object sender, EventArgs e)
        {
            // Dock ListViewAlbumPages
            listViewAlbumPages.Location = new Point(0, 0);
            listViewAlbumPages.Size = new Size(pnlBottom.ClientRectangle.Width, pnlBottom.ClientRectangle.Height);
        }

        private void panelDisplayedImage_SizeChanged(object sender, EventArgs e)
        {
            OnPreviewCtrlSizeChanged();
        }

        #region ToolBox events

        private void toolboxBackgrounds_SizeChanged(object sender, EventArgs e)
        {
            ResizeBackgroundPanel();
        }

        private void toolboxEffects_SizeChanged(object sender, EventArgs e)
        {
            ResizeEffectPanel();
        }

        private void toolboxMasks_SizeChanged(object sender, EventArgs e)
        {
            ResizeMaskPanel();
        }

        private void toolboxFrames_SizeChanged(object sender, EventArgs e)
        {
            ResizeFramePanel();
        }

        private void toolboxCliparts_SizeChanged(object sender, EventArgs e)
        {
            ResizeClipartPanel();
        }

        private void toolboxPageLayouts_SizeChanged(object sender, EventArgs e)
        {
            bool canShow = false;
            // The chained assignments leave canShow true only when common data and order data both
            // exist and Page1 is a valid page index; otherwise the panel is hidden.
            if (canShow = (m_commonData != null))
            {
                if (canShow = (m_commonData.AlbumOrderData != null))
                {
                    canShow = (m_commonData.Page1 >= 0 && m_commonData.Page1 < m_commonData.AlbumOrderData.Pages.Count);
                }
            }

            if (canShow)
            {
                // The layout panel is filled for the current page's page type.
                OnShowPageLayoutPanel((m_commonData.AlbumOrderData.Pages[m_commonData.Page1] as AlbumOrderData.AlbumPage).PageType);
            }
            else
            {
                HidePageLayoutPanel();
            }
        }

        private void FillParent(TelbeLiaListView listView)
        {
            // The list is inset by xPixelSpace and yPixelSpace on every side of its parent.
            listView.Location = new Point(xPixelSpace, yPixelSpace);
            listView.Size = new Size(listView.Parent.ClientRectangle.Width - 2 * xPixelSpace,
                listView.Parent.ClientRectangle.Height - 2 * yPixelSpace);
        }

        private void FillParent(TelbeLiaListView listView, ComboBox comboBox)
        {
            listView.Location = new Point(xPixelSpace, yPixelSpace);
            // Three vertical gaps are taken out: above the list, between the list and the combo,
            // and below the combo; a 300x400 parent with gaps of 4 and a 21-pixel combo gives a
            // 292x367 list at (4,4) and the combo at top 375.
            listView.Size = new Size(listView.Parent.ClientSize.Width - 2 * xPixelSpace,
                listView.Parent.ClientSize.Height - comboBox.Height - 3 * yPixelSpace);
            comboBox.Location = new Point(xPixelSpace, listView.Bottom + yPixelSpace);
            comboBox.Size = new Size(comboBox.Parent.ClientRectangle.Width - 2 * xPixelSpace, comboBox.Height);
        }

        private void RebuildListView(TelbeLiaListView listView)
        {
            // Rows must be set before Init so the rebuilt list uses the new row count.
            listView.Rows = GetRows(listView);
            listView.Init();
        }

        public void OnListViewSizeChanged(object sender)
        {
            if (sender is TelbeLiaListView)
            {
                TelbeLiaListView listView = sender as TelbeLiaListView;
                // A list that is hidden or empty is not rebuilt now but parked in m_waitList; the
                // Contains check keeps it from being added twice and the handler from being
                // attached more than once.
                if (listView.Visible && listView.Count > 0)
                {
                    RebuildListView(listView);
                }
                else
                {
                    lock (m_waitList)
                    {
                        if (!m_waitList.Contains(listView))
                        {
                            m_waitList.Add(listView);
                            listView.VisibleChanged += new EventHandler(listView_VisibleChanged);
                        }
                    }
                }
            }
        }

        private void listView_VisibleChanged(object sender, EventArgs e)
        {
            if (sender is TelbeLiaListView)
            {
                TelbeLiaListView listView = sender as TelbeLiaListView;
                // A list that becomes visible while still empty stays waiting; once it has items,
                // it is removed and unsubscribed before rebuilding, and the new delegate
                // unsubscribes because delegates with the same target and method compare equal.
                if (listView.Visible && listView.Count > 0)
                {
                    lock (m_waitList)
                    {
                        if (m_waitList.Contains(listView))
                        {
                            m_waitList.Remove(listView);
                            listView.VisibleChanged -= new EventHandler(listView_VisibleChanged);
                            RebuildListView(listView);
                        }
                    }
                }
            }
        }

        private void ResizeBackgroundPanel()
        {
            // The background, effect and clipart lists each share their panel with a combo box
            // below them, while the mask and frame lists fill their panel alone.
            FillParent(listViewBG, cmbBackgrounds);
        }

        private void ResizeEffectPanel()
        {
            FillParent(listViewEffects, cmbEffects);
        }

        private void ResizeMaskPanel()
        {
            FillParent(listViewMasks);
        }

        private void ResizeFramePanel()
        {
            FillParent(listViewFrames);
        }

        private void ResizeClipartPanel()
        {
            FillParent(listViewClipart, cmbClipartTheme);
        }

        #endregion

        #endregion
    }
}
