/*
 * Builds and handles the main form's menus: the background menus, the design, pages, images,
 * configuration, order, print and help menus, and the add-page button. BuildDesingBackgroundMenu
 * rebuilds miDesignBG from the background items of the current page template. It fills each entry
 * through BuildBackgroundMenu for a single item and BuildWholeBackgroundMenu for all items at
 * once. Their click handlers share m_commonData (PageTemplate1, Page1, PageData1) and
 * m_mouseUtils, and they record an undo step before changing the page. The opacity dialogs write
 * each change straight into the template items and redraw the sample while the dialog is still
 * open. Most other menu handlers pass their work to the matching toolbar button handler or helper
 * routine.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AlbumMaker.Controls;
using AlbumMaker.Dialogs;
using AlbumMaker.Utils;

using TelbeLia.Objects;
using TelbeLia.Utilities;
using TelbeLia.Controls;
using TelbeLia.Files;

namespace AlbumMaker
{
	public partial class MainForm : System.Windows.Forms.Form
    {
        #region background menus
        
        /// <summary>
        /// Opens the opacity dialog for one background item. It shows nothing when the item or its
        /// template is null, or when the template is locked. Locked means EditType is
        /// ActionsDisabled or FileDisabled, and the whole file treats these two values as locked.
        /// </summary>
        public void ShowBackgroundOpacityDialog(BgFileElement.MultipleBgItem item)
        {
            if (item == null)
                return;

            if (item.Template == null || item.Template.EditType == EditTypes.ActionsDisabled || item.Template.EditType == EditTypes.FileDisabled)
                return;

            OpaqueModlessDlg dlg = new OpaqueModlessDlg();
            dlg.AllowTransparentBackColor = false;
            // Unlike the whole-page version below, this dialog lets the user choose a back color,
            // so each change event carries a color that is stored on the item.
            dlg.AllowChoiseBackColor = true;
            dlg.BackColor = this.BackColor;
            dlg.ForeColor = this.ForeColor;
            dlg.Text = ApplicationTexts.Global.Text(10529);
            // Seeds the dialog with the item's current values so the sliders start from the live
            // state rather than a default.
            dlg.BgOpacity = item.Template.Opacity;
            dlg.BgBackColor = item.BackColor;

            // Each change event writes the opacity and color back at once and redraws, so the user
            // sees every adjustment live. This method keeps no copy of the old values; reverting
            // relies on the AddUndo that the menu handler calls before opening the dialog.
            dlg.BgOpacityChanged += delegate(int opacity, System.Drawing.Color back_color)
            {
                item.Template.Opacity = opacity;
                item.BackColor = back_color;
                UpdateDisplayedSample();
            };

            // ShowDialog blocks until the dialog closes, so all updates in between arrive through
            // the BgOpacityChanged handler above.
            dlg.ShowDialog();
        }

        /// <summary>
        /// Opacity dialog for the whole page. It is not seeded with any item's values, and each
        /// change event is applied to every background item whose template is an unlocked
        /// PicInstance.
        /// </summary>
        public void ShowBackgroundOpacityDialog()
        {
            OpaqueModlessDlg dlg = new OpaqueModlessDlg();
            dlg.AllowTransparentBackColor = false;
            dlg.BackColor = this.BackColor;
            dlg.ForeColor = this.ForeColor;
            dlg.Text = ApplicationTexts.Global.Text(10529);

            dlg.BgOpacityChanged += delegate(int opacity, System.Drawing.Color back_color)
            {
                // Tracks whether any item took the change, so the sample is redrawn only when
                // something changed. For example, with three items of which one is locked and one
                // has a null template, only the remaining item is updated and the redraw still
                // runs once.
                bool bgApplyed = false;
                for (int i = 0; i < m_commonData.PageTemplate1.BgElement.Items.Count; i++)
                {
                    // select only non graphic type bg
                    if (m_commonData.PageTemplate1.BgElement.Items[i].Template != null && m_commonData.PageTemplate1.BgElement.Items[i].Template is PicInstance)
                    {
                        // Items with a null template or a template that is not a PicInstance are
                        // skipped by the type test above, so they keep their opacity and color.
                        PicInstance bgPicInst = m_commonData.PageTemplate1.BgElement.Items[i].Template as PicInstance;
                        if (bgPicInst.EditType != EditTypes.ActionsDisabled && bgPicInst.EditType != EditTypes.FileDisabled)
                        {
                            bgApplyed = true;
                            m_commonData.PageTemplate1.BgElement.Items[i].Template.Opacity = opacity;
                            m_commonData.PageTemplate1.BgElement.Items[i].BackColor = back_color;
                        }
                    }
                }
                if (bgApplyed)
                {
                    UpdateDisplayedSample();
                }
            };

            dlg.ShowDialog();
        }

        // Build bg menu
        public MenuItem[] BuildBackgroundMenu(BgFileElement.MultipleBgItem bgItem)
        {
            // bgItem must not be null, because its Template is read right away. The menu produced
            // is: Select color, Opacity, separator, Remove and, for lab users with a hi-res file
            // available, a further separator and a resolution submenu.
            System.Collections.Generic.List<MenuItem> menuItems = new System.Collections.Generic.List<MenuItem>();

            // first "select bg color" item
            bool solidBgMenuAvailable = true;
            // Opacity needs a PicInstance template. Select color and Remove stay enabled for any
            // other template, including a null one, and are turned off only by a locked
            // PicInstance below.
            bool bgMenuOpacityAvailable = (bgItem.Template != null) && (bgItem.Template is PicInstance);
            if ((bgItem.Template != null) && (bgItem.Template is PicInstance))
            {
                PicInstance bgPicInst = bgItem.Template as PicInstance;
                if (bgPicInst.EditType == EditTypes.ActionsDisabled || bgPicInst.EditType == EditTypes.FileDisabled)
                {
                    bgMenuOpacityAvailable = false;
                    solidBgMenuAvailable = false;
                }
            }
            MenuItem selColor = new MenuItem();
            selColor.Text = ApplicationTexts.Global.Text(61140);
            selColor.Enabled = solidBgMenuAvailable;
            // Tag and Click are wired only on enabled items, so a disabled entry has no handler
            // even if it is later re-enabled.
            if (selColor.Enabled)
            {
                selColor.Tag = bgItem;
                selColor.Click += delegate(object sender, System.EventArgs e)
                {
                    if (sender is MenuItem)
                    {
                        MenuItem m = sender as MenuItem;
                        if (m.Tag != null && m.Tag is BgFileElement.MultipleBgItem)
                        {
                            BgFileElement.MultipleBgItem it = m.Tag as BgFileElement.MultipleBgItem;
                            // The color picker always starts at white, not at the item's current
                            // color.
                            Color background_color = Color.White;
                            // The undo step is recorded only after a color is confirmed, so a
                            // cancelled picker leaves the undo list and the page untouched. The
                            // item index is looked up at click time with IndexOf on the captured
                            // bgItem and passed with the template's current scheme.
                            if (GeneralUtils.SelectColor(ref background_color))
                            {
                                // Add UNDO
                                m_commonData.PageData1.AddUndo();
                                // set page background color
                                m_mouseUtils.SetAsPageBackgrond(m_commonData.PageTemplate1, m_commonData.Page1,
                                    TemplateFile.GetScheme(m_commonData.PageTemplate1), m_commonData.PageTemplate1.BgElement.Items.IndexOf(bgItem), background_color);
                            }
                        }
                    }
                };
            }
            menuItems.Add(selColor);

            // "Background Opacity Dialog..." item
            MenuItem bgOpacity = new MenuItem();
            bgOpacity.Text = ApplicationTexts.Global.Text(61137);
            // This Tag is assigned even when the item ends up disabled, but the handler below is
            // attached only when it is enabled.
            bgOpacity.Tag = bgItem;
            bgOpacity.Enabled = bgMenuOpacityAvailable;

            if (bgOpacity.Enabled)
            {
                bgOpacity.Click += delegate(object sender, System.EventArgs e)
                {
                    if (sender is MenuItem)
                    {
                        MenuItem m = sender as MenuItem;
                        if (m.Tag != null && m.Tag is BgFileElement.MultipleBgItem)
                        {
                            BgFileElement.MultipleBgItem it = m.Tag as BgFileElement.MultipleBgItem;
                            // Add UNDO
                            m_commonData.PageData1.AddUndo();

                            // AddUndo runs before the dialog opens, so one undo step covers every
                            // live change made in that dialog. It is recorded even if the user
                            // closes the dialog without changing anything.
                            ShowBackgroundOpacityDialog(it);
                        }
                    }
                };
            }
            menuItems.Add(bgOpacity);

            // separator
            menuItems.Add(new MenuItem("-"));

            // "Remove Background Image" item
            MenuItem removeBg = new MenuItem();
            // Remove shares its enabled rule with Select color: both need the item not to be a
            // locked PicInstance.
            removeBg.Text = ApplicationTexts.Global.Text(61138);
            removeBg.Enabled = solidBgMenuAvailable;
            if (removeBg.Enabled)
            {
                removeBg.Tag = bgItem;
                // Removing the image means calling the same page-background setter as Select
                // color, at the same item index, with white as the color.
                removeBg.Click += delegate(object sender, System.EventArgs e)
                {
                    if (sender is MenuItem)
                    {
                        MenuItem m = sender as MenuItem;
                        if (m.Tag != null && m.Tag is BgFileElement.MultipleBgItem)
                        {
                            BgFileElement.MultipleBgItem it = m.Tag as BgFileElement.MultipleBgItem;
                            // Add UNDO
                            m_commonData.PageData1.AddUndo();

                            // delete page background
                            m_mouseUtils.SetAsPageBackgrond(m_commonData.PageTemplate1, m_commonData.Page1,
                                TemplateFile.GetScheme(m_commonData.PageTemplate1), m_commonData.PageTemplate1.BgElement.Items.IndexOf(bgItem), Color.White);
                        }
                    }
                };
            }
            menuItems.Add(removeBg);

            // The resolution submenu appears only for lab users, only for PicInstance templates
            // with a non-empty FileName, and only when a matching file is found in
            // BackgroundHiresFolder. Otherwise the menu ends at Remove.
            if (m_commonData.IsLabUser && (bgItem.Template != null) && (bgItem.Template is PicInstance))
            {
                PicInstance pi = bgItem.Template as PicInstance;
                if (!string.IsNullOrEmpty(pi.FileName))
                {
                    string file_name = string.Empty;
                    // Look whether Hi-Res file exists
                    if (GeneralUtils.FindFirstBackgoundFile(m_commonData.BackgroundHiresFolder, pi.FileName, ref file_name))
                    {
                        // Choosing hi-res sets EditType to All, which unlocks the item. Its color,
                        // remove and opacity entries are then enabled the next time the menu is
                        // built.
                        MenuItem hiResMenuItem = new MenuItem();
                        hiResMenuItem.Text = ApplicationTexts.Global.Text(13068);
                        hiResMenuItem.Tag = bgItem;
                        hiResMenuItem.Click += delegate(object sender, System.EventArgs e)
                        {
                            if (sender is MenuItem)
                            {
                                MenuItem m = sender as MenuItem;
                                if (m.Tag != null && m.Tag is BgFileElement.MultipleBgItem)
                                {
                                    BgFileElement.MultipleBgItem it = m.Tag as BgFileElement.MultipleBgItem;
                                    // No undo step and no redraw follow this change; only the edit
                                    // type of the template is switched.
                                    it.Template.EditType = EditTypes.All;
                                }
                            }
                        };

                        // Choosing lo-res sets ActionsDisabled, which locks the item. The next
                        // rebuild disables its entries, and in a multi-item template it also hides
                        // the whole-page submenu.
                        MenuItem loResMenuItem = new MenuItem();
                        loResMenuItem.Text = ApplicationTexts.Global.Text(13069);
                        loResMenuItem.Tag = bgItem;
                        loResMenuItem.Click += delegate(object sender, System.EventArgs e)
                        {
                            if (sender is MenuItem)
                            {
                                MenuItem m = sender as MenuItem;
                                if (m.Tag != null && m.Tag is BgFileElement.MultipleBgItem)
                                {
                                    BgFileElement.MultipleBgItem it = m.Tag as BgFileElement.MultipleBgItem;
                                    it.Template.EditType = EditTypes.ActionsDisabled;
                                }
                            }
                        };

                        // The check mark follows the lock state: FileDisabled also shows as low
                        // resolution, and any other edit type shows as high resolution.
                        if (bgItem.Template.EditType == EditTypes.ActionsDisabled || bgItem.Template.EditType == EditTypes.FileDisabled)
                            loResMenuItem.Checked = true;
                        else
                            hiResMenuItem.Checked = true;

                        MenuItem imageResolutionMenu = new MenuItem();
                        imageResolutionMenu.Text = ApplicationTexts.Global.Text(61139);
                        imageResolutionMenu.MenuItems.Add(hiResMenuItem);
                        imageResolutionMenu.MenuItems.Add(loResMenuItem);

                        menuItems.Add(new MenuItem("-"));
                        menuItems.Add(imageResolutionMenu);
                    }
                }
            }
            // Returned as an array so callers can pass it straight to MenuItems.AddRange.
            return menuItems.ToArray();
        }

        // Build whole bg menu
        private MenuItem[] BuildWholeBackgroundMenu()
        {
            // determine if "select bg color" and "remove bg image" items should be enabled: may not be enabled if bg is Graphic type
            bool solidBgMenuAvailable = true;
            // determine if "Background Opacity Dialog.." should be enabled. May not be enabled if no background
            bool bgMenuOpacityAvailable = false;
            
            // Scans all items. Opacity is enabled as soon as any PicInstance is seen. Color and
            // remove are disabled, and the scan stops, at the first locked PicInstance. For items
            // [null template, locked PicInstance], opacity ends true because the flag is set
            // before the lock test, and solid ends false.
            for (int i = 0; i < m_commonData.PageTemplate1.BgElement.Items.Count; i++)
            {
                // select only non graphic type bg
                if (m_commonData.PageTemplate1.BgElement.Items[i].Template != null && m_commonData.PageTemplate1.BgElement.Items[i].Template is PicInstance)
                {
                    bgMenuOpacityAvailable = true;

                    PicInstance bgPicInst = m_commonData.PageTemplate1.BgElement.Items[i].Template as PicInstance;
                    if (bgPicInst.EditType == EditTypes.ActionsDisabled || bgPicInst.EditType == EditTypes.FileDisabled)
                    {
                        solidBgMenuAvailable = false;
                        break;
                    }
                }
            }

            // "Select background color" item
            MenuItem selColor = new MenuItem();
            selColor.Text = ApplicationTexts.Global.Text(61140);
            selColor.Enabled = solidBgMenuAvailable;
            if (selColor.Enabled)
            {
                selColor.Click += delegate(object sender, System.EventArgs e)
                {
                    Color selected_color = Color.White;
                    // The undo step is recorded only after a color is confirmed. The whole
                    // background is then replaced through a flat scheme built with argument 1 at
                    // item index 0, unlike the per-item menu, which keeps the template's scheme
                    // and uses the item's own index.
                    if (GeneralUtils.SelectColor(ref selected_color))
                    {
                        // Add UNDO
                        m_commonData.PageData1.AddUndo();

                        // set whole background
                        m_mouseUtils.SetAsPageBackgrond(m_commonData.PageTemplate1, m_commonData.Page1, 
                            TemplateFile.GetFlatScheme(1), 0, selected_color);
                    }
                };
            }

            // "Background Opacity Dialog.." item
            MenuItem bgOpacity = new MenuItem();
            // Enabled when at least one item has a PicInstance template, even if that item is
            // locked; the dialog itself skips locked items when applying changes.
            bgOpacity.Text = ApplicationTexts.Global.Text(61137);
            bgOpacity.Enabled = bgMenuOpacityAvailable;
            if (bgOpacity.Enabled)
            {
                bgOpacity.Click += delegate(object sender, System.EventArgs e)
                {
                    // Add UNDO
                    m_commonData.PageData1.AddUndo();

                    // The undo step is taken before the dialog so all live opacity changes can be
                    // reverted together.
                    ShowBackgroundOpacityDialog();
                };
            }

            // A MenuItem whose Text is "-" is shown as a separator line by Windows Forms.
            MenuItem separator1 = new MenuItem();
            separator1.Text = "-";

            // "Remove background image" item
            MenuItem removeBg = new MenuItem();
            removeBg.Text = ApplicationTexts.Global.Text(61138);
            removeBg.Enabled = solidBgMenuAvailable;
            if (removeBg.Enabled)
            {
                removeBg.Click += delegate(object sender, System.EventArgs e)
                {
                    // Add UNDO
                    m_commonData.PageData1.AddUndo();

                    // set whole background
                    m_mouseUtils.SetAsPageBackgrond(m_commonData.PageTemplate1, m_commonData.Page1,
                        TemplateFile.GetFlatScheme(1), 0, Color.White);
                };
            }

            // The order fixed here is the order the whole-page submenu shows.
            return new MenuItem[] { selColor, bgOpacity, separator1, removeBg };
        }

        // build designer main menu item
        private void BuildDesingBackgroundMenu()
        {
            // Clearing first lets this method run again after the page or template changes without
            // leaving duplicate entries.
            miDesignBG.MenuItems.Clear();
            //-----------------------------------------------------
            // design menu should be enabled if:
            // misc flag for current template enables (not disabled)
            //-----------------------------------------------------
            miDesignBG.Enabled = (m_commonData.PageTemplate1.EditType == EditTypes.All);
            
            //-----------------------------------------------------
            // menu items are built only if:
            // actions are allowed for page background
            // page background is multiple type
            //-----------------------------------------------------
            if (miDesignBG.Enabled && (m_actionsManager.VerifyPageBackgrond(m_commonData.Page1)) && (m_commonData.PageTemplate1.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages))
            {
                //-----------------------------------------------------
                // whole background menu should be enabled if there are no
                // bg items with disabled types (graphic)
                //-----------------------------------------------------
                bool wholeBackgroundMenuEnabled = true;
                // Uses the same lock rule as BuildWholeBackgroundMenu: a single locked PicInstance
                // is enough to hide the whole-page submenu.
                for (int i = 0; i < m_commonData.PageTemplate1.BgElement.Items.Count; i++)
                {
                    // select only non graphic type bg
                    if (m_commonData.PageTemplate1.BgElement.Items[i].Template != null && m_commonData.PageTemplate1.BgElement.Items[i].Template is PicInstance)
                    {
                        PicInstance bgPicInst = m_commonData.PageTemplate1.BgElement.Items[i].Template as PicInstance;
                        if (bgPicInst.EditType == EditTypes.ActionsDisabled || bgPicInst.EditType == EditTypes.FileDisabled)
                        {
                            wholeBackgroundMenuEnabled = false;
                            break;
                        }
                    }
                }

                // With more than one item, each item gets its own submenu, labelled by
                // GetBgItemText. Locked items get a disabled entry with no children. The
                // whole-page entry follows a separator only when no item is locked.
                if (m_commonData.PageTemplate1.BgElement.Items.Count > 1)
                {
                    for (int i = 0; i < m_commonData.PageTemplate1.BgElement.Items.Count; i++)
                    {
                        bool bgMenuEnabled = true;
                        if (m_commonData.PageTemplate1.BgElement.Items[i].Template != null && m_commonData.PageTemplate1.BgElement.Items[i].Template is PicInstance)
                        {
                            PicInstance bgPicInst = m_commonData.PageTemplate1.BgElement.Items[i].Template as PicInstance;
                            if (bgPicInst.EditType == EditTypes.ActionsDisabled || bgPicInst.EditType == EditTypes.FileDisabled)
                            {
                                bgMenuEnabled = false;
                            }
                        }

                        MenuItem m = new MenuItem();
                        m.Text = MouseEventsUtils.GetBgItemText(m_commonData.PageTemplate1, i, m_commonData.AlbumData.AlbumTypeData);
                        m.Enabled = bgMenuEnabled;
                        if (m.Enabled)
                        {
                            // Child items and Tag are attached only for enabled entries, so a
                            // locked item's entry stays empty.
                            m.MenuItems.AddRange(BuildBackgroundMenu(m_commonData.PageTemplate1.BgElement.Items[i]));
                            m.Tag = m_commonData.PageTemplate1.BgElement.Items[i];
                        }
                        miDesignBG.MenuItems.Add(m);
                    }

                    if (wholeBackgroundMenuEnabled)
                    {
                        MenuItem wholePageBg = new MenuItem();
                        wholePageBg.Text = ApplicationTexts.Global.Text(10755);
                        wholePageBg.MenuItems.AddRange(BuildWholeBackgroundMenu());
                        miDesignBG.MenuItems.Add("-");
                        miDesignBG.MenuItems.Add(wholePageBg);
                    }
                }
                else
                {
                    // With a single item, its entries are placed directly under miDesignBG with no
                    // extra level. This branch expects at least one item in the list.
                    miDesignBG.MenuItems.AddRange(BuildBackgroundMenu(m_commonData.PageTemplate1.BgElement.Items[0]));
                }
                // Multi Part Layout submenu
                if (GeneralUtils.AllowMultiPartLayout(m_commonData))
                {
                    // The multi-part layout entry is offered only inside the enabled,
                    // multiple-image branch above and only when AllowMultiPartLayout permits it.
                    MenuItem miMultipartLayout = new MenuItem();
                    miMultipartLayout.Text = ApplicationTexts.Global.Text(56021);
                    miMultipartLayout.Click += delegate(object sender, System.EventArgs e)
                    {
                        SetMultiPartLayoutOnCurrentAlbumPage();
                    };

                    miDesignBG.MenuItems.Add("-");
                    miDesignBG.MenuItems.Add(miMultipartLayout);
                }
            }
        }
        
        #endregion
        
        #region miDesign

        private void miDesignTextAdd_Click(object sender, System.EventArgs e)
        {
            m_mouseUtils.AddTextMouseDown();
        }

        private void miDesignTextSetOptions_Click(object sender, System.EventArgs e)
        {
            // Text options open only when exactly one element is selected. RTFTextInstance is
            // tested first, so an element that matches both types goes to the RTF editor. Other
            // element types do nothing.
            if (m_mouseUtils.SelectedElements.Count == 1)
            {
                if (m_mouseUtils.SelectedElements[0] is RTFTextInstance)
                    m_editUtil.EditClickedRTFText();
                else if (m_mouseUtils.SelectedElements[0] is TxtInstance)
                    m_editUtil.EditClickedText();
            }
        }

        private void miDesignAddClipArt_Click(object sender, System.EventArgs e)
        {
            m_mouseUtils.AddClipArt();
        }

        private void miDesignAdvanced_Click(object sender, System.EventArgs e)
        {
            btnEditAdvance_Click(null, null);
        }
        
        #endregion

        #region miPages
        
        private void miPages_Popup(object sender, System.EventArgs e)
        {
            if (miPages.Enabled && miPages.Visible)
            {
                // Duplicate is enabled only in album display, with pages not locked, and when the
                // current page type is BorderFull. It is always disabled for template sets.
                miPagesDuplicate.Enabled = (m_commonData.DisplayType == DisplayTypes.Album) ? 
                    ((!m_commonData.AlbumOrderData.LockAlbumPages && (GeneralUtils.GetAlbumPageType(m_commonData) == AlbumPageType.BorderFull))) : false;
                
                // The chained assignment gives all five items the same value: enabled only for an
                // album whose pages are not locked.
                miPagesAdd.Enabled = 
                miPagesRemove.Enabled = 
                miPagesSetLayout.Enabled = 
                miPagesMoveForward.Enabled =
                miPageBackwards.Enabled =
                        (m_commonData.DisplayType == DisplayTypes.Album) ? (!m_commonData.AlbumOrderData.LockAlbumPages) : false;
            }
        }

        private void miPagesFirst_Click(object sender, System.EventArgs e)
        {
            // The selection is cleared before changing page, so elements selected on the old page
            // are not carried to the new one. The same order is used by the other three navigation
            // handlers.
            m_mouseUtils.ClearSelected();
            listViewAlbumPages.GoFirst();
        }

        private void miPagesLast_Click(object sender, System.EventArgs e)
        {
            m_mouseUtils.ClearSelected();
            listViewAlbumPages.GoLast();
        }

        private void miPagesPrev_Click(object sender, System.EventArgs e)
        {
            m_mouseUtils.ClearSelected();
            listViewAlbumPages.GoUp();
        }

        private void miPagesNext_Click(object sender, System.EventArgs e)
        {
            m_mouseUtils.ClearSelected();
            listViewAlbumPages.GoDown();
        }

        /// <summary>
        /// Same action as miPagesMoveForward_Click.
        /// </summary>
        private void miEditUndoMovePageForward_Click(object sender, System.EventArgs e)
        {
            MoveForward();
        }

        /// <summary>
        /// Same action as miPageBackwards_Click.
        /// </summary>
        private void miEditUndoMovePageBackwards_Click(object sender, System.EventArgs e)
        {
            MoveBackwards();
        }

        private void miPagesDispCover_Click(object sender, System.EventArgs e)
        {
            btnFirst_Click(null, null);
        }

        private void miPagesAdd_Click(object sender, System.EventArgs e)
        {
            btnAddPage_Click(null, null);
        }

        private void miPagesDuplicate_Click(object sender, System.EventArgs e)
        {
            if (m_commonData.DisplayType == DisplayTypes.Album)
            {
                if (m_commonData.AlbumOrderData.LockAlbumPages)
                    return;
                // In album display the album is saved before a page is added with argument true;
                // btnAddPage_Click passes false instead. Locked pages stop the handler before the
                // save.
                SaveAlbum(true, true);
                AddAlbumPage(true);
            }
            else if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
            {
                // For template sets, no lock check is made; the set is saved and then a page is
                // added with argument true.
                SaveTemplateSet();
                AddTemplateSetPage(true);
            }
        }

        private void miPagesMoveForward_Click(object sender, System.EventArgs e)
        {
            MoveForward();
        }

        private void miPageBackwards_Click(object sender, System.EventArgs e)
        {
            MoveBackwards();
        }
        #endregion
    
        #region miImages

        private void miImages_Popup(object sender, System.EventArgs e)
        {
            // Any exception from building the images menu is swallowed, so opening the menu never
            // raises an error to the user.
            try
            {
                if (miImages.Enabled && miImages.Visible)
                {
                    m_editUtil.DisplayImagesMenu();
                }
            }
            catch
            {
            }
        }

        private void miImageAddPlaceHolder_Click(object sender, System.EventArgs e)
        {
            m_mouseUtils.AddTemplateElement(null, false);
        }

        private void miImagesAlbumImagesAdd_Click(object sender, System.EventArgs e)
        {
            btnAddImages_Click(null, null);
        }

        private void miImagesAlbumImagesRemoveSelected_Click(object sender, System.EventArgs e)
        {
            RemoveSelecedImages();
        }

        private void miImagesLargeThumb_Click(object sender, System.EventArgs e)
        {
            btnZoomIn_Click(null, null);
        }

        private void miImagesSmallThumb_Click(object sender, System.EventArgs e)
        {
            btnZoomOut_Click(null, null);
        }

        private void miImagesAdd_Click(object sender, System.EventArgs e)
        {
            btnAddImages_Click(null, null);
        }

        private void miImageRemoveSelected_Click(object sender, System.EventArgs e)
        {
            RemoveSelecedImages();
        }

        /// <summary>
        /// Runs only in album display and after a Yes confirmation. It empties the FileName of
        /// every PicInstance on every page, redraws each page's sample, clears the shared file
        /// list, then saves.
        /// </summary>
        private void imImagesRemoveAll_Click(object sender, System.EventArgs e)
        {
            if (m_commonData.DisplayType != DisplayTypes.Album)
                return;

            string txt = ApplicationTexts.Global.Text(10180);
            if (CultureSupport.ShowMessageBox(txt, ApplicationTexts.Global.Text(3),
                MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            TemplateFileSingle page = null;
            // The loop bound comes from PagesData, while each template is fetched with
            // PageTemplate(i), so both collections are indexed in step.
            for (int i = 0; i < m_commonData.PagesData.Count; i++)
            {
                page = m_commonData.PageTemplate(i);
                foreach (TmplFileElement o in page.Elements)
                {
                    if (o is PicInstance)
                        (o as PicInstance).FileName = string.Empty;
                }
                UpdateSample(i, page);
            }

            m_commonData.Files.Clear();

            SaveAlbum(true, true);
        }
        
        #endregion

        #region miConfig
        /// <summary>
        /// A displayed template set is saved and closed before the configuration dialog opens, so
        /// edits made in the form designer are kept.
        /// </summary>
        private void miConfigSystemConfig_Click(object sender, System.EventArgs e)
        {
            if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
            {
                // TemplateSetData is changed by the user within form designer. Save it
                miFileSave_Click(null, null);
                CloseDisplayedItem();
            }

            AlbumTypeListDlg dlg = new AlbumTypeListDlg(m_commonData, m_albumIo);
            dlg.MainFormDialog = this;

            // On OK, any displayed item is saved and closed, then either the selected template set
            // is loaded or the selected album is reopened. On any other result, only the album
            // type data of an open album is refreshed.
            DialogResult res = dlg.ShowDialog();

            if (res == DialogResult.OK)
            {
                Refresh();
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (m_commonData.DisplayType != DisplayTypes.None)
                {
                    miFileSave_Click(null, null);
                    CloseDisplayedItem();
                }

                if (dlg.SelectedTemplateSet != null)
                {
                    m_commonData.FileTemplateSet = dlg.SelectedTemplateSet;
                    m_commonData.TemplateSetData.RightToLeft = dlg.SelectedTemplateSetRTL;
                    m_albumIo.TemplateSetData = m_commonData.TemplateSetData;
                    // If the template set pages cannot be read, ResolveTemplateSet is called with
                    // the set name, a message is shown, and the display is cleared before
                    // returning. The return skips EnableMenus and the cursor reset below.
                    if (!m_albumIo.ReadTemplateSetPages())
                    {
                        m_albumIo.ResolveTemplateSet(m_commonData.TemplateSetData.FileTemplateSet.TemplateSet.Name);
                        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10195));
                        m_commonData.FileTemplateSet = null;
                        Undisplay();
                        return;
                    }
                    else
                    {
                        // AlbumData is set to null before a template set is displayed, so no album
                        // stays attached while the set is shown.
                        m_commonData.AlbumData = null;
                        DisplayTemplateSet();
                    }
                }
                else
                {
                    AlbumOrderData orderData = dlg.SelectedAlbum;
                    FileAlbumOrder fao = new FileAlbumOrder();
                    // The album order is read again from disk by its number, and the stored order,
                    // not the dialog's object, is what gets opened.
                    fao.ReadAlbumOrder(m_commonData.LocalConfig.BaseFolder, orderData.OrderData.Number, m_commonData.ConfigData.AlbumFolder);
                    orderData = fao.AlbumOrder;
                    OpenAlbum(orderData);
                }
                EnableMenus();
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            else
            {
                if (m_commonData.DisplayType == DisplayTypes.None)
                {
                    dlg.Dispose();
                }
                else if (m_commonData.DisplayType == DisplayTypes.Album)
                {
                    // Reattaches AlbumTypeData by matching the album's PhysicalAlbumName against
                    // each physical album type name. If several names match, the last one wins; if
                    // none match, the data is left as it was.
                    string name = m_commonData.AlbumOrderData.PhysicalAlbumName;
                    for (int i = 0; i < m_commonData.PhysAlbums.Count; i++)
                    {
                        TemplateFileAlbumType t = (TemplateFileAlbumType)m_commonData.PhysAlbums[i];
                        if (name == t.AlbumTypeData.Name)
                        {
                            m_commonData.AlbumData.AlbumTypeData = t.AlbumTypeData;
                        }
                    }
                }
            }
        }    
        
        private void miConfigManuallyUpdate_Click(object sender, System.EventArgs e)
        {
            ReplaceConfigurationManualy();
        }
        #endregion
        #region miOrder
        private void miOrderOrderAlbum_Click(object sender, System.EventArgs e)
        {
            // Lab users print directly after a Yes confirmation. Other users place an order, but
            // only when order data is present.
            if (m_commonData.IsLabUser)
            {
                if (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(13010),
                    ApplicationTexts.Global.Text(7), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.Refresh();
                    PrintAlbumRoutine();
                }
            }
            else
            {
                if (m_commonData.AlbumOrderData != null)
                {
                    OrderAlbumRoutine();
                }
            }
        }

        private void miOrderAnotherCopy_Click(object sender, System.EventArgs e)
        {
            // Ordering another copy goes through Save As.
            this.miFileSaveAs_Click(null, null);
        }
        #endregion

        #region miPrint
        /// <summary>
        /// Runs only in album display. It saves first, then fetches the print, workflow and copy
        /// job ids. Each job runs once: the second and third are skipped when zero or equal to an
        /// earlier id. For ids 5, 5, 7, jobs 5 and 7 run.
        /// </summary>
        private void PrintAlbumRoutine()
        {
            if (m_commonData.DisplayType != DisplayTypes.Album)
                return;

            miFileSave_Click(null, null);
            long printJobId = 0L, wFJobId = 0L, cpJobId = 0L;
            m_albumIo.GetParentJobIds(ref printJobId, ref wFJobId, ref cpJobId);

            // should not happen
            if (printJobId == 0L)
                return;

            JobsList.RunJob(printJobId, true);
            if ((wFJobId != 0L) && (printJobId != wFJobId))
                JobsList.RunJob(wFJobId, true);
            if ((cpJobId != 0L) && (printJobId != cpJobId) && (wFJobId != cpJobId))
                JobsList.RunJob(cpJobId, true);

            JobsList.ShowJobWindow(true);
        }
        
        private void miPrintAlbum_Click(object sender, System.EventArgs e)
        {
            PrintAlbumRoutine();
        }
        #endregion
        #region miHelp

        private void miHelp_Popup(object sender, System.EventArgs e)
        {
            // About is visible only when an about image was loaded, which matches the null check
            // in miHelpAbout_Click.
            this.miHelpAbout.Visible = (m_aboutImage == null) ? false : true;
        }

        private void miHelpShowHelp_Click(object sender, System.EventArgs e)
        {
            m_commonData.ShowHelp("AlbumMakerHelp.htm");
        }

        private void miHelpAbout_Click(object sender, System.EventArgs e)
        {
            if (m_aboutImage != null)
            {
                // The dialog title is set to the company name of the photo lab.
                new AboutDlg(m_aboutImage) { Text = m_commonData.PhotoLab.Company }.ShowDialog();
            }
        }
        #endregion
        
        #region btnAddPage
        /// <summary>
        /// No page is added when nothing is displayed or when the album's pages are locked. For
        /// albums, the sample is redrawn only if AddAlbumPage reports success.
        /// </summary>
        private void btnAddPage_Click(object sender, System.EventArgs e)
        {
            if (m_commonData.DisplayType == DisplayTypes.None)
                return;

            if (m_commonData.DisplayType == DisplayTypes.Album)
            {
                if (m_commonData.AlbumOrderData.LockAlbumPages)
                    return;

                if (AddAlbumPage(false))
                    UpdateDisplayedSample();
            }
            else if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
            {
                // Refresh repaints the form before the wait cursor is set. The default cursor is
                // restored on both the failure and the success path.
                Refresh();
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (!AddTemplateSetPage(true))
                {
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    return;
                }
                UpdateDisplayedSample();
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        #endregion
    }
}
