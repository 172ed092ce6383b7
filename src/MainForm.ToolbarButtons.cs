/*
 * Handles the main form's toolbar buttons, page-list selection, splitter drags, and the form's
 * load and first-show sequence. Most handlers branch on m_commonData.DisplayType: in Album mode
 * they work on album pages and their picture thumbnails, and in TemplateSet mode on the
 * template-set pages. Shared state lives in m_commonData, chiefly Page1, the page currently shown,
 * which selection changes set and most edits read back. m_albumIo and m_mouseUtils carry the file
 * changes and element selection. OnLoad validates the environment and exits the process on fatal
 * problems. OnShown then shows a welcome screen whose choice starts a new, opened or loaded album.
 */
using System;
using System.IO;
using System.Drawing;
using WinForms = System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using TelbeLia;
using TelbeLia.Files;
using TelbeLia.Utilities;
using TelbeLia.Controls;
using TelbeLia.Objects;

using GeneralUtils = AlbumMaker.Utils.GeneralUtils;
using AdvancedEditUtils = AlbumMaker.Utils.AdvancedEditUtils;
using static TelbeLia.Utilities.Win32Api;

using AlbumMaker.Utils;
using AlbumMaker.Controls;
using static TelbeLia.TemplateRunner;


namespace AlbumMaker
{
	public partial class MainForm : WinForms.Form
	{
		#region Handle Main Toolbar Buttons
		//////////////////////////////////////////////////////////////////////////
		// Handle Main Toolbar Buttons
		//////////////////////////////////////////////////////////////////////////		
		private void btnRemovePage_Click(object sender, EventArgs e)
		{
			// With nothing selected there is nothing to delete; both display modes rely on this
			// guard.
			if (this.listViewAlbumPages.SelectedItems.Count <= 0)
				return;
			
			if (m_commonData.DisplayType == DisplayTypes.Album)
			{
                // A locked album keeps its page set fixed, so the handler returns silently,
                // without asking.
                if (m_commonData.AlbumOrderData.LockAlbumPages)
                    return;
				string msg = ApplicationTexts.Global.Text(10181);
				if (CultureSupport.ShowMessageBox(msg,
					ApplicationTexts.Global.Text(3), WinForms.MessageBoxButtons.YesNo) ==
					WinForms.DialogResult.Yes)
				{
					// Repaints first so the closed confirmation box is cleared before the slow
					// delete runs under the wait cursor.
					Refresh();
					this.Cursor = WinForms.Cursors.WaitCursor;
					this.DeleteAlbumPages(listViewAlbumPages.SelectedItems);
					// Redisplays Page1 and renumbers the list labels, since deleting pages shifts
					// the positions of the rest.
					this.DisplayPage(m_commonData.Page1);
					this.UpdateAlbumPagesListViewLabels();
					// Thumbnails are refreshed because deleting pages can change which pictures
					// are marked as used.
					ltvAlbPicThumbnails.Refresh();
					this.Cursor = WinForms.Cursors.Default;
				}
			}
			else if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
			{
				string msg = ApplicationTexts.Global.Text(10181);
				if (CultureSupport.ShowMessageBox(msg,
					ApplicationTexts.Global.Text(3), WinForms.MessageBoxButtons.YesNo) ==
					WinForms.DialogResult.Yes)
				{
					Refresh();
					this.Cursor = WinForms.Cursors.WaitCursor;
					
					// The selected items are page indexes, copied into a separate list first
					// because RemoveListViewPage below changes the list view's selection while the
					// loop runs.
					ArrayList indexes = new ArrayList();
					for (int i=0; i < this.listViewAlbumPages.SelectedItems.Count; i++)
					{
						indexes.Add(this.listViewAlbumPages.SelectedItems[i]);
					}

					this.m_albumIo.DeleteTemplateSetPages(indexes);

					// Walks the collected indexes from last to first, so when they are in
					// ascending order, removing one page never shifts the index of a page still to
					// be removed.
					for (int i=indexes.Count-1; i >= 0; i--)
					{                        
						int removeIndex = (int)indexes[i];
                        this.RemoveListViewPage(removeIndex); //Potential performance problem
					}

					this.UpdateTemplateSetPagesListViewLabels();
					this.Cursor = WinForms.Cursors.Default;
				}
			}
		}

		
		private void btnEditPage_Click(object sender, EventArgs e)
		{
			// Needs at least one page in the list; Album mode has no simple page editor, so only
			// template-set pages reach the editor.
			if (this.listViewAlbumPages.Count <= 0)
				return;

			if (m_commonData.DisplayType == DisplayTypes.Album)
				return;
			else if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
			{	
				// Saves the displayed page before the editor opens, so the editor works on its
				// latest state; a false result from the editor leaves the sample untouched.
				this.SaveTemplateSetPage(m_commonData.Page1);
				if (!AdvancedEditUtils.EditTemplateSetPage(this, m_commonData, m_commonData.Page1))
					return;
			}

			this.UpdateDisplayedSample();
		}

		/// <summary>
		/// Check if we should reverse the MAIN direction buttons (prev, next...) or not
		/// </summary> 
		/// <returns>true if we should reverse them, false otherwise</returns>
		private bool IsPageButtonsReversed()
		{
			// Reversal is an exclusive-or of the album's direction and the UI's direction.
			// Example: a right-to-left album in a left-to-right UI returns true, so Prev moves
			// down the list; when both are right-to-left, the result is false.
			if (!m_commonData.IsAlbumRightToLeft() && !ApplicationTexts.Global.RightToLeft)
				return false;
			if (m_commonData.IsAlbumRightToLeft() && ApplicationTexts.Global.RightToLeft)
				return false;

			return true;
		}

		private void btnPrev_Click(object sender, EventArgs e)
		{
			// Each navigation button clears the element selection first, so no selection from the
			// old page is carried onto the newly displayed one.
			this.m_mouseUtils.ClearSelected();
			if (!this.IsPageButtonsReversed())
				this.listViewAlbumPages.GoUp();
			else
				this.listViewAlbumPages.GoDown();
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			this.m_mouseUtils.ClearSelected();
			if (!this.IsPageButtonsReversed())
				this.listViewAlbumPages.GoDown();
			else
				this.listViewAlbumPages.GoUp();
		}

		private void btnFirst_Click(object sender, EventArgs e)
		{
			this.m_mouseUtils.ClearSelected();
			if (!this.IsPageButtonsReversed())
				this.listViewAlbumPages.GoFirst();
			else
				this.listViewAlbumPages.GoLast();
		}

		private void btnLast_Click(object sender, EventArgs e)
		{
			this.m_mouseUtils.ClearSelected();
			if (!this.IsPageButtonsReversed())
				this.listViewAlbumPages.GoLast();
			else
				this.listViewAlbumPages.GoFirst();
		}

		private void btnPageForward_Click(object sender, EventArgs e)
		{
			// Page forward and backward follow the same reversal rule as the navigation buttons,
			// but leave the element selection as it is.
			if (!this.IsPageButtonsReversed())
				this.MoveForward();
			else
				this.MoveBackwards();
		}

		private void btnPageBackward_Click(object sender, EventArgs e)
		{
			if (!this.IsPageButtonsReversed())
				this.MoveBackwards();
			else
				this.MoveForward();		
		}
		#endregion

		#region Handle Images Toolbar Buttons
		//////////////////////////////////////////////////////////////////////////
		// Handle Images Toolbar Buttons
		//////////////////////////////////////////////////////////////////////////
		private void btnAddImages_Click(object sender, EventArgs e)
		{
			// The wait cursor is set for the whole application until the picture dialog's Shown
			// event turns it off, covering the dialog's own start-up time.
			WinForms.Application.UseWaitCursor = true;			

			SelectPicturesDlg dlg = 
				new SelectPicturesDlg(m_commonData);

			// Files already in the album's pictures folder for this order number are passed to the
			// dialog as the existing files.
			dlg.ExistingFiles = Directory.GetFiles(FileAlbumOrder.GetAlbumPicturesFolder(m_commonData.LocalConfig.BaseFolder, 
				m_commonData.AlbumOrderData.OrderData.Number));

			dlg.Shown +=
				delegate(object s, EventArgs eventArgs)
					{
						WinForms.Application.UseWaitCursor = false;
					};
			if (dlg.ShowDialog() == WinForms.DialogResult.OK)
			{
				Refresh();
				this.Cursor = WinForms.Cursors.WaitCursor;
				// The orientation filter is switched off for the bulk insert and switched back on
				// after it.
				ImageUtilEx.UseOrientationMethodFilter = false;
				List<PictureFileData> items = dlg.AlbumFiles;
				
				// Sorts the chosen pictures by AdjustedFileName with string.CompareTo, a
				// culture-sensitive comparison, so they are inserted in name order.
				items.Sort(
					delegate(PictureFileData a, PictureFileData b)
					{
						return a.AdjustedFileName.CompareTo(b.AdjustedFileName);
					});

				ArrayList imgs = null;
				// Only pictures actually inserted come back in imgs; each gets a thumbnail,
				// scrolled into view when one was created, and the picture status is updated per
				// picture.
				if ((imgs = this.m_albumIo.InsertPictureFilesToAlbum(items, 
					m_commonData.AlbumData)).Count > 0)
				{
				
					WinForms.ListViewItem im;
					foreach (AlbumPicFileData pic in imgs)
					{
						if ((im = AddAlbPicThumbnail(pic)) != null)
							im.EnsureVisible();
						SetAlbPicsStatus();
					}
				}
				ImageUtilEx.UseOrientationMethodFilter = true;
				this.Cursor = WinForms.Cursors.Default;
			}

			// The dialog is disposed whether it was accepted or cancelled.
			dlg.Dispose();
		}

		private void btnRemoveImages_Click(object sender, EventArgs e)
		{
			this.RemoveSelecedImages();
		}
		#endregion

		#region Handle Element Tooblar Buttons
		//////////////////////////////////////////////////////////////////////////
		// Handle Element Tooblar Buttons
		//////////////////////////////////////////////////////////////////////////	
		private int ImageAppearances(string fileName)
		{
			// Returns how many times the first file entry with a matching Name is used, or 0 when
			// no entry has that name.
			for (int i=0; i < m_commonData.Files.Count; i++)
			{
				AlbumPicFileData pic = (AlbumPicFileData)m_commonData.Files[i];
				if (pic.Name == fileName)
					return pic.Used.Count;
			}
			return 0;
		}

		
		private bool SelectionImageAppearMoreThenOnce()
		{
			// True as soon as any selected picture element shows a file that is used more than
			// once in the album; other element types are skipped.
			for (int i=0; i < m_mouseUtils.SelectedElements.Count; i++)
			{
				TmplFileElement element = (TmplFileElement)m_mouseUtils.SelectedElements[i];
				
				if (element.Type == TmplFileElement.ElTypes.Picture)
				{
					PicInstance picInstance = (PicInstance)element;
					if (this.ImageAppearances(picInstance.FileName) > 1)
						return true;
				}
			}
			return false;
		}

		public void btnDeleteOpacity_Click(object sender, ClickEventArgs e)
		{
			// Only selected elements of the first page template are reset, to a white background
			// and opacity 100, and the sample is then redrawn; sender and e are never read, so
			// callers may pass null.
			TemplateFileSingle template = m_commonData.PageTemplate1;

            for (int i = 0; i < template.Elements.Count; i++)
            {
                TmplFileElement element = (TmplFileElement)template.Elements[i];
                if (element.Selected)
                {
                    element.BackColor = Color.White;
                    element.Opacity = 100;
                }
            }
            
            UpdateDisplayedSample();
		}
		#endregion

		#region Handle Image Toolbar Buttons
		//////////////////////////////////////////////////////////////////////////
		// Handle Image Toolbar Buttons
		//////////////////////////////////////////////////////////////////////////
		private void btnCrop_Click(object sender, EventArgs e)
		{
			m_editUtil.CropClickedImage(); 
		}

		private void btnCancelCrop_Click(object sender, EventArgs e)
		{
			m_editUtil.CancelImageCrop();
		}
		#endregion

		#region Handle Edit Advance Buttons
		//////////////////////////////////////////////////////////////////////////
		// Handle Edit Advance Buttons
		//////////////////////////////////////////////////////////////////////////
		private void EditDisplayedAlbumPageInAdvancedMode()
		{
			try
			{
                // Does nothing unless the displayed page has a template loaded.
                if (m_commonData.PageData1.TemplateFileSingle != null)
                {
                    AlbumOrderData.AlbumPage page = 
                        (AlbumOrderData.AlbumPage)m_commonData.AlbumData.AlbumOrderData.Pages[m_commonData.Page1];

                    if (page.PageType == AlbumPageType.CoverWithText ||
                        page.PageType == AlbumPageType.CoverWithoutText)
                    {
                        // A cover page with both a cover colour and a cover material set is not
                        // opened in the advanced editor.
                        if (!string.IsNullOrEmpty(m_commonData.AlbumData.AlbumOrderData.CoverColor) &&
                            !string.IsNullOrEmpty(m_commonData.AlbumData.AlbumOrderData.CoverMaterial))
                        {
                            return;
                        }
                    }

                    WinForms.PaintEventHandler spredLinesDelegate = null;

                    // Picks a paint callback for the editor: covers draw the cover spread lines,
                    // other pages the page spread lines, and both then draw margin paths for the
                    // current page type and index.
                    if (GeneralUtils.IsAlbumCover(((AlbumOrderData.AlbumPage)m_commonData.AlbumOrderData.Pages[m_commonData.Page1]).PageType))
                    {
                         if (spredLinesDelegate == null)
                            spredLinesDelegate = delegate(object sender, WinForms.PaintEventArgs e)
                            {
                                m_commonData.PaintUtils.DrawAlbumCoverSpredLines(e.Graphics, m_commonData.AlbumData.AlbumTypeData, m_commonData.PageTemplate1.SizeX,
                                    m_commonData.PageTemplate1.SizeY, (WinForms.Control)sender);

                                m_commonData.PaintUtils.DrawMarginPaths(e.Graphics, m_commonData.AlbumData.AlbumTypeData,
                                    GeneralUtils.GetAlbumPageType(m_commonData), GeneralUtils.GetAlbumPageIndex(m_commonData), (WinForms.Control)sender);
                            };
                    }
                    else
                    {
                        if (spredLinesDelegate == null)
                           spredLinesDelegate = delegate(object sender, WinForms.PaintEventArgs e)
                            {
                                m_commonData.PaintUtils.DrawAlbumPageSpredLines(e.Graphics, m_commonData.AlbumData.AlbumTypeData,
                                    m_commonData.PageTemplate1.SizeX,
                                    m_commonData.PageTemplate1.SizeY, (WinForms.Control)sender);

                                m_commonData.PaintUtils.DrawMarginPaths(e.Graphics, m_commonData.AlbumData.AlbumTypeData,
                                    GeneralUtils.GetAlbumPageType(m_commonData), GeneralUtils.GetAlbumPageIndex(m_commonData), (WinForms.Control)sender);
                            }; 
                    }

                    // The page's template file path (xmlPath) and sample path are derived from the
                    // current Page1.
                    string xmlPath = GeneralUtils.GetPckPath(m_commonData, m_commonData.Page1);
                    string samplePath = GeneralUtils.GetSamplePath(m_commonData, m_commonData.Page1);

                    string thumbsFolder = FileAlbumOrder.GetAlbumThumbsFolder(this.m_commonData.LocalConfig.BaseFolder, m_commonData.AlbumOrderData.OrderData.Number);
                    // Bound-page editing is enabled only for staple binding.
                    bool editBoundPages = m_commonData.AlbumData.TemplateSetData.BindingMethod == BindingMethodTypes.Staple;

                    AlbumPageType type = GeneralUtils.GetAlbumPageType(m_commonData, m_commonData.Page1);

                    bool pageChanged = false;

                    // Undo history is cleared and the page is saved to xmlPath, which is then read
                    // back as orgTemplate, the copy the editor's result is compared against.
                    m_commonData.PageData1.ClearUndo();
                    m_commonData.PageData1.TemplateFileSingle.SaveTemplate(xmlPath, m_commonData.ConfigData.ClipartFolder);

                    TemplateFileSingle orgTemplate = new TemplateFileSingle();
                    orgTemplate.ReadTemplate(xmlPath);
                    
                    // The advanced editor edits the file at xmlPath in place and reports through
                    // pageChanged whether the page should be added to the template set.
                    TemplateMaker.EditAlbumPage(xmlPath, thumbsFolder,
                        Path.Combine(m_commonData.ResourcesFolder, "AlbumSample.jpg"),
                        GeneralUtils.AllowMultipleBackground(m_commonData),
                        this.m_commonData.IsLabUser, this.m_commonData.ConfigData,
                        editBoundPages, m_albumIo.StubTexts,
                        spredLinesDelegate, ref pageChanged);

                    
                    TemplateFileSingle resTemplate = new TemplateFileSingle();
                    resTemplate.ReadTemplate(xmlPath);
                    
                    // When pageChanged is set, the edited template is added to the template set
                    // stored in xmlPath's folder, and the toolbox reloads its templates to show
                    // it.
                    if (pageChanged)
                    {
                        string templateSetFullPath = Path.GetDirectoryName(xmlPath);
                       
                        m_albumIo.AddPageToTemplate(resTemplate, type, templateSetFullPath);
                        m_toolBoxUtil.RefreshTemplates();
                    }

                    // Only when the edited file differs from orgTemplate is the page's template
                    // replaced: the selection is cleared, each element is checked for print
                    // warnings, the page is redrawn and its image usage is recounted.
                    if (!orgTemplate.CompareTo(resTemplate))
                    {
                        m_commonData.PageData1.TemplateFileSingle = resTemplate;
                        m_mouseUtils.ClearSelected();
                        foreach (TmplFileElement element in m_commonData.PageData1.TemplateFileSingle.Elements)
                        {
                            m_commonData.PaintUtils.CheckIfShouldWarnForPrint(m_commonData.PageData1.TemplateFileSingle, m_commonData, element);
                        }

                        UpdateDisplayedSample();
                        this.SetAlbumPagesImageUsage(m_commonData.Page1);
                    }
                }
			}

			catch (Exception ex)
			{
                // Any exception during the edit is passed to GeneralUtils.OnException instead of
                // leaving the handler.
                GeneralUtils.OnException(ex);
			}
		}

		private void btnEditAdvance_Click(object sender, EventArgs e)
		{
			// Album pages go through the advanced editor above; template-set pages use the same
			// editor as Edit Page, and the sample is redrawn only when it returns true.
			if (this.listViewAlbumPages.Count <= 0)
				return;

			if (m_commonData.DisplayType == DisplayTypes.Album)
				EditDisplayedAlbumPageInAdvancedMode();
			else if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
				if (AdvancedEditUtils.EditTemplateSetPage(this, m_commonData, m_commonData.Page1))
					this.UpdateDisplayedSample();
		}
		#endregion

		#region Handle Advance Edit Toolbar Buttons
		private void comboNumPics_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.m_toolBoxUtil.ChangePictureNumber();
		}

		private void btnRemoveElemOpacity_Click(object sender, System.EventArgs e)
		{
			// Reuses the delete-opacity handler, which ignores its arguments.
			this.btnDeleteOpacity_Click(null, null);
		}

		private void btnAddElement_MouseDown(object sender, WinForms.MouseEventArgs e)
		{
			// Handled on MouseDown rather than Click, so adding a text element starts as soon as
			// the button is pressed.
			this.m_mouseUtils.AddTextMouseDown();
		}
		#endregion


		#region Event Handlers
		//////////////////////////////////////////////////////////////////////////
		// Event Handlers

		//////////////////////////////////////////////////////////////////////////
		private void listViewAlbumPages_SelChanged(object sender, TelbeLia.Controls.SelChangedEventArgs e)
		{
			// The first selected item becomes Page1; with multiple selection only that page is
			// displayed.
			if (this.listViewAlbumPages.SelectedItems.Count <= 0)
				return;
			
			this.m_commonData.Page1 = (int)listViewAlbumPages.SelectedItems[0];

            if (m_commonData.DisplayType == DisplayTypes.Album)
			{
				// In Album mode all elements are deselected before the new page is drawn.
				this.m_mouseUtils.SelectAllElements(false);
				this.DisplayPage(m_commonData.Page1); 
			}
			else if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
			{
				this.DisplayTemplateSetPage();
			}
		}

		private void OnPreviewCtrlSizeChanged()
		{
			// A minimized window has no usable preview size, so layout is not recomputed until it
			// is restored.
			if (this.WindowState == WinForms.FormWindowState.Minimized)
				return;

			this.InitGUIResolution();

			if (m_commonData.DisplayType == DisplayTypes.Album)
			{
				// A negative Page1 means no album page is shown yet, so only the layout is
				// recalculated.
				if (m_commonData.Page1 >= 0)
					this.DisplayPage(m_commonData.Page1);
			}
			else if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
				this.DisplayTemplateSetPage();

		}

		protected override void OnLoad(EventArgs e)
		{
			// The whole start-up sequence is skipped in the designer; base.OnLoad runs last, so
			// Load event subscribers see a fully set-up form.
			if (!DesignMode)
			{
                try
                {
                    SetApplicationTexts();
                }
                catch (Exception)
                {
                    // Application texts failed to load, so this message uses fixed English text
                    // instead of localized strings.
                    WinForms.MessageBox.Show("Set Application Texts Critical  error", Path.GetFileName(WinForms.Application.StartupPath), WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
                    System.Windows.Forms.Application.Exit();
                    return;
                }
				// A failed Init shows a localized error and ends the process with exit code 0.
				if (Init() == false)
				{
					CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10136), ApplicationTexts.Global.Text(2));

					this.Close();
					Environment.Exit(0);
					return;
				}

                CustomUIElementMultiBanner.BannerData[] bnrs = null;
                // A configured multi-banner list takes priority: each banner's link and image URL
                // get the customer number applied as an affiliate id.
                if ((bnrs = AlbumMakerRuntimeEnvironment.GetElementMultiBanner("MainScreen.Promotion.MultiBanner")) != null)
                {
                    for (int i = 0; i < bnrs.Length; i++)
                    {
                        multipleBanner.AddBanner(AffiliateIdUtil.ApplyAffiliateId(bnrs[i].BannerLinkUrl, this.m_commonData.CustomerData.Number),
                            AffiliateIdUtil.ApplyAffiliateId(bnrs[i].BannerUrl, this.m_commonData.CustomerData.Number),
                            bnrs[i].BannerDuration, bnrs[i].BannerPicture);
                    }
                }
                else
                {
                    string netAddress     = string.Empty;
                    string bannerLinkUrl  = string.Empty;
                    
                    System.Drawing.Image localImage = null;

                    // Without a multi-banner, a single banner is added only when both its URLs and
                    // a local image are configured, and it is shown for a duration of 20.
                    if (AlbumMakerRuntimeEnvironment.GetElementBanner("MainScreen.Promotion.Banner",
                        ref bannerLinkUrl, ref netAddress))
                    {
                        if ((localImage = AlbumMakerRuntimeEnvironment.GetElementImage("MainScreen.Promotion.LocalBanner")) != null)
                            multipleBanner.AddBanner(AffiliateIdUtil.ApplyAffiliateId(bannerLinkUrl, this.m_commonData.CustomerData.Number),
                                AffiliateIdUtil.ApplyAffiliateId(netAddress, this.m_commonData.CustomerData.Number), 20, localImage);
                    }
                }

                // The banner strip is right-aligned to the form's client area, level with the top
                // of the main toolbar.
                multipleBanner.Location = new Point(this.ClientRectangle.Width - multipleBanner.Width, pnlMainToolbar.Top);
                multipleBanner.ShowBanners();

                string invalidFileName = string.Empty;
               
				// When the high-resolution background folder validates, low-resolution backgrounds
				// are created from it; otherwise invalidFileName names the offending file.
				if (GeneralUtils.ValidateFolderFiles(m_commonData.BackgroundHiresFolder, CommonConfigData.BG_LOWRES_FOLDER, ref invalidFileName))
                    this.m_commonData.CreateLowResBackgrounds(false);
				else
				{
					// The error text is three localized lines plus the invalid file name; it is
					// shown, the folder is opened in Explorer, the text is shown again by
					// ShowTxtMessage, and the process exits.
					string msg = String.Format("{0}\r\n{1}\r\n{2}\r\n{3}\r\n", 
						ApplicationTexts.Global.Text(53501), 
						ApplicationTexts.Global.Text(53502),
						ApplicationTexts.Global.Text(53503),
						invalidFileName);

					WinForms.MessageBox.Show(msg, Path.GetFileName(WinForms.Application.StartupPath),
						WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error, WinForms.MessageBoxDefaultButton.Button1,
						WinForms.MessageBoxOptions.ServiceNotification);

					Win32Api.Shell.ShellExecute(IntPtr.Zero, "open", "explorer.exe", "\"" + this.m_commonData.BackgroundHiresFolder + "\"", null, (int)Win32Constants.ShowWindowCommands.SW_SHOWNORMAL);
					GeneralUtils.ShowTxtMessage(msg);
					Environment.Exit(0);
				}

				// The clipart folder gets the same check, and a failure is handled the same way.
				if (!GeneralUtils.ValidateFolderFiles(m_commonData.ConfigData.ClipartFolder, ref invalidFileName))
				{
					string msg = String.Format("{0}\r\n{1}\r\n{2}\r\n{3}\r\n", 
						ApplicationTexts.Global.Text(53501), 
						ApplicationTexts.Global.Text(53502),
						ApplicationTexts.Global.Text(53503),
						invalidFileName);

					WinForms.MessageBox.Show(msg, Path.GetFileName(WinForms.Application.StartupPath),
						WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error, WinForms.MessageBoxDefaultButton.Button1,
						WinForms.MessageBoxOptions.ServiceNotification);

					Win32Api.Shell.ShellExecute(IntPtr.Zero, "open", "explorer.exe", "\"" + this.m_commonData.ConfigData.ClipartFolder + "\"", null, (int)Win32Constants.ShowWindowCommands.SW_SHOWNORMAL);
					GeneralUtils.ShowTxtMessage(msg);
					this.Close();
					Environment.Exit(0);
				}

				// A failure to initialize the toolbox tools only warns and start-up continues.
				if (!this.m_toolBoxUtil.InitTools())
					CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(13033) + "6", 
						ApplicationTexts.Global.Text(2));

                this.AlbumToolbarCalculateLayout();
			}
			base.OnLoad (e);
		}

		private void m_spliterBottom_MouseUp(object sender, WinForms.MouseEventArgs e)
		{
            // Passing a null rectangle to ClipCursor frees the cursor, ending the confinement set
            // when the drag began.
            Win32Api.ClipCursor(IntPtr.Zero);
		}

		private void m_spliterBottom_MouseDown(object sender, WinForms.MouseEventArgs e)
		{
			// While the bottom panel is visible, the cursor is confined to the lower third of
			// pnlMain, less m_minHeight. Example: a client height of 900 gives a clip starting at
			// y 600 with height 300 minus m_minHeight.
			if (!this.PnlBottomHide)
			{
				System.Drawing.Rectangle rclip = this.pnlMain.RectangleToScreen(
					new System.Drawing.Rectangle(0, 2*this.pnlMain.ClientRectangle.Height/3, 
					this.pnlMain.ClientRectangle.Width,
					this.pnlMain.ClientRectangle.Height/3 - m_minHeight ));

				// The screen rectangle is copied into RECT because the Win32 call takes left, top,
				// right and bottom edges rather than a size.
				RECT rcClip = new RECT();
				rcClip.left = rclip.Left;
				rcClip.top = rclip.Top;
				rcClip.right = rclip.Right;
				rcClip.bottom = rclip.Bottom;

                Win32Api.ClipCursor(ref rcClip);
			}
		}

		private void m_spliterRight_MouseUp(object sender, WinForms.MouseEventArgs e)
		{
            Win32Api.ClipCursor(IntPtr.Zero);
		}

		private void m_spliterRight_MouseDown(object sender, WinForms.MouseEventArgs e)
		{
			
			// The right splitter is confined horizontally to the rightmost third of pnlMain, less
			// m_pnlRightMidWidth. Example: a width of 1200 starts the clip at x 800 with width 400
			// minus that value.
			if (!this.PnlRightHide)
			{
				System.Drawing.Rectangle rclip = this.pnlMain.RectangleToScreen(
					new System.Drawing.Rectangle(2*this.pnlMain.ClientRectangle.Width /3, 0, 
					this.pnlMain.ClientRectangle.Width /3 - m_pnlRightMidWidth, 
					this.pnlMain.ClientRectangle.Height )); 

				RECT rcClip = new RECT();
				rcClip.left = rclip.Left;
				rcClip.top = rclip.Top;
				rcClip.right = rclip.Right;
				rcClip.bottom = rclip.Bottom;

                Win32Api.ClipCursor(ref rcClip);
			}
		}

		private void m_spliterLeft_MouseUp(object sender, WinForms.MouseEventArgs e)
		{
		    Win32Api.ClipCursor(IntPtr.Zero);
		}

		private void m_spliterLeft_MouseDown(object sender, WinForms.MouseEventArgs e)
		{    			
			// The left splitter may move from m_minWidth up to one third of pnlMain's width, over
			// the full height.
			if (!this.PnlLeftHide)
			{
				System.Drawing.Rectangle rclip = this.pnlMain.RectangleToScreen(
					new System.Drawing.Rectangle(m_minWidth, 0, 
					this.pnlMain.ClientRectangle.Width /3 - m_minWidth, 
					this.pnlMain.ClientRectangle.Height)); 

				RECT rcClip = new RECT();
				rcClip.left = rclip.Left;
				rcClip.top = rclip.Top;
				rcClip.right = rclip.Right;
				rcClip.bottom = rclip.Bottom;

                Win32Api.ClipCursor(ref rcClip);
			}
		}

		protected override void OnShown(EventArgs e)
		{
			#region Show initial dialog
            // The hardware key check runs only for lab users; everyone else passes false to the
            // welcome screen.
            bool bCorrectHasp = false;
            if (this.m_commonData.IsLabUser)
            {
                GeneralUtils.InitHaspData(ref bCorrectHasp);
            }
			WelcomeScreenDlg dlg = new WelcomeScreenDlg(bCorrectHasp, this);
           
            dlg.ShowInTaskbar = false;
			dlg.StartPosition = WinForms.FormStartPosition.CenterScreen;	

			//Setting the links
			if (!this.m_commonData.IsLabUser)
			{
				// Non-lab users get the demo and welcome links and their customer number as
				// affiliate id; lab users get empty strings for all three.
				dlg.DemoURL = m_commonData.LocalConfig.DemoURL;
				dlg.WelcomeURL = m_commonData.LocalConfig.WelcomeURL;
                dlg.AffiliateId = this.m_commonData.CustomerData.Number;
			}
			else
				dlg.DemoURL = dlg.WelcomeURL = dlg.AffiliateId = string.Empty;

			//Setting the background picture
			System.Drawing.Bitmap splashBmp = null;

			// The first WelcomeScreen.* file in the resources folder that loads becomes the
			// splash; a load failure counts as null and the next candidate is tried.
			string[] splashCandidates = 
				Directory.GetFiles(this.m_commonData.ResourcesFolder, "WelcomeScreen.*");

            for (int i = 0; i < splashCandidates.Length; i++)
			{
				try
				{
					splashBmp = AlbumOrderLoader.LoadImage(splashCandidates[i]);
				}
				catch
				{
					splashBmp = null;
				}

				if (splashBmp != null)
					break;
			}

			// The background is drawn into a 32-bit ARGB bitmap sized to the dialog's client area.
			// A splash is stretched over a transparent clear; without one the dialog's back colour
			// is drawn fully opaque.
			dlg.BackgroundImage = new Bitmap(dlg.ClientSize.Width, dlg.ClientSize.Height, 
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			Graphics g = Graphics.FromImage(dlg.BackgroundImage);

			if (splashBmp != null)
			{
				g.Clear(Color.FromArgb(0,255,255,255));
				g.DrawImage(splashBmp, new System.Drawing.Rectangle(0, 0, 
					dlg.BackgroundImage.Width, dlg.BackgroundImage.Height), 
					0, 0, splashBmp.Width, splashBmp.Height, 
					GraphicsUnit.Pixel);
			}
			else
				g.Clear(Color.FromArgb(255,dlg.BackColor));

			g.Dispose();

			// The welcome dialog is shown through an alpha-blended form built from that bitmap,
			// with 100 passed as the blend value.
			WinForms.Form alphaBl = AlphaBlendCtrl.GetAlhpaBlendForm(dlg, 
				(Bitmap)dlg.BackgroundImage, 100);

			// Clicking the welcome form opens the welcome URL with the customer number, only for
			// non-lab users with a non-empty URL.
			if (!this.m_commonData.IsLabUser && 
				!String.IsNullOrEmpty(this.m_commonData.LocalConfig.WelcomeURL))
			{
				alphaBl.Click +=
					delegate(object sender, EventArgs eventArgs)
					{
						AffiliateIdUtil.OpenURL(this.m_commonData.LocalConfig.WelcomeURL, 
							this.m_commonData.CustomerData.Number);
					};
			}

			// The main toolbar is disabled while the modal welcome form is open; base.OnShown runs
			// before it, so Shown subscribers are called first.
			this.pnlMainToolbar.Enabled = false;
			base.OnShown (e);
            
            alphaBl.ShowDialog();
			
            this.pnlMainToolbar.Enabled = true;
			this.Refresh();

			#endregion

			// The welcome screen's result starts the matching File menu action; Exit ends the
			// process, so the splitters are set only on the other paths.
			switch (dlg.Result)
			{
				case WelcomeScreenDlg.WelcomScreenDialogResult.New:
					this.miFileNew_Click(null, null);
					break;
				case WelcomeScreenDlg.WelcomScreenDialogResult.Open:
					this.miFileOpen_Click(null, null);
					break; 
				case WelcomeScreenDlg.WelcomScreenDialogResult.Load:
					this.miFileLoad_Click(null, null);
					break;
				case WelcomeScreenDlg.WelcomScreenDialogResult.Exit:
				{
					try
					{
						Environment.Exit(-1);
					}
					catch
					{
					}
					Close();
					WinForms.Application.Exit();
					return;				
				}
			}
			
			this.SetSpliters();           
		}

   
		private void picDisplayedPage_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking the preview opens the page editor for template sets, or is handed to
			// the mouse handling for albums.
			if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
				this.btnEditPage_Click(null, null);
			else if (m_commonData.DisplayType == DisplayTypes.Album)
				this.m_mouseUtils.HandleDoubleClick();
		}

		private void picDisplayedPage_Paint(object sender, WinForms.PaintEventArgs e)
		{
            this.m_mouseUtils.OnPaint(e);
            // Under Mono the page drawn above reaches the window only once the graphics is flushed.
            e.Graphics.Flush();
		}

		private void picDisplayedPage_MouseLeave(object sender, EventArgs e)
		{
			// The default cursor is restored on leave, and the mouse handling then resets the
			// cursors of its controls.
			this.Cursor = WinForms.Cursors.Default;
			this.m_mouseUtils.UpdateControlCursors();
		}
		#endregion
	}
}
