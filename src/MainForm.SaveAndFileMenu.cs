/*
 * Implements the main form's page and File-menu commands: adding a template-set page, deleting
 * album pages, saving albums and template sets, the element opacity dialog, and passing list-view
 * and picture-box mouse events on to m_mouseUtils. Most commands read and change the shared
 * m_commonData (Page1 as the current page, PagesData, AlbumOrderData, PageTemplate1). They hand
 * disk work to m_albumIo and then update listViewAlbumPages so the thumbnails match the data. New,
 * Load, Close and Exit call PromptToSave and then CloseDisplayedItem before anything else replaces
 * the displayed item. Page deletion ends with SaveAlbum(false, false), so the stored order
 * reflects the shortened page list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TelbeLia.Controls;
using TelbeLia.Utilities;
using TelbeLia.Files;
using TelbeLia.Objects;
using static TelbeLia.TemplateRunner;
using AlbumMaker.Utils;
using AlbumMaker.Dialogs;


namespace AlbumMaker
{
  /// <summary>
  /// Summary description for MainForm.
  /// </summary>
  public partial class MainForm : Form
  {
    #region override
    /// <summary>
    /// Inserts a new page into the current template set next to the last selected thumbnail, or at
    /// index 0 when nothing is selected. When showDlg is set, the user may first pick the page
    /// type. The method then renders the page's sample image, writes the template set to disk and
    /// inserts the thumbnail. It returns false on a cancelled dialog without a message, and on any
    /// other failure with a message.
    /// </summary>
    protected bool AddTemplateSetPage(bool showDlg)
    {
      // The template set's name is passed to ResolveTemplateSet and WriteTemplateSet below, so a
      // missing set or an empty name stops here.
      if (m_commonData.FileTemplateSet == null || m_commonData.FileTemplateSet.TemplateSet == null)
      {
        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10146), ApplicationTexts.Global.Text(2));
        return false;
      }
      if (m_commonData.FileTemplateSet.TemplateSet.Name == "")
      {
        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10146), ApplicationTexts.Global.Text(2));
        return false;
      }

      int pageIndex = -1;
      // The last entry of SelectedItems is the reference page; with selected entries 2 and 5,
      // pageIndex becomes 5.
      int index = listViewAlbumPages.SelectedItems.Count - 1;
      if (index >= 0)
      {
        pageIndex = (int)listViewAlbumPages.SelectedItems[index];
      }
      if (pageIndex < 0)
      {
        pageIndex = 0;
      }

      // The reference page's type is the default offered by the dialog, and it is used unchanged
      // when showDlg is false.
      AlbumPageType pageType = GeneralUtils.GetTemplateSetPageType(m_commonData.TemplateSetData.FileTemplateSet.TemplateSet, pageIndex);
      AlbumPageType type = pageType;
      // Reads PagesData[0], so at least one page must be loaded.
      PageData pageData = (PageData)m_commonData.PagesData[0];
      double pageRatioX = pageData.TemplateFileSingle.SizeX;
      double pageRatioY = pageData.TemplateFileSingle.SizeY;
      if (showDlg)
      {
        AlbumPageTypeDlg dlg = new AlbumPageTypeDlg(m_commonData, pageType);
        if (dlg.ShowDialog() != DialogResult.OK)
        {
          return false;
        }
        type = dlg.SelectedType;
        pageRatioX = dlg.CoverSizeX;
        pageRatioY = dlg.CoverSizeY;
      }

      // Repaints the area under the closed dialog before the wait cursor and the longer work
      // below.
      this.Refresh();
      this.Cursor = Cursors.WaitCursor;

      string newPckPath = "";
      string newTml = "";
      string newTmpl = "";
      int tmpPage1 = -1;
      // tmpPage1 receives the new page's index. On failure the template set is resolved again by
      // name and the insertion is retried once. A second failure restores the default cursor and
      // returns false.
      if (!m_albumIo.AddTemplateSetPage(ref newPckPath, ref newTml, ref newTmpl, pageIndex, type, ref tmpPage1, m_commonData.TemplateSetData))
      {
        m_albumIo.ResolveTemplateSet(m_commonData.TemplateSetData.FileTemplateSet.TemplateSet.Name);
        if (!m_albumIo.AddTemplateSetPage(ref newPckPath, ref newTml, ref newTmpl, pageIndex, type, ref tmpPage1, m_commonData.TemplateSetData))
        {
          CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10146), ApplicationTexts.Global.Text(2));
          this.Cursor = Cursors.Default;
          return false;
        }
      }
      bool embeddedCoverFrame = m_commonData.TemplateSetData.FileTemplateSet.TemplateSet.BindingMethod == BindingMethodTypes.Embedded;
      // The path returned through newPckPath is replaced by the one derived for tmpPage1, and that
      // path is the one edited, read and rendered below.
      newPckPath = GeneralUtils.GetPckPath(m_commonData, tmpPage1);
      // Opens the page editor on the new page's PCK with AlbumSample.jpg from the resources
      // folder; an Embedded binding method is passed as the cover-frame flag.
      TemplateMaker.EditAlbumPage(newPckPath,
        Path.Combine(m_commonData.ResourcesFolder, "AlbumSample.jpg"),
        m_commonData.ConfigData.Unit, 
        embeddedCoverFrame, 
        GeneralUtils.AllowMultipleBackground(m_commonData));      
      // The new page becomes current; PageTemplate1 and TemplateSetPage1 are read only after this
      // assignment.
      m_commonData.Page1 = tmpPage1;
      TemplateFileSingle templateFile = m_commonData.PageTemplate1;
      templateFile.ReadTemplate(newPckPath);

      // Collects the inputs CreateAlbumPage needs to render the sample image; the database handle
      // is set only when a database is open.
      SampleImageData objData = new SampleImageData();
      objData.m_commonData = m_commonData.ConfigData;
      objData.m_pck = newPckPath;
      objData.m_tmpl = templateFile;
      objData.m_redirectThumbs = false;
      objData.m_baseFolder = m_commonData.LocalConfig.BaseFolder;
      if (m_commonData.DataBase != null)
      {
        objData.m_dataBase = m_commonData.DataBase.Handle;
      }
      objData.m_maxImageSize = new Size(m_commonData.DisplayMaxW, m_commonData.DisplayMaxH);

      // addOk carries the result through rendering and then writing the template set. The list
      // view changes only when both succeed, and either failure ends in the single message at the
      // end.
      bool addOk = TemplateMakerUtils.CreateAlbumPage(objData);
      if (addOk)
      {
        addOk = m_commonData.FileTemplateSet.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, m_commonData.FileTemplateSet.TemplateSet.Name);
        if (addOk)
        {
          // Stores the rendered image on the new page and marks both the page and its sample file
          // as changed.
          PageData pageData1 = (PageData)m_commonData.PagesData[tmpPage1];
          pageData1.m_image = objData.m_image;
          pageData1.m_changed = true;
          pageData1.m_sampleFileChanged = true;
          long sumLandscape = 0;
          long sumPortrait = 0;
          TemplateSetData.Page page = m_commonData.TemplateSetPage1;
          // Counts the landscape and portrait slots of the new template and stores the totals on
          // the page record.
          GeneralUtils.CountPortraitLandscape(templateFile, ref sumLandscape, ref sumPortrait);
          page.LandscapeCount = sumLandscape;
          page.PortraitCount = sumPortrait;
          string name = GeneralUtils.GetTemplateSetTypeDisplayName(page, pageIndex);
          // Inserts the thumbnail at the new index, moves the selection from the reference page to
          // it and scrolls it into view.
          listViewAlbumPages.InsertImage(m_commonData.Page1, pageData1.m_image, name);
          if (pageIndex >= 0)
          {
            listViewAlbumPages.SetImageSelected(pageIndex, false);
          }
          listViewAlbumPages.SetImageSelected(m_commonData.Page1, true);
          listViewAlbumPages.ScrollItemToView(m_commonData.Page1);
          if (m_commonData.Page1 >= 0)
          {
            lblPages.Text = GeneralUtils.GetDisplayLabel(m_commonData, m_commonData.Page1);
          }
          // Refreshes the labels of the other thumbnails, whose positions shift after an
          // insertion.
          UpdateTemplateSetPagesListViewLabels();
        }
      }
      if (!addOk)
      {
        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10146), ApplicationTexts.Global.Text(2));
      }
      return addOk;
    }


    /// <summary>
    /// Deletes the album pages whose indexes are listed in selectedPages; only middle pages are
    /// deleted. Walking from the end keeps the indexes still to come valid, provided the list is in
    /// ascending order. Each deletion removes the page folder, shifts the later middle-page folders
    /// down by one, removes the page from AlbumOrderData.Pages and PagesData, and updates the list
    /// view and image usage. Nothing is deleted when the album has a single middle page.
    /// </summary>
    protected void DeleteAlbumPages(ArrayList selectedPages)
    {
      if (m_commonData.AlbumOrderData == null)
      {
        return;
      }
      string caption = ApplicationTexts.Global.Text(2);
      // As it is now there must be at least ONE page in the album
      // delete is not allowed otherwise.
      if (GeneralUtils.IsThereASingleMiddlePageInAlbum(m_commonData))
      {
        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10296), caption);
        return;
      }
      ProgressManager progress = null;
      // A progress display is created only for more than one page, and it advances once per loop
      // pass.
      if (selectedPages.Count > 1)
      {
        progress = new ProgressManager();
        progress.InitProgressDisplay(0, selectedPages.Count, 1, ApplicationTexts.Global.Text(10308), !ApplicationTexts.Global.RightToLeft);
      }
      // Start at the end of the collection
      for (int i = selectedPages.Count - 1; i >= 0; i--)
      {
        if (progress != null)
        {
          progress.UpdateProgress();
        }
        // If the album has reached a minimum on album pages 
        // Then no more deletion is allowed.
        int middlePagesNumber = GeneralUtils.AlbumMiddlePagesNumber(m_commonData);
        if (middlePagesNumber <= m_commonData.AlbumData.AlbumTypeData.MinPageCount)
        {
          if (progress != null)
          {
            progress.CleanProgressDisplay();
            this.Refresh();
          }
          // The message quotes the album type's minimum and maximum page counts; pages already
          // deleted are still saved before returning.
          string minMax = ApplicationTexts.Global.Text(10157) + " " + m_commonData.AlbumData.AlbumTypeData.MinPageCount.ToString();
          minMax += " " + ApplicationTexts.Global.Text(10158) + " " + m_commonData.AlbumData.AlbumTypeData.MaxPageCount.ToString() + " " + ApplicationTexts.Global.Text(10159);
          CultureSupport.ShowMessageBox(minMax, caption);
          SaveAlbum(false, false);
          return;
        }
        int pageIndex = (int)selectedPages[i];
        // One message box is shown per skipped page, with right-to-left options when the UI text
        // reads right to left.
        if (GeneralUtils.GetAlbumPageType(m_commonData, pageIndex) != AlbumPageType.MiddlePage)
        {
          // Just ignore the deletion
          MessageBox.Show(ApplicationTexts.Global.Text(10154), caption,
           MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1,
           ApplicationTexts.Global.RightToLeft ? MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading | MessageBoxOptions.DefaultDesktopOnly : MessageBoxOptions.DefaultDesktopOnly);
          continue; // Deletion ignoring - next loop
        }
        // Delete the page files
        if (!m_albumIo.DeletePageFolder(pageIndex))
        {
          CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10265), caption);
        }
        // Move the following page folders one place back
        int lastMiddlePageIndex = GeneralUtils.FindAlbumLastMiddlePage(m_commonData);
        string folderName = GeneralUtils.PageFolderName(AlbumPageType.MiddlePage);
        for (int j = pageIndex + 1; j <= lastMiddlePageIndex; j++)
        {
          GeneralUtils.MoveAlbumPageFolder(j, -1, folderName, m_commonData);
        }
        // Remove it from the objects
        m_commonData.AlbumOrderData.Pages.RemoveAt(pageIndex);
        m_commonData.PagesData.RemoveAt(pageIndex);
        // Remove it from display
        RemoveListViewPage(pageIndex); // Current page is set to correct value
        UpdateImageUsageAfterDeletePage(pageIndex);
      }// for each pageIndex
      if (progress != null)
      {
        progress.CleanProgressDisplay();
      }
      // savePages is false here, so only the order data is written and no sample images are
      // created.
      SaveAlbum(false, false);
      return;
    }	// DeleteAlbumPages

    /// <summary>
    /// Removes the thumbnail at index and makes a neighbour current: the page now at the same
    /// index, otherwise the previous one, otherwise none (-1). Removing index 4 of 5 thumbnails
    /// leaves 4, so index 3 becomes Page1. Removing the only thumbnail sets -1 and just refreshes
    /// the view.
    /// </summary>
    protected void RemoveListViewPage(int index)
    {
      listViewAlbumPages.RemoveImage(index);
      // If index has exceeded the collection as a result of the deletion
      // then the previous page is to selected and displayed
      if (index < listViewAlbumPages.Count && index >= 0)
      {
        m_commonData.Page1 = index;
      }
      else if (index - 1 < listViewAlbumPages.Count && index - 1 >= 0)
      {
        m_commonData.Page1 = index - 1;
      }
      else
      {
        m_commonData.Page1 = -1;
      }
      if (m_commonData.Page1 > -1)
      {
        listViewAlbumPages.SetImageSelected(m_commonData.Page1, true, true);
      }
      else
      {
        listViewAlbumPages.Refresh();
      }
    }	//	RemoveListViewPage

    /// <summary>
    /// Passes force as false to the three-argument overload.
    /// </summary>
    protected bool SaveAlbum(bool savePages, bool createSamples)
    {
      return SaveAlbum(savePages, createSamples, false);
    }

    /// <summary>
    /// Saves the album through m_albumIo, with page files when savePages is set. After a successful
    /// save with pages, it regenerates sample images when createSamples is set, passing force
    /// through; createSamples has no effect without savePages. Returns true only when each step
    /// that ran succeeded, and each failing step shows its own message.
    /// </summary>
    protected bool SaveAlbum(bool savePages, bool createSamples, bool force)
    {
      string message = String.Empty;
      bool saveOk = false;
      // Avoid Save Ask when Saving
      if (savePages)
      {
        for (int i = 0; i < m_commonData.PagesData.Count; i++)
        {
          ((PageData)m_commonData.PagesData[i]).ClearUndo();
        }
      }
      // saveOk holds the album save result and is overwritten by the sample-image result when that
      // step runs.
      if(saveOk = m_albumIo.SaveAlbum(savePages))
      {
        if (savePages)
        {
          if (createSamples)
          {
            if (!(saveOk = m_albumIo.CreateAlbumSampleImages(this, force, 10279)))
            {
              message = ApplicationTexts.Global.Text(10155);
            }
          }
        }
      }
      else
      {
        message = ApplicationTexts.Global.Text(10036);
      }
      // message stays empty on success, so the box appears only after a failure that set it.
      if (!saveOk && !String.IsNullOrEmpty(message))
      {
        CultureSupport.ShowMessageBox(message, ApplicationTexts.Global.Text(2));
      }
      return saveOk;
    }	//	SaveAlbum

    /// <summary>
    /// Save a template set page, which is a template
    /// </summary>
    /// <param name="index">The index of the template. The first template has index 0</param>
    protected void SaveTemplateSetPage(int index)
    {
      // The PCK path and the template are looked up by the same index, so each template is saved
      // to its own page's file.
      string pckPath = GeneralUtils.GetPckPath(m_commonData, index);
      TemplateFileSingle pageTemplate = m_commonData.PageTemplate(index);
      pageTemplate.SaveTemplate(pckPath, m_commonData.ConfigData.ClipartFolder); // Also save the PCK
    }	// SaveTemplateSetPage

    /// <summary>
    /// Writes the template set definition under its name, saves the template and PCK of every page
    /// in order, and then regenerates sample images without forcing. A message is shown if sample
    /// creation fails.
    /// </summary>
    protected void SaveTemplateSet()
    {
      m_commonData.FileTemplateSet.WriteTemplateSet(m_commonData.ConfigData.TemplateSetFolder, m_commonData.FileTemplateSet.TemplateSet.Name);
      // Save the template set pages with a PCK file
      for (int index = 0; index < m_commonData.FileTemplateSet.TemplateSet.Pages.Count; index++)
      {
        SaveTemplateSetPage(index);
      }
      if (!m_albumIo.CreateSampleImages(false))
      {
        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10204), ApplicationTexts.Global.Text(2));
      }
    }	//	SaveTemplateSet

    /// <summary>
    /// Opens the opacity dialog when a page template is shown and an element is selected, starting
    /// from the primary selected element's opacity and back colour. Back-colour options are offered
    /// only when every selected element is a PicInstance, BmpInstance or StampInstance; otherwise
    /// the back colour starts transparent. Each change made in the dialog is applied at once
    /// through m_actionsManager.ApplyOpacity while the dialog is shown modally.
    /// </summary>
    public void ShowElementOpacityDialog()
    {
      if (m_commonData.PageTemplate1 != null)
      {
        TmplFileElement selectedElement = m_mouseUtils.SelectedElement;
        if (selectedElement != null)
        {
          bool allowPicMaskOpacity = true;
          // A single element of another kind turns the back-colour options off for the whole
          // selection.
          foreach (TmplFileElement element in m_mouseUtils.SelectedElements)
          {
            if (!(element is PicInstance || element is BmpInstance || element is StampInstance))
            {
              allowPicMaskOpacity = false;
              break;
            }
          }

          OpaqueModlessDlg dlg = new OpaqueModlessDlg()
          {
            AllowTransparentBackColor = allowPicMaskOpacity,
            AllowChoiseBackColor = allowPicMaskOpacity,
            BgOpacity = selectedElement.Opacity,
            BgBackColor = allowPicMaskOpacity ? selectedElement.BackColor : Color.Transparent,
            BackColor = this.BackColor,
            ForeColor = this.ForeColor,
            Text = ApplicationTexts.Global.Text(10529)
          };
          dlg.BgOpacityChanged += ((opacity, back_color) => { m_actionsManager.ApplyOpacity(opacity, back_color, true); });
          dlg.ShowDialog();
        }
      }
    }	//	ShowElementOpacityDialog

    #endregion override

    #region Event Handlers

    #region List view events
    /// <summary>
    /// In album view, applies the chosen template to the current page through
    /// m_toolBoxUtil.ChangePageTemplate and returns if that fails. In other views it only redraws
    /// the sample and the page list.
    /// </summary>
    public void listViewTemplates_DoubleClick(object sender, System.EventArgs e)
    {
      if (m_commonData.DisplayType == DisplayTypes.Album)
      {
        if (GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData))
        {
          // For an external-cover album whose current page is a Slipcase or SoftCoverWrap, the
          // order's cover colour and material are kept in _coverColor and _coverMaterial and then
          // cleared on the order before the template change.
          AlbumPageType pageType = ((AlbumOrderData.AlbumPage)m_commonData.AlbumOrderData.Pages[m_commonData.Page1]).PageType;
          if (AlbumPageType.Slipcase == pageType || AlbumPageType.SoftCoverWrap == pageType)
          {
            _coverColor = m_commonData.AlbumData.AlbumOrderData.CoverColor;
            _coverMaterial = m_commonData.AlbumData.AlbumOrderData.CoverMaterial;
            m_commonData.AlbumData.AlbumOrderData.CoverColor = string.Empty;
            m_commonData.AlbumData.AlbumOrderData.CoverMaterial = string.Empty;
          }
        }
        // Clears the element selection before the template is replaced.
        m_mouseUtils.ClearSelected();

        if (!m_toolBoxUtil.ChangePageTemplate())
        {
          return;
        }
      }
      UpdateDisplayedSample();
      listViewAlbumPages.Refresh();
    }	//	listViewTemplates_DoubleClick

    /// <summary>
    /// The frame, effect, mask and background list views each pass a double-click to the matching
    /// m_toolBoxUtil action.
    /// </summary>
    public void listViewFrames_DoubleClick(object sender, System.EventArgs e)
    {
      m_toolBoxUtil.ChangeFrame();
    }

    public void listViewEffects_DoubleClick(object sender, System.EventArgs e)
    {
      m_toolBoxUtil.AddEffect();
    }

    public void listViewMasks_DoubleClick(object sender, System.EventArgs e)
    {
      m_toolBoxUtil.ChangeMask();
    }

    public void listViewBG_DoubleClick(object sender, System.EventArgs e)
    {
      m_toolBoxUtil.ChangeBG();
    }	//	listViewBG_DoubleClick

    /// <summary>
    /// The list views share these handlers and pass the sender along with the mouse event.
    /// </summary>
    private void listViews_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      m_mouseUtils.OnLVMouseDown(sender, e);
    }

    private void listViews_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      m_mouseUtils.OnLVMouseMove(sender, e);
    }

    private void listViews_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      m_mouseUtils.OnLVMouseUp(sender, e);
    }
    #endregion List view events

    #region Mouse Handling on PictureBoxes

    /// <summary>
    /// Picture-box mouse events go to m_mouseUtils; only MouseMove is passed on without the sender.
    /// </summary>
    private void picDisplayedPage_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      m_mouseUtils.OnMouseMove(e);
    }

    private void picDisplayedPage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      m_mouseUtils.OnMouseDown(sender, e);
    }

    private void picDisplayedPage_MouseEnter(object sender, System.EventArgs e)
    {
      m_mouseUtils.OnMouseEnter(sender, e);
    }

    private void picDisplayedPage1_MouseLeave(object sender, System.EventArgs e)
    {
      m_mouseUtils.OnMouseLeave(sender, e);
    }	//	picDisplayedPage1_MouseLeave

    /// <summary>
    /// MainForm_MouseUp
    /// </summary>
    private void MainForm_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Form-level mouse up and down are passed on without their arguments.
      m_mouseUtils.OnMainMouseUp();
    }

    private void MainForm_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {
      m_mouseUtils.OnMainMouseDown();
    }

    private void picDisplayedPage_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      m_mouseUtils.OnMouseUp(sender, e);
    }	//	picDisplayedPage_MouseUp

    #endregion

    /// <summary>
    /// File New event click
    /// </summary>
    private void miFileNew_Click(object sender, System.EventArgs e)
    {
      // When an item is displayed, saving is offered and the item is closed under the wait cursor.
      if (m_commonData.DisplayType != DisplayTypes.None)
      {
        Application.UseWaitCursor = true;
        // Prompt to save of the current if any
        PromptToSave();
        // and close it
        CloseDisplayedItem();
        Application.UseWaitCursor = false;
      }

      // Orientation filtering is off while the new-album dialog runs and is turned back on
      // afterwards, whatever the dialog returns.
      ImageUtilEx.UseOrientationMethodFilter = false;

      // Create new album - from scratch
      NewAlbumDlg dlg = new NewAlbumDlg(m_commonData, m_albumIo);
      // Clears the wait cursor once the dialog is on screen.
      dlg.Shown += (s, a) => Application.UseWaitCursor = false;
      if (dlg.ShowDialog(this) == DialogResult.OK)
      {
        this.Refresh();
        // An album opens only when the dialog returned OK and produced album data.
        if (dlg.AlbumData != null)
        {
          OpenAlbum(dlg.AlbumData.AlbumOrderData);
        }
      }
      this.Refresh();

      ImageUtilEx.UseOrientationMethodFilter = true;

      // Destroy dialog
      dlg.Dispose();
    }	// miFileNew_Click

    /// <summary>
    /// Shared by Open and Delete: when sender is miFileDelete the dialog runs in delete mode, and
    /// nothing more happens after it closes. Orders are read from disk into a list, and the
    /// dialog's SelectedOrderIndex is an index into that list.
    /// </summary>
    private void miFileOpen_Click(object sender, System.EventArgs e)
    {
      OpenAlbumDlgType type = OpenAlbumDlgType.Open;
      if (sender == miFileDelete)
      {
        type = OpenAlbumDlgType.Delete;
      }
      ArrayList albumOrderData = new ArrayList();
      m_albumIo.ReadOrdersFromDisk(albumOrderData, false, true, false);
      OpenAlbumDlg dlg = new OpenAlbumDlg(albumOrderData, m_commonData, m_albumIo, type);
      if (dlg.ShowDialog() != DialogResult.OK)
      {
        this.Refresh();
        return;
      }
      if (type == OpenAlbumDlgType.Delete)
      {
        this.Refresh();
        return;
      }

      AlbumOrderData albumData = (AlbumOrderData)albumOrderData[dlg.SelectedOrderIndex];
      // For lab users, the listed entry is replaced by the order file read from disk by its
      // number.
      if (m_commonData.IsLabUser)
      {
        FileAlbumOrder orderFile = new FileAlbumOrder();
        orderFile.ReadAlbumOrder(
          m_commonData.LocalConfig.BaseFolder,
          albumData.OrderData.Number,
          m_commonData.ConfigData.AlbumFolder);
        // copy order data with status and date
        orderFile.AlbumOrder.OrderData = albumData.OrderData;
        albumData = orderFile.AlbumOrder;
      }
      this.Refresh();
      OpenAlbum(albumData);
    }	//	miFileOpen_Click

    /// <summary>
    /// Reads LAST_ORDERS_FOLDER from the ORDERS section of the m_profile INI file into a buffer of
    /// up to 1024 characters. It falls back to the user's Personal folder when the read returns no
    /// characters, the stored folder no longer exists, or the read throws.
    /// </summary>
    private string GetLastOrderPath()
    {
      string lastDbPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      string result = lastDbPath;
      try
      {
        StringBuilder profileRead = new StringBuilder(1024);
        if (Win32Api.GetPrivateProfileString("ORDERS",
          "LAST_ORDERS_FOLDER", lastDbPath, profileRead, profileRead.Capacity, m_profile) > 0)
        {
          result = profileRead.ToString();
          if (!Directory.Exists(result))
          {
            result = lastDbPath;
          }
        }
      }
      catch
      {
        result = lastDbPath;
      }
      return result;
    } // GetLastOrderPath

    /// <summary>
    /// Writes the folder back to the same key; any exception is swallowed.
    /// </summary>
    private void SaveLastOrderPath(string lastOrderPath)
    {
      try
      {
        Win32Api.WritePrivateProfileString("ORDERS", "LAST_ORDERS_FOLDER", lastOrderPath, m_profile);
      }
      catch
      {
        // DO NOTHING
      }
    } // SaveLastOrderPath

    /// <summary>
    /// Offers to save and closes the current item, then loads the order at orderPath. Zipped orders
    /// are unzipped and loaded; others are read in the FTP order format. The album is shown only
    /// when loading succeeded, and that result is returned.
    /// </summary>
    private bool LoadAlbum(string orderPath, bool isZippedOrder)
    {
      bool orderCreated = false;
      // Prompt to save of the current if any
      PromptToSave();
      // and close it
      CloseDisplayedItem();
      if (isZippedOrder)
      {
        orderCreated = m_albumIo.UnzipAndLoadAlbum(orderPath, this);
      }
      else
      {
        orderCreated = m_albumIo.LoadFtpOrderFormatAlbum(orderPath, this);
      }
      // All did well and update
      if (orderCreated)
      {
        ShowAlbum();
      }
      return orderCreated;
    } // LoadAlbum

    private void miFileLoad_Click(object sender, System.EventArgs e)
    {
      LoadOrderDlg loadOrderDlg = new LoadOrderDlg(m_commonData);
      // The dialog starts in the remembered folder, which is overwritten with the dialog's
      // StartupPath only after OK; a CD order is loaded as a zipped order.
      loadOrderDlg.StartupPath = GetLastOrderPath();
      if (loadOrderDlg.ShowDialog() == DialogResult.OK)
      {
        SaveLastOrderPath(loadOrderDlg.StartupPath);
        LoadAlbum(loadOrderDlg.OrderPath,
          loadOrderDlg.Order == AlbumOrderLoader.OrderType.CD);
      }
    } // miFileLoad_Click

    private void miFileClose_Click(object sender, System.EventArgs e)
    {
      // Ask to save when closing
      PromptToSave();
      // and close it
      CloseDisplayedItem();
    }	//	miFileClose_Click

    /// <summary>
    /// Album view saves pages and sample images, and creates the report only when saving succeeded.
    /// Template-set view saves the set. Other views do nothing.
    /// </summary>
    private void miFileSave_Click(object sender, System.EventArgs e)
    {
      if (m_commonData.DisplayType == DisplayTypes.Album)
      {
        if (SaveAlbum(true, true))
        {
          GeneralUtils.CreateReport(m_commonData);
        }
        return;
      }
      if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
      {
        SaveTemplateSet();
      }
      return;
    }	//	miFileSave_Click

    /// <summary>
    /// Saves the current album and then duplicates it as a new order. Answering No lets the user
    /// pick a new album type in ReorderAlbumDlg, and cancelling there stops; answering Yes keeps
    /// the current type. The duplicate is loaded from disk for lab users; otherwise an
    /// AlbumOrderLoader without an ODBC connection creates its sample images. Colour corrections
    /// are then copied before it opens.
    /// </summary>
    private void miFileSaveAs_Click(object sender, System.EventArgs e)
    {
      miFileSave_Click(null, null);
      AlbumTypeData newAlbumType = m_commonData.AlbumData.AlbumTypeData;
      if (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10287),
        ApplicationTexts.Global.Text(10), MessageBoxButtons.YesNo) == DialogResult.No)
      {
        ReorderAlbumDlg reOrderDlg = new ReorderAlbumDlg(m_commonData);
        if (reOrderDlg.ShowDialog() != DialogResult.OK)
        {
          reOrderDlg.Dispose();
          return;
        }
        newAlbumType = reOrderDlg.AlbumTypeData;
        reOrderDlg.Dispose();
      }
      Cursor = Cursors.WaitCursor;
      this.Refresh();
      ResizeUtils resize = new ResizeUtils(m_commonData);
      // The old order number is captured before the album is closed, because CopyColorCorrections
      // needs it as the source.
      string orderNumber = m_commonData.AlbumOrderData.OrderData.Number;
      AlbumOrderData orderData = resize.DuplicateAlbum(m_commonData.AlbumData, newAlbumType, this);
      if (orderData == null)
      {
        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(13043));
        Cursor = Cursors.Default;
        return;
      }
      CloseDisplayedItem();
      if (m_commonData.IsLabUser)
      {
        if (!m_albumIo.LoadAlbum(orderData.OrderData.Number, this))
        {
          CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(13043));
          return;
        }
      }
      else
      {
        AlbumOrderLoader loader = new AlbumOrderLoader((OdbcConnection)null,
          m_commonData.ConfigData,
          orderData,
          m_commonData.LocalConfig.BaseFolder,
          m_commonData.ConfigData.AlbumFolder,
          true);
        loader.CreateSampleImages(orderData.OrderData.Number);
      }
      m_albumIo.CopyColorCorrections(orderNumber, orderData.OrderData.Number);
      OpenAlbum(orderData);
    }	//	miFileSaveAs_Click

    /// <summary>
    /// Rebuilds the sample images, optionally after replacing AlbumSample.jpg. Answering No lets
    /// the user pick a JPEG, which is copied over the resource file unless it is that same file.
    /// Afterwards the displayed image and every page's cached image are cleared before
    /// DisplayPagesListView redraws the list.
    /// </summary>
    private void miFileRefreshTSSample_Click(object sender, System.EventArgs e)
    {
      string sampleFile = Path.Combine(m_commonData.ResourcesFolder, "AlbumSample.jpg");
      if (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10264),
        ApplicationTexts.Global.Text(3),
        MessageBoxButtons.YesNo) == DialogResult.No)
      {
        OpenFileDialog selectPictureDlg = new OpenFileDialog();
        selectPictureDlg.RestoreDirectory = true;
        selectPictureDlg.Filter = "*.jpg;*.jpeg|*.jpg;*.jpeg";
        selectPictureDlg.FileOk += ((sndr, cancelEventArgs) =>
          {
            string ext = Path.GetExtension(selectPictureDlg.FileName);
            // Cancel is set by the assignment inside the condition, comparing case-insensitively:
            // "photo.JPG" passes, while "photo.png" keeps the dialog open and shows a message.
            if (cancelEventArgs.Cancel = (
              string.Compare(ext, ".jpg", true, CultureInfo.InvariantCulture) != 0 &&
              string.Compare(ext, ".jpeg", true, CultureInfo.InvariantCulture) != 0))
            {
              CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10258), ApplicationTexts.Global.Text(2));
            }
          });
        if (selectPictureDlg.ShowDialog() == DialogResult.Cancel)
        {
          return;
        }
        if (selectPictureDlg.FileName != sampleFile)
        {
          try
          {
            FileSupport.CopyFile(selectPictureDlg.FileName, sampleFile, true);
          }
          catch (Exception e1)
          {
            CultureSupport.ShowMessageBox(e1.Message, ApplicationTexts.Global.Text(2));
            return;
          }
        }
      }
      this.Cursor = Cursors.WaitCursor;
      picDisplayedPage1.Image = null;
      Refresh();
      try
      {
        m_albumIo.CreateSampleImages(true);
      }
      catch (Exception e2)
      {
        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10259) + " " + e2.Message, ApplicationTexts.Global.Text(2));
        return;
      }
      for (int i = 0; i < m_commonData.PagesData.Count; i++)
      {
        ((PageData)m_commonData.PagesData[i]).m_image = null;
      }
      DisplayPagesListView();
      this.Cursor = Cursors.Default;
    }	//	miFileRefreshTSSample_Click

    private void miFileExit_Click(object sender, System.EventArgs e)
    {
      // Offers to save and closes any displayed item before the order check and exit.
      if (m_commonData.DisplayType != DisplayTypes.None)
      {
        PromptToSave();
        // and close it
        CloseDisplayedItem();
      }
      if (m_commonData.OrderInProcess)
      {
        // When an order is still being processed, the user must confirm. StopOrderProcess is then
        // raised, and the order is removed before the form closes and the process exits with code
        // -1.
        if (CultureSupport.ShowMessageBox("The order: " + m_commonData.OrderInProcessNumber +
          " is still in process. Closing AlbumMaker now would delete this album. Are you sure you want to exit?",
          ApplicationTexts.Global.Text(3), MessageBoxButtons.YesNo) == DialogResult.No)
        {
          return;
        }
        m_commonData.StopOrderProcess = true;
        // Loops until StopOrderProcess is set back to false elsewhere.
        do{}while(m_commonData.StopOrderProcess);
        m_albumIo.RemoveOrder(m_commonData.OrderInProcessNumber);
      }
      Close();
      try
      {
        Environment.Exit(-1);
      }
      catch{}
    }

    /// <summary>
    /// Empties every background slot of the current page template. For a slot holding a
    /// PicInstance, one usage of its file is first removed for the current page; then each slot's
    /// template is cleared and its back colour reset to white.
    /// </summary>
    private void ClearBgElement()
    {
      for (int i = 0; i < m_commonData.PageTemplate1.BgElement.Items.Count; i++)
      {
        if (m_commonData.PageTemplate1.BgElement.Items[i].Template != null &&
          m_commonData.PageTemplate1.BgElement.Items[i].Template is PicInstance)
        {
          var img = m_commonData.PageTemplate1.BgElement.Items[i].Template as PicInstance;
          RemoveImageUsage(img.FileName, 1, m_commonData.Page1);
        }
        m_commonData.PageTemplate1.BgElement.Items[i].Template = null;
        m_commonData.PageTemplate1.BgElement.Items[i].BackColor = Color.White;
      }
    }

    #endregion Event Handlers
  }	//	MainForm
}	//	AlbumMaker
