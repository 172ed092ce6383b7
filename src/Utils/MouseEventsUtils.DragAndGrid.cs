/*
 * Handles dragging items from the form's list views onto the displayed page, and draws the grid
 * and the selection outlines used while elements are moved, resized or rotated. A drag starts in
 * OnLVMouseDown, which records the start point. OnLVMouseMove turns it into a real drag once the
 * pointer has moved at least 10 pixels, picks a DragType from the sending list view and builds a
 * drag cursor. OnLVMouseUp then passes the drop to HandleDragImage, which applies the dragged item
 * according to that type. The drag fields m_dragType, m_dragFromLV, m_mouseMove and
 * m_dragStartPoint are shared across these calls, and DraggingDone resets them. The remaining
 * helpers convert between template units and pixels, draw the snap grid, and outline moved,
 * resized or rotated elements without altering the elements themselves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Globalization;

using TelbeLia.Controls;
using TelbeLia.Files;
using TelbeLia.Utilities;
using TelbeLia.Objects;

namespace AlbumMaker.Utils
{
    public partial class MouseEventsUtils
    {
        #region LstView Mouse Events
        /// <summary>
        /// Runs on every mouse move over a list view, but does real work only once per drag.
        /// m_dragFromLV must have been set by OnLVMouseDown, and it is cleared below once the drag
        /// threshold is passed, so later moves return early.
        /// </summary>
        public void OnLVMouseMove(object sender, MouseEventArgs e)
        {
            // Category display never starts a drag from the list views.
            if (m_commonData.DisplayType == DisplayTypes.Catagory)
                return;

            TelbeLia.Controls.TelbeLiaListView ltv = (TelbeLia.Controls.TelbeLiaListView)sender;
            // The drag uses the list view's selected item, not m_selectedIndex from mouse down. A
            // negative index means nothing is selected and no drag can start.
            int itemIndex = ltv.GetSelectedItemIndex();

            if (itemIndex < 0)
                return;

            if (!m_dragFromLV)
                return;

            // The mouse has been moved sufficiently to be considered a drag and drop action
            Point mousePoint = new Point(e.X, e.Y);
            // Euclidean distance from the press point. For example, a move of 6 px right and 8 px
            // down gives sqrt(36 + 64) = 10, which starts a drag, while a move of 3 and 4 gives 5
            // and does not.
            Point offsetPoint = new Point(Math.Abs(m_dragStartPoint.X - mousePoint.X), Math.Abs(m_dragStartPoint.Y - mousePoint.Y));
            float distance = (float)Math.Sqrt(offsetPoint.X * offsetPoint.X + offsetPoint.Y * offsetPoint.Y);

            if (distance < 10)
            {
                // Below the threshold the press still counts as a click, so OnLVMouseUp will just
                // call DraggingDone.
                m_mouseMove = false;
                return;
            }

            m_mouseMove = true;
            // Clearing the flag makes this setup run once. Further moves stop at the m_dragFromLV
            // check.
            m_dragFromLV = false;
            // The drag type comes from the identity of the sending control. A sender that matches
            // none of these leaves m_dragType as it was.
            if (sender == m_commonData.MainForm.listViewTemplates)
                m_dragType = DragType.Template;
            else if (sender == m_commonData.MainForm.listViewFrames)
                m_dragType = DragType.Frames;
            else if (sender == m_commonData.MainForm.listViewEffects)
                m_dragType = DragType.Effects;
            else if (sender == m_commonData.MainForm.listViewMasks)
                m_dragType = DragType.Masks;
            else if (sender == m_commonData.MainForm.listViewBG)
                m_dragType = DragType.BG;
            else if (sender == m_commonData.MainForm.lstViewExternalCovers)
                m_dragType = DragType.ExternalCover;
            else if (sender == m_commonData.MainForm.listViewClipart)
                m_dragType = DragType.Clipart;

            // On the cover page of an external-cover album, only external covers may be dragged.
            // Any other type is cancelled here, and OnLVMouseUp applies the same test and returns.
            if (m_commonData.DisplayType == DisplayTypes.Album
                && GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData)
                && GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1)
                && m_dragType != DragType.ExternalCover)
            {
                m_dragType = DragType.None;
                return;
            }

            // Clipart gets a cursor with its hotspot at the image centre, White as the transparent
            // colour and 200 as the angle argument. Other types use the image overload, which
            // places the hotspot at (0, 0) and falls back to the default cursor.
            if (m_dragType == DragType.Clipart)
            {
                Image image = ltv.GetImage(itemIndex);
                m_commonData.MainForm.Cursor = CreateDragCursor(image, new Point(image.Width / 2, image.Height / 2), Color.White, 200);
            }
            else
            {
                m_commonData.MainForm.Cursor = CreateDragCursor(ltv.GetImage(itemIndex), Cursors.Default);
                // While a background is dragged, the page is invalidated so its paint handler runs
                // again.
                if (m_dragType == DragType.BG)
                    m_commonData.MainForm.picDisplayedPage1.Invalidate();
            }

            // Spreads the new drag cursor to the other controls through UpdateControlCursors.
            UpdateControlCursors();
        }

        /// <summary>
        /// Arms a possible drag only when the press lands on an item. A press on empty space
        /// returns before m_dragFromLV is set.
        /// </summary>
        public void OnLVMouseDown(object sender, MouseEventArgs e)
        {
            TelbeLiaListView ltv = (TelbeLiaListView)sender;
            m_selectedIndex = ltv.GetItemAt(new Point(e.X, e.Y));
            if (m_selectedIndex < 0)
                return;

            m_dragFromLV = true;
            m_mouseMove = false;
            // Start point in list-view client coordinates. OnLVMouseMove measures the drag
            // distance from here.
            m_dragStartPoint = new Point(e.X, e.Y);
        }
        #endregion

        #region LV Mouse Up

        /// <summary>
        /// Completes the drag that OnLVMouseMove set up. A press without enough movement only
        /// resets state, and a drop outside the page also only resets state.
        /// </summary>
        public void OnLVMouseUp(object sender, MouseEventArgs e)
        {
            // Same external-cover restriction as in OnLVMouseMove. This path returns without
            // calling DraggingDone.
            if (m_commonData.DisplayType == DisplayTypes.Album && GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData)
                && GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1) && m_dragType != DragType.ExternalCover)
                return;

            if (!m_mouseMove)
            {
                DraggingDone();
                return;
            }

            // Control.MousePosition is in screen coordinates, so it is converted to the page
            // control's client coordinates before the containment test.
            if (m_commonData.MainForm.picDisplayedPage1.DisplayRectangle.Contains(m_commonData.MainForm.picDisplayedPage1.PointToClient(Control.MousePosition)))
            {
                // Called with the screen position before HandleDragImage, which then reads
                // SelectedElement and m_selectedElements to decide where the dragged item goes.
                FindClickedElements(Control.MousePosition, false);
                HandleDragImage();
            }
            else
                DraggingDone();
        }

        #endregion

        #region DragCursor
        /// <summary>
        /// Builds the drag cursor with an optional image and caption. Only one cursor is kept at a
        /// time: any earlier one in m_dragGraphicCursor is disposed first.
        /// </summary>
        public Cursor CreateDragCursor(Image image, string text, Cursor cursor)
        {
            if (m_dragGraphicCursor != null)
            {
                m_dragGraphicCursor.Dispose();
            }
            // The caller's image is copied, and the copy is handed to CreateBitmapCursor. A null
            // image stays null, so only the text and the base cursor are used.
            Bitmap copy = image == null ? null : new Bitmap(image);
            m_dragGraphicCursor = Controls.BitmapCursor.CreateBitmapCursor(copy, new Point(0, 0), text, m_textCursorfont,
                m_textCursorBorderColor, m_textCursorBGColor, m_textCursorBorderColor, cursor);
            // The temporary copy is disposed as soon as the cursor has been built. The caller's
            // own image is never disposed here.
            if (copy != null)
                copy.Dispose();
            // If CreateBitmapCursor produced nothing, the plain cursor argument is returned
            // instead.
            return m_dragGraphicCursor != null ? m_dragGraphicCursor.Cursor : cursor;
        }

        /// <summary>
        /// Text-only drag cursor with no image.
        /// </summary>
        public Cursor CreateDragCursor(string text, Cursor cursor)
        {
            return CreateDragCursor(null, text, cursor);
        }

        /// <summary>
        /// Image-only drag cursor with an empty caption.
        /// </summary>
        public Cursor CreateDragCursor(Image image, Cursor cursor)
        {
            return CreateDragCursor(image, String.Empty, cursor);
        }

        /// <summary>
        /// Variant with an explicit hotspot, transparent colour and angle, used for clipart. It
        /// also replaces and disposes the previous cursor. Unlike the first overload, the image
        /// must not be null, because new Bitmap(image) needs an image.
        /// </summary>
        public Cursor CreateDragCursor(Image image, Point hotspot, Color transparentColor, byte angle)
        {
            if (m_dragGraphicCursor != null)
            {
                m_dragGraphicCursor.Dispose();
            }
            Bitmap copy = new Bitmap(image);
            m_dragGraphicCursor = Controls.BitmapCursor.CreateBitmapCursor(copy, hotspot, transparentColor, angle);
            copy.Dispose();
            // Falls back to Cursors.Default rather than to a caller-supplied cursor.
            return m_dragGraphicCursor != null ? m_dragGraphicCursor.Cursor : Cursors.Default;
        }

        /// <summary>
        /// This returns the most recently created drag cursor, or the argument when none could be
        /// made.
        /// </summary>
        protected Cursor OverrideDragCursorBmp(Cursor cursor)
        {
            return m_dragGraphicCursor != null ? m_dragGraphicCursor.Cursor : cursor;
        }
        #endregion

        #region DraggingDone
        /// <summary>
        /// Ends any drag from either source. It restores default cursors everywhere, clears every
        /// drag field and the hover index, and repaints the page synchronously through Refresh so
        /// no drag feedback stays on screen.
        /// </summary>
        public void DraggingDone()
        {
            SetCustorForAll(Cursors.Default);

            m_dragType = DragType.None;
            m_dragFromLV = false;
            m_dragFromPic = false;
            m_draggedImageName = "";
            m_mouseMove = false;
            m_mouseOverIndex = -1;
            m_commonData.MainForm.picDisplayedPage1.Refresh();
        }
        #endregion

        /// <summary>
        /// Applies an album picture dropped at a screen position. Nothing happens when the data is
        /// null or the point falls outside the page's client area.
        /// </summary>
        public void HandleDragImageFile(Point screenPosition, AlbumPicFileData albumPicFileData)
        {
            if (null != albumPicFileData)
            {
                Point mousePoint = m_commonData.MainForm.picDisplayedPage1.PointToClient(screenPosition);
                if (m_commonData.MainForm.picDisplayedPage1.ClientRectangle.Contains(mousePoint))
                {
                    // In Simple edit mode there are three outcomes, tried in order. A drop on a
                    // background item's border sets that picture as the background. Otherwise a
                    // selected picture gets the new image. Otherwise a new element is added.
                    if (m_commonData.PageTemplate1.EditType == EditTypes.Simple)
                    {
                        double[] mousePosition = null;
                        int index = -1;
                        // Whether left/right layouts are allowed depends on the album type and the
                        // page type. It changes how border hits are resolved into mousePosition
                        // and index.
                        bool allowLeftRightLayout = GeneralUtils.AllowLeftRightLayout(m_commonData.AlbumData.AlbumTypeData, GeneralUtils.GetAlbumPageType(m_commonData, m_commonData.Page1));
                        // mousePosition and index are filled through ref by the border test, then
                        // passed on to SetAsPageBackgrond.
                        if (GetBgSchemeByMouseOnBgItemBorder(m_commonData.PageTemplate1, allowLeftRightLayout, m_commonData.MainForm.picDisplayedPage1.ClientRectangle, mousePoint, ref mousePosition, ref index))
                        {
                            SetAsPageBackgrond(m_commonData.PageTemplate1, m_commonData.Page1, mousePosition, index, albumPicFileData);
                            return;
                        }
                        if (SelectedElement != null && SelectedElement is PicInstance)
                        {
                            SetPicInstanceImage(SelectedElement as PicInstance, albumPicFileData);
                            return;
                        }

                        AddTemplateElement(albumPicFileData, true); 
                        return;
                    }

                    // In other edit modes only an existing selected picture can take the image.
                    // Otherwise a failure message is shown.
                    if (SelectedElement != null && SelectedElement is PicInstance)
                    {
                        SetPicInstanceImage(SelectedElement as PicInstance, albumPicFileData);
                        return;
                    }

                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text((int)ExceptionsTextID.AddElementFailure));
                }
            }
        }
        /// <summary>
        /// Points a picture element at a new file. When the file is already the same one (compared
        /// case-insensitively with invariant culture), nothing on the page changes.
        /// </summary>
        private void SetPicInstanceImage(PicInstance pic, AlbumPicFileData data)
        {
            if (String.Compare(pic.FileName, data.Name, true, CultureInfo.InvariantCulture) == 0)
            {
                // When IsImageSelected returns true, the drag fields are cleared here without a
                // repaint or a cursor reset.
                bool isEmpty = IsImageSelected();
                if (isEmpty)
                {
                    m_dragType = DragType.None;
                    m_dragFromLV = false;
                    m_dragFromPic = false;
                    m_draggedImageName = String.Empty;
                    return;
                }
            }
            else
            {
                // The undo entry is recorded before the file name changes, so undo restores the
                // old picture.
                m_commonData.PageData1.AddUndo();
                // The old file's usage count is decremented and the new one's incremented, one
                // each, keeping per-page usage counts balanced.
                m_commonData.MainForm.RemoveImageUsage(pic.FileName, 1, m_commonData.Page1);
                pic.FileName = data.Name;
                // Actions stored for the previous image are dropped along with it.
                pic.Actions.Clear();
                m_commonData.MainForm.AddImageUsage(pic.FileName, 1, m_commonData.Page1);
                // The new file may need a different print-quality warning, so the warning is
                // re-evaluated before the sample view is updated.
                m_commonData.PaintUtils.CheckIfShouldWarnForPrint(m_commonData.PageTemplate1, m_commonData, pic);
                m_commonData.MainForm.UpdateDisplayedSample();
            }
        }
        /// <summary>
        /// A chained assignment gives every listed list view and the main form the same cursor in
        /// one statement.
        /// </summary>
        protected void SetCustorForAll(Cursor cursor)
        {
            m_commonData.MainForm.ltvAlbPicThumbnails.Cursor =
               m_commonData.MainForm.listViewTemplates.Cursor =
               m_commonData.MainForm.lstViewExternalCovers.Cursor =
               m_commonData.MainForm.listViewMasks.Cursor =
               m_commonData.MainForm.listViewEffects.Cursor =
               m_commonData.MainForm.listViewFrames.Cursor =
               m_commonData.MainForm.listViewBG.Cursor =
               m_commonData.MainForm.listViewAlbumPages.Cursor =
               m_commonData.MainForm.listViewClipart.Cursor =
               m_commonData.MainForm.Cursor =
               cursor;
        }
        /// <summary>
        /// Applies the current drag to the drop point on the page, chosen by m_dragType. It always
        /// ends with DraggingDone, even when the drop is outside the page and nothing is applied.
        /// </summary>
        protected void HandleDragImage()
        {
            // Cursors are reset before any dialog or message box might appear.
            SetCustorForAll(Cursors.Default); 

            Point mousePoint = m_commonData.MainForm.picDisplayedPage1.PointToClient(Control.MousePosition);

            if (m_commonData.MainForm.picDisplayedPage1.ClientRectangle.Contains(mousePoint))
            {
                // Album pictures and external covers are handled before the edit-type check, so
                // they work in any edit mode. All other drag types need a template in Simple mode.
                if (m_dragType == DragType.ImageList)
                {
                    HandleDragImageFile(Control.MousePosition, m_commonData.MainForm.GetSelectedAlbPicFileData());
                }
                else if (m_dragType == DragType.ExternalCover)
                {
                    // The drop reuses the list view's double-click handler, with null sender and
                    // arguments. Dropping therefore does the same as double-clicking the selected
                    // cover.
                    m_commonData.MainForm.lstViewExternalCovers_DoubleClick(null, null);
                    m_commonData.MainForm.lstViewExternalCovers.Refresh();
                }
                else if (m_commonData.PageTemplate1 != null && ((m_commonData.PageTemplate1.EditType == EditTypes.Simple)))
                {
                    if (m_dragType == DragType.Template)
                    {
                        m_commonData.MainForm.listViewTemplates_DoubleClick(null, null);
                        m_commonData.MainForm.listViewTemplates.Refresh();
                    }
                    else if (m_dragType == DragType.Frames)
                    {
                        // A frame goes on the topmost picture under the pointer, which is selected
                        // first so that ChangeFrame acts on it. With no picture there, it goes on
                        // the background item under the pointer if the page background passes
                        // verification.
                        PicInstance picInstance = FindTopPictureUnderMousePoint(m_commonData.PageTemplate1, mousePoint);
                        if (picInstance != null)
                        {
                            SelectElement(picInstance);
                            m_commonData.MainForm.m_toolBoxUtil.ChangeFrame();
                        }
                        else if (m_commonData.MainForm.ActionsManager.VerifyPageBackgrond(m_commonData.Page1))
                        {
                            m_commonData.MainForm.ActionsManager.SetFrameOnBackground(GetBackgroundItem(mousePoint), m_commonData.MainForm.GetSelectedFrame());
                        }
                    }
                    else if (m_dragType == DragType.Effects)
                    {
                        string effect = string.Empty;
                        // An empty effect name means nothing is selected in the effects list, and
                        // nothing is applied.
                        if ((effect = m_commonData.MainForm.GetSelectedEffect()) != string.Empty)
                        {
                            // Opacity is special. It also accepts text elements (TxtInstance and
                            // RTFTextInstance), and its background fallback opens a dialog instead
                            // of applying directly.
                            if (String.Compare(effect, EffectUtils.SPECIAL_OPACITY, true, CultureInfo.InvariantCulture) == 0)
                            {
                                bool done = false;
                                foreach (TmplFileElement elem in m_selectedElements)
                                {
                                    if (elem.EditType != EditTypes.Template)
                                    {
                                        if (elem is PicInstance || elem is BmpInstance || elem is StampInstance
                                            || elem is TxtInstance || elem is RTFTextInstance)
                                        {
                                            // Only elements that are already selected are
                                            // hit-tested, with a tolerance of 4, and elements
                                            // edited as Template are skipped. The assignment
                                            // records the hit and the loop stops at the first
                                            // match.
                                            if (done = TemplateVisualEditor.ElementUnderPoint(elem, mousePoint.X, mousePoint.Y, 4))
                                                break;
                                        }
                                    }
                                }

                                if (done)
                                {
                                    m_commonData.MainForm.listViewEffects_DoubleClick(null, null);
                                    m_commonData.MainForm.listViewEffects.Refresh();
                                }
                                else if (m_commonData.MainForm.ActionsManager.VerifyPageBackgrond(m_commonData.Page1))
                                {
                                    // GetBackgroundItem returns null unless the page uses a
                                    // multiple-image background and the pointer is inside one of
                                    // its items.
                                    m_commonData.MainForm.ShowBackgroundOpacityDialog(GetBackgroundItem(mousePoint));
                                }
                            }
                            else
                            {
                                bool done = false;
                                foreach (TmplFileElement elem in m_selectedElements)
                                {
                                    if (elem.EditType != EditTypes.Template)
                                    {
                                        // Other effects apply only to picture, bitmap and stamp
                                        // elements. A hit on a selected one applies the effect
                                        // through the double-click handler, and otherwise the
                                        // effect goes to the background item under the pointer.
                                        if (elem is PicInstance || elem is BmpInstance || elem is StampInstance)
                                        {
                                            if (TemplateVisualEditor.ElementUnderPoint(elem, mousePoint.X, mousePoint.Y, 4))
                                            {
                                                m_commonData.MainForm.listViewEffects_DoubleClick(null, null);
                                                m_commonData.MainForm.listViewEffects.Refresh();
                                                done = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (!done && m_commonData.MainForm.ActionsManager.VerifyPageBackgrond(m_commonData.Page1))
                                {
                                    m_commonData.MainForm.ActionsManager.SetEffectOnBackground(GetBackgroundItem(mousePoint), effect);
                                }
                            }
                        }
                    }
                    else if (m_dragType == DragType.Masks)
                    {
                        // Masks follow the same rule as ordinary effects: a hit on a selected
                        // picture, bitmap or stamp applies the mask through the double-click
                        // handler, and otherwise the background item under the pointer gets it.
                        bool done = false;
                        foreach (TmplFileElement elem in m_selectedElements)
                        {
                            if (elem.EditType != EditTypes.Template)
                            {
                                if (elem is PicInstance || elem is BmpInstance || elem is StampInstance)
                                {
                                    if (TemplateVisualEditor.ElementUnderPoint(elem, mousePoint.X, mousePoint.Y, 4))
                                    {
                                        m_commonData.MainForm.listViewMasks_DoubleClick(null, null);
                                        m_commonData.MainForm.listViewMasks.Refresh();
                                        done = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (!done && m_commonData.MainForm.ActionsManager.VerifyPageBackgrond(m_commonData.Page1))
                        {
                            m_commonData.MainForm.ActionsManager.SetMaskOnBackground(GetBackgroundItem(mousePoint), m_commonData.MainForm.GetSelectedMask());
                        }
                    }
                    else if (m_dragType == DragType.BG)
                    {
                        int itemIndex = -1;
                        // A background drop needs a selected entry in the backgrounds list.
                        if ((itemIndex = m_commonData.MainForm.listViewBG.GetSelectedItemIndex()) >= 0)
                        {
                            int index = -1;
                            double[] position = null;
                            bool allowMultipleBackground = GeneralUtils.AllowMultipleBackground(m_commonData.AlbumData.AlbumTypeData, GeneralUtils.GetAlbumPageType(m_commonData, m_commonData.Page1));
                            bool allowLeftRightLayout = GeneralUtils.AllowLeftRightLayout(m_commonData.AlbumData.AlbumTypeData, GeneralUtils.GetAlbumPageType(m_commonData, m_commonData.Page1));
                            // Turns the pointer position into a background slot (position and
                            // index) according to whether the page allows multiple backgrounds and
                            // left/right layouts. If no slot matches, nothing is applied.
                            if (GetBgSchemeByMousePosition(m_commonData.PageTemplate1, allowMultipleBackground, allowLeftRightLayout, m_commonData.MainForm.picDisplayedPage1.ClientRectangle, mousePoint, ref position, ref index))
                            {
                                string path = string.Empty;
                                Color solidColor = Color.Empty;
                                // An entry with an image path is applied as an image. Otherwise
                                // its thumbnail is checked for a solid colour, and an entry with
                                // neither is ignored.
                                if ((path = m_commonData.MainForm.listViewBG.GetImagePath(itemIndex)) != string.Empty)
                                {
                                    SetAsPageBackgrond(m_commonData.PageTemplate1, m_commonData.Page1, position, index, path);
                                }
                                else if ((solidColor = BackgroundUtils.GetSolidColor(m_commonData.MainForm.listViewBG.GetImage(itemIndex))) != Color.Empty)
                                {
                                    SetAsPageBackgrond(m_commonData.PageTemplate1, m_commonData.Page1, position, index, solidColor);
                                }
                            }
                        }
                    }
                    else if (m_dragType == DragType.Clipart)
                    {
                        // Shows the wait cursor while the clipart is added, then restores the
                        // default.
                        SetCustorForAll(Cursors.WaitCursor);
                        HandleClipartFile();
                        SetCustorForAll(Cursors.Default);
                    }
                }
                else
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text((int)ExceptionsTextID.AddElementFailure));
            }

            DraggingDone();
        }

        /// <summary>
        /// Returns the background item whose on-screen rectangle contains the point, or null. Only
        /// multiple-image backgrounds have items, and the first match in list order wins.
        /// </summary>
        public BgFileElement.MultipleBgItem GetBackgroundItem(Point mousePoint)
        {
            BgFileElement.MultipleBgItem item = null;

            TemplateFileSingle templateFileSingle = m_commonData.PageTemplate(m_commonData.Page1);
            if (templateFileSingle != null && templateFileSingle.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages)
            {
                for (int i = 0; i < templateFileSingle.BgElement.Items.Count; i++)
                {
                    // Each item's rectangle is computed from the page control's client rectangle,
                    // so the point must be in that control's client coordinates.
                    if (GetBgItemRectangle(m_commonData.MainForm.picDisplayedPage1.ClientRectangle, templateFileSingle, i, false).Contains(mousePoint))
                    {
                        item = templateFileSingle.BgElement.Items[i];
                        break;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Adds the selected clipart at the pointer, passing client coordinates. Nothing is added
        /// if the pointer has left the page's client area.
        /// </summary>
        protected void HandleClipartFile()
        {
            Point mousePoint = Point.Empty;
            Rectangle rectangle = m_commonData.MainForm.picDisplayedPage1.ClientRectangle;
            if (rectangle.Contains(mousePoint = m_commonData.MainForm.picDisplayedPage1.PointToClient(Control.MousePosition)))
            {
                AddClipartByScreenPosition(m_commonData.MainForm.m_toolBoxUtil.GetSelectedClipart(), m_commonData.PageData1.TemplateFileSingle, GeneralUtils.GetAlbumPageType(m_commonData.AlbumOrderData, m_commonData.AlbumData.AlbumTypeData, m_commonData.Page1), mousePoint.X, mousePoint.Y);
            }
        }

        #region Image Add Mouse Actions

        /// <summary>
        /// Finds the print warning icon under a point. All three ref outputs are reset first, so a
        /// false result leaves them cleared.
        /// </summary>
        protected bool FindImageWarningUnderPoint(Point point, ref TmplFileElement warningElement, ref PrintWarningTypes warningForPrint, ref Rectangle warningRectangle)
        {
            bool done = false;
            warningElement = null;
            warningForPrint = PrintWarningTypes.NoWarning;
            warningRectangle = Rectangle.Empty;

            foreach (TmplFileElement elem in ((TemplateFile)m_commonData.PageTemplate1).Elements)
            {
                Rectangle rect = Rectangle.Empty;
                PrintWarningTypes warnType = PrintWarningTypes.NoWarning;

                // Only picture and rich-text elements not edited as Template carry a warning.
                // Every other element counts as NoWarning.
                if (elem.EditType != EditTypes.Template)
                {
                    if (elem is PicInstance)
                        warnType = (elem as PicInstance).WarnForPrint;
                    else if (elem is RTFTextInstance)
                        warnType = (elem as RTFTextInstance).WarnForPrint;
                    else
                        warnType = PrintWarningTypes.NoWarning;
                }

                if (warnType != PrintWarningTypes.NoWarning)
                {
                    // The icon rectangle depends on the element and the warning image, and is
                    // measured with m_picBoxGraphics.
                    Rectangle warningRectanglePaint = rect = m_commonData.PaintUtils.GetWarningRectangle(m_picBoxGraphics,
                        elem, m_commonData.PaintUtils.GetWarningImage(warnType), m_commonData, m_commonData.MainForm);

                    if (warningRectanglePaint.Contains(point))
                    {
                        // When several icons overlap the point, the element with the higher Order
                        // wins. For example, hits at Order 2 and Order 5 return the Order 5
                        // element, whichever comes first in the list.
                        if (warningElement == null || warningElement.Order < elem.Order)
                        {
                            done = true;
                            warningElement = elem;
                            warningForPrint = warnType;
                            warningRectangle = rect;
                        }
                    }
                }
            }

            return done;
        }
        #endregion
        /// <summary>
        /// Outlines how an element would look after a resize, without touching it. The resize is
        /// applied to a clone, and nothing is drawn if ResizeElement rejects it.
        /// </summary>
        private void DrawResizePreview(Graphics graphics, TmplFileElement element, int incCx, int incCy, bool keepProp,
            bool snapToGrid, SizeF gridSize, ResizeHandle resizeHandle, bool firstElement)
        {
            TmplFileElement elem = element.Clone();
            if (ResizeElement(resizeHandle, elem, incCx, incCy, keepProp, snapToGrid, gridSize))
            {
                // Apply rotate transformation to the graphics.
                GraphicsState transState = graphics.Save();
                Matrix mat = new Matrix();
                // The resized clone is rotated by the original element's angle about its own new
                // centre. Assigning Transform replaces any transform already on the graphics, and
                // Save/Restore puts the previous one back.
                mat.RotateAt(element.Rotate, new PointF(elem.Left + elem.Width / 2, elem.Top + elem.Height / 2), MatrixOrder.Prepend);
                graphics.Transform = mat;

                // Draw the preview rectangle.
                DrawSelBorder(graphics, elem.Left, elem.Top, elem.Width, elem.Height, firstElement);

                // Restore the graphics.
                graphics.Restore(transState);
            }
        }

        /// <summary>
        /// Outlines the element at its current angle plus incRotate, about its current centre. The
        /// element itself is not cloned or changed.
        /// </summary>
        private void DrawRotatePreview(Graphics graphics, TmplFileElement element, int incRotate, bool firstElement)
        {
            // Apply rotate transformation to the graphics.
            GraphicsState transState = graphics.Save();
            Matrix mat = new Matrix();
            mat.RotateAt(element.Rotate + incRotate, new PointF(element.Left + element.Width / 2, element.Top + element.Height / 2), MatrixOrder.Prepend);
            graphics.Transform = mat;

            // Draw the preview rectangle.
            DrawSelBorder(graphics, element, firstElement);

            // Restore the graphics.
            graphics.Restore(transState);
        }

        private Rectangle RectFromElem(TmplFileElement elem)
        {
            return new Rectangle(elem.Left, elem.Top, elem.Width, elem.Height);
        }

        #region Relative coordinates
        /// <summary>
        /// Converts a template-unit length to pixels, rounded to the nearest pixel. For example,
        /// with a 600-px-wide control and a page 300 units wide, 75 units gives 75 * 600 / 300 =
        /// 150 px.
        /// </summary>
        public static int GetPixelSize(int screenSize, double realSize, double size)
        {
            return (int)Math.Round(size * screenSize / realSize);
        }

        /// <summary>
        /// The inverse of GetPixelSize, without rounding. Using the same figures, 150 px * (300 /
        /// 600) = 75 units.
        /// </summary>
        public static double GetRealSize(int screenSize, double realSize, int pixelSize)
        {
            return pixelSize * (realSize / screenSize);
        }
        #endregion

        #region Snap to grid
        /// <summary>
        /// The grid offset is computed only when snapping is on. Otherwise it is SizeF.Empty, so
        /// DrawGrid then starts its lines at zero.
        /// </summary>
        private SizeF GetGridOffset(TemplateFileSingle templateFileSingle, GridData gridData)
        {
            SizeF gridOffset = SizeF.Empty;
            if (templateFileSingle != null
                && gridData != null
                && gridData.Snap)
            {
                double cX = 0.0f;
                double cY = 0.0f;
                // GridData works out the offset from the grid cell size, the page size in template
                // units and the grid's horizontal and vertical alignment.
                GridData.GetGridOffset(ref cX, ref cY, gridData.Size, new SizeF((float)templateFileSingle.SizeX, (float)templateFileSingle.SizeY), gridData.HorizontalAlignment, gridData.VerticalAlignment);
                gridOffset = new SizeF((float)cX, (float)cY);
            }
            return gridOffset;
        }

        /// <summary>
        /// Thin wrapper that delegates to GridData.SnapToGrid, rounding the coordinates onto the
        /// grid in place.
        /// </summary>
        private void SnapToGrid(ref double cX, ref double cY, SizeF gridSize)
        {
            GridData.SnapToGrid(ref cX, ref cY, gridSize);
        }
        #endregion

        #region Draw grid
        /// <summary>
        /// Draws the grid over the page control when it is shown and a template exists. Lines are
        /// stepped in template units and each one is converted to pixels.
        /// </summary>
        public void DrawGrid(Graphics graphics)
        {
            if (m_commonData.MainForm.Grid.Show && m_commonData.PageTemplate1 != null)
            {
                SizeF gridOffset = GetGridOffset(m_commonData.PageTemplate1, m_commonData.MainForm.Grid);

                double cX = gridOffset.Width;
                int d;
                // For example, with a page 300 units wide, a grid width of 50 and an offset of 10,
                // vertical lines fall at 10, 60, 110, 160, 210 and 260: six lines.
                while (cX < m_commonData.PageTemplate1.SizeX)
                {
                    d = m_commonData.MainForm.picDisplayedPage1.ClientRectangle.Left + GetPixelSize(m_commonData.MainForm.picDisplayedPage1.ClientSize.Width, m_commonData.PageTemplate1.SizeX, cX);
                    graphics.DrawLine(m_commonData.MainForm.Grid.Pen, d, m_commonData.MainForm.picDisplayedPage1.ClientRectangle.Top, d, m_commonData.MainForm.picDisplayedPage1.ClientRectangle.Bottom);
                    cX += m_commonData.MainForm.Grid.Size.Width;
                }

                double cY = gridOffset.Height;
                int e;
                // Horizontal lines follow the same scheme, using page height and grid height.
                while (cY < m_commonData.PageTemplate1.SizeY)
                {
                    e = m_commonData.MainForm.picDisplayedPage1.ClientRectangle.Top + GetPixelSize(m_commonData.MainForm.picDisplayedPage1.ClientSize.Height, m_commonData.PageTemplate1.SizeY, cY);
                    graphics.DrawLine(m_commonData.MainForm.Grid.Pen, m_commonData.MainForm.picDisplayedPage1.ClientRectangle.Left, e, m_commonData.MainForm.picDisplayedPage1.ClientRectangle.Right, e);
                    cY += m_commonData.MainForm.Grid.Size.Height;
                }
            }
        }
        #endregion

        /// <summary>
        /// Outlines where an element would land after a move. The move is applied to a clone, and
        /// the outline is rotated about the clone's new centre.
        /// </summary>
        private void DrawMovePreview(Graphics graphics, TmplFileElement element, int incCx, int incCy, bool firstElement, bool snapToGrid, SizeF gridSize, SizeF gridOffset)
        {
            TmplFileElement elem = element.Clone();

            MoveElement(elem, incCx, incCy, snapToGrid, gridSize, gridOffset);

            // Apply rotate transformation to the graphics.
            GraphicsState transState = graphics.Save();
            Matrix mat = new Matrix();
            mat.RotateAt(elem.Rotate, new PointF(elem.Left + elem.Width / 2, elem.Top + elem.Height / 2), MatrixOrder.Prepend);
            graphics.Transform = mat;

            // Draw the preview rect.
            DrawSelBorder(graphics, elem.Left, elem.Top, elem.Width, elem.Height, firstElement);

            // Restore the graphics.
            graphics.Restore(transState);
        }

        /// <summary>
        /// Computes a moved element's position in real (template) units. Size is never changed.
        /// </summary>
        private void CaculateElementMovePreview(TmplFileElement element, double incCx, double incCy, bool snapToGrid, SizeF gridSize, SizeF gridOffset,
            ref double left, ref double top, ref double width, ref double height)
        {
            left = element.LeftReal + incCx;
            top = element.TopReal + incCy;
            if (snapToGrid)
            {
                // The coordinates are snapped first and the grid offset is added afterwards, so
                // they land on the offset grid lines. For example, with grid 50, offset 10 and a
                // raw left of 74, snapping gives 50 if it rounds to the nearest line, and the
                // final left is 60.
                SnapToGrid(ref left, ref top, gridSize);
                if (!gridOffset.IsEmpty)
                {
                    left += gridOffset.Width;
                    top += gridOffset.Height;
                }
            }
            width = element.WidthReal;
            height = element.HeightReal;
        }

        /// <summary>
        /// Border drawing is delegated to MouseOnBgItemBorder, with the graphics passed through.
        /// </summary>
        private void DrawPicboxBorder(Rectangle rectangle, Point mousePosition, TemplateFileSingle templateFileSingle, bool allowLeftRightLayout, Graphics graphics)
        {
            MouseOnBgItemBorder(rectangle, mousePosition, templateFileSingle, allowLeftRightLayout, graphics);
        }

        /// <summary>
        /// Draws a selection frame: the outline, a connector from the centre of the Top handle to
        /// the centre of the Rotate handle when both exist, and the anchor image in every non-empty
        /// handle rectangle.
        /// </summary>
        private void DrawSelBorder(Graphics graphics, int left, int top, int width, int height, Pen pen, Image anchor)
        {
            Dictionary<ResiazePoint, Rectangle> resizeHandles = GetResizeHandleRectangles(left, top, width, height);
            graphics.DrawRectangle(pen, left, top, width, height);
            if (resizeHandles.ContainsKey(ResiazePoint.Rotate) && resizeHandles.ContainsKey(ResiazePoint.Top))
                graphics.DrawLine(pen, resizeHandles[ResiazePoint.Top].X + resizeHandles[ResiazePoint.Top].Width / 2,
                    resizeHandles[ResiazePoint.Top].Y + resizeHandles[ResiazePoint.Top].Height / 2,
                    resizeHandles[ResiazePoint.Rotate].X + resizeHandles[ResiazePoint.Rotate].Width / 2,
                    resizeHandles[ResiazePoint.Rotate].Y + resizeHandles[ResiazePoint.Rotate].Height / 2);
            foreach (KeyValuePair<ResiazePoint, Rectangle> resizeHandle in resizeHandles)
            {
                if (resizeHandle.Value != Rectangle.Empty)
                    graphics.DrawImage(anchor, resizeHandle.Value);
            }
        }

        /// <summary>
        /// The first selected element gets its own pen and anchor image, which sets it apart from
        /// the rest of a multi-selection.
        /// </summary>
        private void DrawSelBorder(Graphics graphics, int left, int top, int width, int height, bool firstElement)
        {
            Pen pen = firstElement ? PaintUtils.m_sFirstSelectedPen : PaintUtils.m_sSelectedPen;
            Image anchor = firstElement ? m_firstSelPointImage : m_selPointImage;
            DrawSelBorder(graphics, left, top, width, height, pen, anchor);
        }

        private void DrawSelBorder(Graphics graphics, TmplFileElement element, bool firstElement)
        {
            DrawSelBorder(graphics, element.Left, element.Top, element.Width, element.Height, firstElement);
        }

        /// <summary>
        /// Scales relative fractions to pixels inside a rectangle. Left and top are truncated,
        /// while width and height are rounded. For example, with a 801-px-wide rectangle, a left of
        /// 0.5 gives 400 and a width of 0.5 gives 401.
        /// </summary>
        private Rectangle GetBgItemRectangle(Rectangle rectangle, double relativeLeft, double relativeTop, double relativeWidth, double relativeHeight)
        {
            int left = (int)(rectangle.Width * relativeLeft);
            int top = (int)(rectangle.Height * relativeTop);
            int width = (int)((rectangle.Width * relativeWidth) + 0.5);
            int height = (int)((rectangle.Height * relativeHeight) + 0.5);
            return new Rectangle(left, top, width, height);
        }
    }
}
