/*
 * Decides what lies under a mouse point on the displayed page (a template element, a background
 * area or a print-warning marker), picks the hover cursor, and keeps the element selection. The
 * selection lives in m_selectedElements; each select, unselect and clear method changes it and
 * then passes it to ElementsListUpdateElementsSelection, so the elements list follows it. Screen
 * points are converted to picDisplayedPage1 client coordinates before hit-testing. Where several
 * elements overlap, the one with the highest Order wins. UserProtected elements are skipped unless
 * IsLabUser is set. DrawBackgroundMarking and GetBgSchemeByMousePosition branch the same way on
 * allowMultipleBackground, item count, allowLeftRightLayout and AllowChangePageBackground.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using TelbeLia.Objects;
using TelbeLia.Files;

namespace AlbumMaker.Utils
{
    public partial class MouseEventsUtils
    {
        /// <summary>
        /// Reports whether point falls on a print-warning marker and, on a background hit, writes
        /// that warning's type into printWarningTypes. Background markers are checked first, by
        /// background type: the single background element for BgType_SingleColorWithImage, or each
        /// PicInstance item for BgType_MultipleImages. Only when none of them is hit does it fall
        /// back to FindImageWarningUnderPoint for the page's elements. With no PageTemplate1 it
        /// returns false at once.
        /// </summary>
        private bool NeedsDisplayWarning(Point point, ref TelbeLia.Objects.PrintWarningTypes printWarningTypes)
        {
            bool result = false;
            // Without a loaded page template there is nothing to hit-test, so result stays false.
            if (m_commonData.PageTemplate1 != null)
            {
                if (m_commonData.PageTemplate1.BgElement.Type == BgFileElement.BgType.BgType_SingleColorWithImage)
                {
                    // A background whose WarnForPrint is NoWarning draws no marker, so it is not
                    // hit-tested.
                    if (m_commonData.PageTemplate1.BgElement.WarnForPrint != PrintWarningTypes.NoWarning)
                    {
                        // PaintUtils computes the hit area from the warning image that belongs to
                        // this warning type, and rectangle.Contains then tests point against it.
                        Rectangle rectangle = m_commonData.PaintUtils.GetBgWarningRectangle(m_picBoxGraphics,
                            m_commonData.PageTemplate1,
                            m_commonData.PaintUtils.GetWarningImage(m_commonData.PageTemplate1.BgElement.WarnForPrint),
                            m_commonData, m_commonData.MainForm);
                        result = rectangle.Contains(point);
                        if (result)
                        {
                            printWarningTypes = m_commonData.PageTemplate1.BgElement.WarnForPrint;
                        }
                    }
                }
                else if (m_commonData.PageTemplate1.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages)
                {
                    // Items are scanned in list order and the loop breaks at the first item whose
                    // marker contains the point, so when markers overlap the lowest index wins.
                    // Items whose Template is null or not a PicInstance are skipped.
                    for (int i = 0; i < m_commonData.PageTemplate1.BgElement.Items.Count; i++)
                    {
                        if ((m_commonData.PageTemplate1.BgElement.Items[i].Template != null) && (m_commonData.PageTemplate1.BgElement.Items[i].Template is PicInstance))
                        {
                            PicInstance element = (m_commonData.PageTemplate1.BgElement.Items[i].Template as PicInstance);
                            if (element.WarnForPrint != PrintWarningTypes.NoWarning)
                            {
                                Rectangle rectangle = m_commonData.PaintUtils.GetWarningRectangle(m_picBoxGraphics, element,
                                    m_commonData.PaintUtils.GetWarningImage(element.WarnForPrint),
                                    m_commonData, m_commonData.MainForm);
                                // result is overwritten for each item that has a warning. The
                                // break keeps a true value, and a full pass with no hit leaves it
                                // false.
                                result = rectangle.Contains(point);
                                if (result)
                                {
                                    printWarningTypes = element.WarnForPrint;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Element warnings are looked up only when no background marker was hit, so a
                // background warning takes priority at the same point. element1 and rectangle only
                // receive outputs that are not used here.
                if (!result)
                {
                    TmplFileElement element1 = null;
                    Rectangle rectangle = Rectangle.Empty;
                    result = FindImageWarningUnderPoint(point, ref element1, ref printWarningTypes, ref rectangle);
                }
            }
            return result;
        }

        /// <summary>
        /// Picks the hover cursor for client point p. Over empty page space it returns Default and
        /// over an unselected element Hand. Over a selected element it returns the cursor for the
        /// resize handle under p, or SizeAll when p is on the element but on no handle.
        /// </summary>
        private Cursor GetCursor(Point p)
        {
            Cursor cursor = Cursors.Default;
            TmplFileElement element = null;
            // The assignment inside the condition keeps the hit element for the selection check
            // that follows.
            if ((element = FindElementUnderMousePoint(m_commonData.PageTemplate1, p)) != null)
            {
                if (m_selectedElements.Contains(element))
                {
                    ResizeHandle resizeHandle = this.GetResizeHandle(element, p);
                    // None means p is on the selected element's body rather than on one of its
                    // handles, which signals a move.
                    if (resizeHandle == ResizeHandle.None)
                    {
                        cursor = Cursors.SizeAll;
                    }
                    else
                    {
                        cursor = this.GetResizeCursor(resizeHandle);
                    }
                }
                else
                {
                    cursor = Cursors.Hand;
                }
            }
            else
            {
                cursor = Cursors.Default;
            }
            return cursor;
        }

        /// <summary>
        /// p is ignored, so the move cursor is SizeAll wherever the mouse is.
        /// </summary>
        private Cursor GetMoveCursor(Point p)
        {
            return Cursors.SizeAll;
        }

        /// <summary>
        /// Corner handles get diagonal cursors: TopLeft and BottomRight share SizeNWSE, and
        /// TopRight and BottomLeft share SizeNESW. Top and Bottom get SizeNS, Left and Right get
        /// SizeWE, and Rotate gets Hand. None, or any value not listed, falls back to Default.
        /// </summary>
        private Cursor GetResizeCursor(ResizeHandle resizeHandle)
        {
            if (resizeHandle == ResizeHandle.TopLeft)
            {
                return Cursors.SizeNWSE;
            }
            if (resizeHandle == ResizeHandle.TopRight)
            {
                return Cursors.SizeNESW;
            }
            if (resizeHandle == ResizeHandle.BottomRight)
            {
                return Cursors.SizeNWSE;
            }
            if (resizeHandle == ResizeHandle.BottomLeft)
            {
                return Cursors.SizeNESW;
            }
            if (resizeHandle == ResizeHandle.Top)
            {
                return Cursors.SizeNS;
            }
            if (resizeHandle == ResizeHandle.Bottom)
            {
                return Cursors.SizeNS;
            }
            if (resizeHandle == ResizeHandle.Left)
            {
                return Cursors.SizeWE;
            }
            if (resizeHandle == ResizeHandle.Right)
            {
                return Cursors.SizeWE;
            }
            if (resizeHandle == ResizeHandle.Rotate)
            {
                return Cursors.Hand;
            }
            return Cursors.Default;
        }

        /// <summary>
        /// Resets the editor's interaction state: the selection, the copy/paste state, drag state,
        /// paste offsets and control mode, and then hides the elements list. The copied page
        /// indexes use -1 for no page. ClearSelected runs first, so the list is updated with an
        /// empty selection before it is hidden.
        /// </summary>
        public void ClearAll()
        {
            this.ClearSelected();
            this.m_copiedBgItem = null;
            this.m_copiedBgPageIndex = -1;
            this.m_copiedElements.Clear();
            this.m_copiedElementsData.Clear();
            this.m_copyPageIndex = -1;
            this.m_draggedImageName = "";
            this.m_dragType = DragType.None;
            this.m_controlMode = ControlMode.Select;
            this.m_pasteShiftX = 0;
            this.m_pasteShiftY = 0;
            this.ElementsListHide();
        }

        /// <summary>
        /// Adds element to the selection, clearing it first when clearSelection is true. A null
        /// element, one already selected, or a UserProtected element for a non-lab user is not
        /// added, yet the list is still refreshed. With clearSelection true, such a call simply
        /// empties the selection. PageTemplate1 must be set, because its Elements are read without
        /// a null check.
        /// </summary>
        public void SelectElement(TmplFileElement element, bool clearSelection)
        {
            if (clearSelection)
            {
                this.m_selectedElements.Clear();
            }
            // The Contains test keeps m_selectedElements free of duplicates, which the Count
            // checks in OneImageSelected and HandleDoubleClick rely on.
            if ((element != null) && !this.m_selectedElements.Contains(element)
                && (m_commonData.IsLabUser || element.EditType != EditTypes.UserProtected))
            {
                this.m_selectedElements.Add(element);
            }
            this.ElementsListUpdateElementsSelection(m_commonData.PageTemplate1.Elements, this.m_selectedElements);
        }

        /// <summary>
        /// Removing an element that is not selected changes nothing, but the elements list is
        /// refreshed anyway. Like SelectElement, this reads PageTemplate1.Elements without a null
        /// check.
        /// </summary>
        public void UnSelectElement(TmplFileElement element)
        {
            if (this.m_selectedElements.Contains(element))
            {
                this.m_selectedElements.Remove(element);
            }
            this.ElementsListUpdateElementsSelection(m_commonData.PageTemplate1.Elements, this.m_selectedElements);
        }

        /// <summary>
        /// A null element returns false without searching the selection.
        /// </summary>
        public bool IsSelectedElement(TmplFileElement element)
        {
            bool result = false;
            if (element != null)
            {
                result = this.m_selectedElements.Contains(element);
            }
            return result;
        }


        /// <summary>
        /// This overload always replaces the whole selection with element, subject to the same null
        /// and protection rules.
        /// </summary>
        public void SelectElement(TmplFileElement element)
        {
            this.SelectElement(element, true);
        }

        /// <summary>
        /// Unlike SelectElement, this guards against a missing PageTemplate1, so it can run when no
        /// page is loaded. The selection is emptied either way.
        /// </summary>
        public void ClearSelected()
        {
            this.m_selectedElements.Clear();
            if (this.m_commonData.PageTemplate1 != null)
            {
                this.ElementsListUpdateElementsSelection(m_commonData.PageTemplate1.Elements, this.m_selectedElements);
            }
        }

        /// <summary>
        /// With select true, selects every element on the current page that the user may edit; with
        /// false, clears the selection. It acts only in Album display with a valid page, that is
        /// Page1 not -1 and PagesData not empty. The page is repainted and the control mode returns
        /// to Select even when PageTemplate1 is null.
        /// </summary>
        public void SelectAllElements(bool select)
        {
            // In other display types the call returns before the repaint and before the mode
            // reset.
            if (m_commonData.DisplayType != DisplayTypes.Album)
            {
                return;
            }

            if ((m_commonData.Page1 == -1) || (m_commonData.PagesData.Count == 0))
            {
                return;
            }

            if (m_commonData.PageTemplate1 != null)
            {
                m_selectedElements.Clear();
                if (select)
                {
                    foreach (TmplFileElement element in m_commonData.PageTemplate1.Elements)
                    {
                        // Protected elements are left out, so Select All over a page holding only
                        // UserProtected elements ends with an empty selection for a non-lab user.
                        if (m_commonData.IsLabUser || element.EditType != EditTypes.UserProtected)
                        {
                            this.m_selectedElements.Add(element);
                        }
                    }
                }
                this.ElementsListUpdateElementsSelection(m_commonData.PageTemplate1.Elements, m_selectedElements);
            }
            // Invalidate makes the picture box repaint so that the selection change shows.
            m_commonData.MainForm.picDisplayedPage1.Invalidate();

            this.m_controlMode = ControlMode.Select;
        }

        /// <summary>
        /// When the drag started in a list view (m_dragFromLV), ImageList, Template, Frames,
        /// Effects and Masks count and every other type gives false. Otherwise only AddElement
        /// counts. For example, m_dragFromLV false with m_dragType ImageList returns false.
        /// </summary>
        public bool IsDraggingFromListView()
        {
            if (this.m_dragFromLV)
            {
                return ((((this.m_dragType == DragType.ImageList) || (this.m_dragType == DragType.Template)) ||
                    ((this.m_dragType == DragType.Frames) || (this.m_dragType == DragType.Effects))
                    || (this.m_dragType == DragType.Masks)));
            }
            return (this.m_dragType == DragType.AddElement);
        }

        /// <summary>
        /// Starts a crop on the background item under mousePoint, a client point of
        /// picDisplayedPage1. It acts only when the page template is ProLayoutEditable and
        /// ActionsManager accepts the current page's background. The &amp;&amp; chain
        /// short-circuits, so VerifyPageBackgrond is not called for a missing or non-editable
        /// template.
        /// </summary>
        public void HandleCropBGClick(Point mousePoint)
        {
            if ((m_commonData.PageTemplate1 != null) && (m_commonData.PageTemplate1.EditType == EditTypes.ProLayoutEditable) &&
                m_commonData.MainForm.ActionsManager.VerifyPageBackgrond(m_commonData.Page1))
            {
                m_commonData.MainForm.ActionsManager.SetCropOnBackground(GetBackgroundItem(mousePoint));
            }
        }

        /// <summary>
        /// Routes a double click to the editor for the kind of element selected. The checks run in
        /// a fixed order: RTF text, plain text, HTML text, then barcode, so the first kind found in
        /// the selection decides. If none matches, the top picture under the cursor is selected and
        /// cropped when it has a file. If the selection is still empty afterwards, the click is
        /// treated as a background crop. The selection is then cleared and dragging ended.
        /// </summary>
        public void HandleDoubleClick()
        {
            // The mode is reset first, so the editors below are opened in Select mode.
            this.m_controlMode = ControlMode.Select;

            // RTF is tested before plain text. A selection holding both an RTF and a plain text
            // element therefore opens the RTF editor.
            if (this.IsRTFTextSelected())
            {
                this.m_commonData.MainForm.EditUtil.EditClickedRTFText();
            }
            else if (this.IsTextSelected())
            {
                this.m_commonData.MainForm.EditUtil.EditClickedText();
            }
            else if (this.IsHtmlTextSelected())
            {
                this.m_commonData.MainForm.EditUtil.EditClickedHtmlText();
            }
            else if (this.IsBarcodeSelected())
            {
                this.m_commonData.MainForm.EditUtil.EditClickedBarcode();
            }
            else if (m_commonData.PageTemplate1 != null)
            {
                // Control.MousePosition is the current screen position. This overload converts it
                // to picDisplayedPage1 client coordinates before hit-testing.
                PicInstance element = FindTopPictureUnderMousePoint(Control.MousePosition);

                if (element != null)
                {
                    // A picture with no FileName is neither selected nor cropped, so control goes
                    // on to the empty-selection check below.
                    if (!String.IsNullOrEmpty(element.FileName))
                    {
                        SelectElement(element);
                        m_commonData.MainForm.EditUtil.CropClickedImage();
                    }
                }
            }
            // The selection is read after the dispatch. A picture selected above, or any element
            // selected before the double click, therefore prevents the background crop.
            if (m_selectedElements.Count == 0)
            {
                // HandleCropBGClick expects client coordinates, so the screen position is
                // converted here.
                Point mousePosition = m_commonData.MainForm.picDisplayedPage1.PointToClient(Control.MousePosition);
                HandleCropBGClick(mousePosition);
            }

            // The selection is cleared only after the editor calls above, which run while it still
            // holds the clicked element.
            this.ClearSelected();
            this.DraggingDone();
        }

        /// <summary>
        /// Copies MainForm's current cursor onto the controls involved in the current drag: the
        /// source list and picDisplayedPage1, plus more controls for ImageList and AddElement. Then
        /// it returns. For None or any drag type without a case, control falls through to reset
        /// everything.
        /// </summary>
        public void UpdateControlCursors()
        {
            switch (this.m_dragType)
            {
                case DragType.ImageList:
                    this.m_commonData.MainForm.ltvAlbPicThumbnails.Cursor = this.m_commonData.MainForm.Cursor;
                    this.m_commonData.MainForm.picDisplayedPage1.Cursor = this.m_commonData.MainForm.Cursor;
                    this.m_commonData.MainForm.panelDisplayedImage.Cursor = this.m_commonData.MainForm.Cursor;
                    return;

                case DragType.Template:
                    this.m_commonData.MainForm.listViewTemplates.Cursor = this.m_commonData.MainForm.Cursor;
                    this.m_commonData.MainForm.picDisplayedPage1.Cursor = this.m_commonData.MainForm.Cursor;
                    return;

                case DragType.Frames:
                    this.m_commonData.MainForm.listViewFrames.Cursor = this.m_commonData.MainForm.Cursor;
                    this.m_commonData.MainForm.picDisplayedPage1.Cursor = this.m_commonData.MainForm.Cursor;
                    return;

                case DragType.Effects:
                    this.m_commonData.MainForm.listViewEffects.Cursor = this.m_commonData.MainForm.Cursor;
                    this.m_commonData.MainForm.picDisplayedPage1.Cursor = this.m_commonData.MainForm.Cursor;
                    return;

                case DragType.Masks:
                    this.m_commonData.MainForm.listViewMasks.Cursor = this.m_commonData.MainForm.Cursor;
                    this.m_commonData.MainForm.picDisplayedPage1.Cursor = this.m_commonData.MainForm.Cursor;
                    return;

                case DragType.BG:
                    this.m_commonData.MainForm.listViewBG.Cursor = this.m_commonData.MainForm.Cursor;
                    this.m_commonData.MainForm.picDisplayedPage1.Cursor = this.m_commonData.MainForm.Cursor;
                    return;

                case DragType.Clipart:
                    this.m_commonData.MainForm.listViewClipart.Cursor = this.m_commonData.MainForm.Cursor;
                    this.m_commonData.MainForm.picDisplayedPage1.Cursor = this.m_commonData.MainForm.Cursor;
                    return;

                case DragType.AddElement:
                    this.m_commonData.MainForm.panelDisplayedImage.Cursor = this.m_commonData.MainForm.Cursor;
                    this.m_commonData.MainForm.picDisplayedPage1.Cursor = this.m_commonData.MainForm.Cursor;
                    this.m_commonData.MainForm.ltvAlbPicThumbnails.Cursor = this.m_commonData.MainForm.Cursor;
                    this.m_commonData.MainForm.listViewAlbumPages.Cursor = this.m_commonData.MainForm.Cursor;
                    return;

                case DragType.PicBox:
                    this.m_commonData.MainForm.picDisplayedPage1.Cursor = this.m_commonData.MainForm.Cursor;
                    return;

                case DragType.ExternalCover:
                    this.m_commonData.MainForm.listViewTemplates.Cursor = this.m_commonData.MainForm.Cursor;
                    this.m_commonData.MainForm.picDisplayedPage1.Cursor = this.m_commonData.MainForm.Cursor;
                    return;
            }
            // This reset runs only for drag types without a case above. Every list and
            // picDisplayedPage1 goes back to Default, but panelDisplayedImage takes the form's
            // cursor instead.
            this.m_commonData.MainForm.ltvAlbPicThumbnails.Cursor = Cursors.Default;
            this.m_commonData.MainForm.listViewTemplates.Cursor = Cursors.Default;
            this.m_commonData.MainForm.listViewMasks.Cursor = Cursors.Default;
            this.m_commonData.MainForm.listViewEffects.Cursor = Cursors.Default;
            this.m_commonData.MainForm.listViewFrames.Cursor = Cursors.Default;
            this.m_commonData.MainForm.listViewBG.Cursor = Cursors.Default;
            this.m_commonData.MainForm.listViewAlbumPages.Cursor = Cursors.Default;
            this.m_commonData.MainForm.listViewClipart.Cursor = Cursors.Default;
            this.m_commonData.MainForm.picDisplayedPage1.Cursor = Cursors.Default;
            this.m_commonData.MainForm.panelDisplayedImage.Cursor = this.m_commonData.MainForm.Cursor;
        }

        /// <summary>
        /// Finds the highest on z-order element under mouse location
        /// </summary>
        protected TmplFileElement FindTopElementUnderMousePoint(TemplateFileSingle templateFileSingle,
            Point mousePoint, AllowAccess allowAccess)
        {
            // allowAccess filters candidates before they are hit-tested. A later element replaces
            // the current one only if its Order is strictly greater, so equal Orders keep the
            // earlier element in list order. For example, A (Order 2), B (Order 5) and C (Order
            // 5), all under the point, give B. The result is null when nothing matches. The last
            // ElementUnderPoint argument is 0 here, while FindClickedElements passes 4.
            TmplFileElement clickedElement = null;
            foreach (TmplFileElement element in templateFileSingle.Elements)
            {
                if (allowAccess(element) && TelbeLia.Utilities.TemplateVisualEditor.ElementUnderPoint(element, mousePoint.X, mousePoint.Y, 0))
                {
                    if (clickedElement == null)
                    {
                        clickedElement = element;
                    }
                    else if (clickedElement.Order < element.Order)
                    {
                        clickedElement = element;
                    }
                }
            }
            return clickedElement;
        }

        /// <summary>
        /// Use this method to get image under mouse
        /// </summary>
        public PicInstance FindTopPictureUnderMousePoint(TemplateFileSingle templateFileSingle, Point mousePoint)
        {
            // Because the filter admits only PicInstance, an element of another kind above a
            // picture cannot hide it, and the topmost picture is returned even when it is covered.
            TmplFileElement element = FindTopElementUnderMousePoint(templateFileSingle, mousePoint, (TmplFileElement item) =>
                (item is PicInstance));
            if (element != null)
            {
                // The filter guarantees a PicInstance, so this as-cast does not yield null for a
                // found element.
                return element as PicInstance;
            }
            return null;
        }

        /// <summary>
        /// Overload for a screen point. It returns null when m_commonData or PageTemplate1 is null,
        /// and otherwise converts to picDisplayedPage1 client coordinates and delegates.
        /// </summary>
        public PicInstance FindTopPictureUnderMousePoint(Point screenMousePoint)
        {
            PicInstance element = null;
            if ((m_commonData != null) && ((m_commonData.PageTemplate1 != null)))
            {
                Point mousePoint = m_commonData.MainForm.picDisplayedPage1.PointToClient(screenMousePoint);
                element = FindTopPictureUnderMousePoint(m_commonData.PageTemplate1, mousePoint);
            }
            return element;
        }

        /// <summary>
        /// Turns a click at a screen position into a selection change. Nothing happens when no page
        /// is shown (Page1 below 0) or when the point is outside picDisplayedPage1's
        /// DisplayRectangle. Without Ctrl the selection is cleared before the hit test, so a click
        /// on empty space deselects everything. The top editable element under the point is then
        /// selected or toggled.
        /// </summary>
        public void FindClickedElements(Point screenMousePositon, bool isRightClick)
        {
            if (m_commonData.Page1 < 0)
            {
                return;
            }

            Point mousePosition = m_commonData.MainForm.picDisplayedPage1.PointToClient(screenMousePositon);
            if (!m_commonData.MainForm.picDisplayedPage1.DisplayRectangle.Contains(mousePosition))
            {
                return;
            }

            // A right click on an element that is already selected leaves the whole selection
            // untouched. For example, with three selected elements, a right click on any of them
            // keeps all three.
            if (isRightClick && (m_selectedElements.Count > 0))
            {
                for (int i = 0; i < m_selectedElements.Count; i++)
                {
                    TmplFileElement element = (TmplFileElement)m_selectedElements[i];
                    if (TelbeLia.Utilities.TemplateVisualEditor.ElementUnderPoint(element, mousePosition.X, mousePosition.Y, 4))
                    {
                        return;
                    }
                }
            }

            // The test is exact equality, so Ctrl held together with Shift or Alt is treated like
            // no Ctrl and clears the selection.
            if (Control.ModifierKeys != Keys.Control)
            {
                this.ClearSelected();
            }

            TemplateFileSingle templateFileSingle = m_commonData.PageTemplate1;
            if (templateFileSingle == null)
            {
                return;
            }

            // This is the same highest-Order search as FindTopElementUnderMousePoint, with the
            // protection rule applied inline and 4 passed to ElementUnderPoint.
            TmplFileElement clickedElement = null;
            for (int i = 0; i < templateFileSingle.Elements.Count; i++)
            {
                TmplFileElement element1 = (TmplFileElement)templateFileSingle.Elements[i];
                if (TelbeLia.Utilities.TemplateVisualEditor.ElementUnderPoint(element1, mousePosition.X, mousePosition.Y, 4))
                {
                    if (m_commonData.IsLabUser || (element1.EditType != EditTypes.UserProtected))
                    {
                        if (clickedElement == null)
                        {
                            clickedElement = element1;
                        }
                        else if (clickedElement.Order < element1.Order)
                        {
                            clickedElement = element1;
                        }
                    }
                }
            }

            // When no editable element is under the point, the selection stays as the Ctrl check
            // left it: cleared, or unchanged with Ctrl.
            if (clickedElement == null)
            {
                return;
            }

            // A right click on an unselected element makes it the only selection, even with Ctrl
            // held.
            if (isRightClick)
            {
                this.SelectElement(clickedElement, true);
                return;
            }

            // A left click toggles the element. Without Ctrl the selection was cleared above, so the
            // element ends up selected alone. With Ctrl held a selected element leaves the selection
            // and a new one is added to it, because clearSelection is false.
            if (this.IsSelectedElement(clickedElement))
            {
                this.UnSelectElement(clickedElement);
            }
            else
            {
                this.SelectElement(clickedElement, false);
            }
        }

        /// <summary>
        /// True only when exactly one element is selected, it is of type Picture, and its FileName
        /// is not "". The cast assumes that a Picture-typed element is a PicInstance. A null
        /// FileName passes the != "" test.
        /// </summary>
        public bool OneImageSelected()
        {
            if (this.m_selectedElements.Count != 1)
            {
                return false;
            }
            TmplFileElement element = (TmplFileElement)m_selectedElements[0];
            if (element.Type == TmplFileElement.ElTypes.Picture)
            {
                PicInstance picElement = (PicInstance)element;
                if (picElement.FileName != "")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Scans the selection in order and returns true for the first Picture element, putting its
        /// FileName, possibly empty, into pictureName. When no picture is selected, pictureName
        /// keeps the caller's value.
        /// </summary>
        public bool IsImageSelected(ref string pictureName)
        {
            for (int i = 0; i < m_selectedElements.Count; i++)
            {
                TmplFileElement element = (TmplFileElement)m_selectedElements[i];
                if (element.Type == TmplFileElement.ElTypes.Picture)
                {
                    pictureName = (element as PicInstance).FileName;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Overload that only asks whether a picture is selected; the file name is discarded.
        /// </summary>
        public bool IsImageSelected()
        {
            string pictureName = string.Empty;
            return this.IsImageSelected(ref pictureName);
        }

        /// <summary>
        /// Matches on the runtime type TxtInstance rather than the Type enum used by the sibling
        /// checks. A TxtInstance with Barcode set does not count as text.
        /// </summary>
        public bool IsTextSelected()
        {
            for (int i = 0; i < m_selectedElements.Count; i++)
            {
                TmplFileElement element1 = (TmplFileElement)m_selectedElements[i];
                if (element1 is TxtInstance)
                {
                    TxtInstance element = element1 as TxtInstance;
                    // Barcode text instances are left to IsBarcodeSelected, so HandleDoubleClick
                    // does not open the plain text editor for them.
                    if (!element.Barcode)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True if any selected element has Type RTFText, wherever it sits in the selection.
        /// </summary>
        public bool IsRTFTextSelected()
        {
            for (int i = 0; i < m_selectedElements.Count; i++)
            {
                TmplFileElement element = (TmplFileElement)m_selectedElements[i];
                if (element.Type == TmplFileElement.ElTypes.RTFText)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True if any selected element has Type htmlText.
        /// </summary>
        public bool IsHtmlTextSelected()
        {
            for (int i = 0; i < m_selectedElements.Count; i++)
            {
                TmplFileElement element = (TmplFileElement)m_selectedElements[i];
                if (element.Type == TmplFileElement.ElTypes.htmlText)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tests the Type enum value Barcode. This is separate from the TxtInstance.Barcode flag
        /// that IsTextSelected checks.
        /// </summary>
        public bool IsBarcodeSelected()
        {
            for (int i = 0; i < m_selectedElements.Count; i++)
            {
                TmplFileElement element = (TmplFileElement)m_selectedElements[i];
                if (element.Type == TmplFileElement.ElTypes.Barcode)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false as soon as one background item holds a PicInstance whose EditType is
        /// UserProtected or FullyRestrict. Items with a null or non-PicInstance Template never
        /// block. An empty Items list returns true.
        /// </summary>
        private bool AllowChangePageBackground(TemplateFileSingle templateFileSingle)
        {
            bool allowChangeBackground = true;
            for (int i = 0; i < templateFileSingle.BgElement.Items.Count; i++)
            {
                if ((templateFileSingle.BgElement.Items[i].Template != null) &&
                    (templateFileSingle.BgElement.Items[i].Template is PicInstance))
                {
                    PicInstance picBg = (templateFileSingle.BgElement.Items[i].Template as PicInstance);
                    if ((picBg.EditType == EditTypes.UserProtected) || (picBg.EditType == EditTypes.FullyRestrict))
                    {
                        allowChangeBackground = false;
                        break;
                    }
                }
            }
            return allowChangeBackground;
        }

        /// <summary>
        /// Draws labelled mark rectangles over the page's background areas. Without multiple
        /// backgrounds, one mark covers the whole rectangle if the background may change. With
        /// multiple backgrounds and a single item, a left-right layout adds whole-page marks plus
        /// one mark per item of a two-item copy; otherwise one whole mark is drawn. With several
        /// items, whole-page marks come first if allowed, then one mark per item, skipping
        /// protected picture items.
        /// </summary>
        private void DrawBackgroundMarking(Rectangle rectangle, TemplateFileSingle templateFileSingle, bool allowMultipleBackground, bool allowLeftRightLayout, Graphics graphics)
        {
            bool allowChangeBackground = AllowChangePageBackground(templateFileSingle);
            if (allowMultipleBackground)
            {
                if (templateFileSingle.BgElement.Items.Count == 1)
                {
                    if (allowLeftRightLayout)
                    {
                        if (allowChangeBackground)
                        {
                            Rectangle[] rects = GetBgItemRectangleWholePage(rectangle, templateFileSingle);
                            for (int i = 0; i < rects.Length; i++)
                            {
                                DrawMarkRectangle(graphics, rects[i], TelbeLia.Utilities.ApplicationTexts.Global.Text(10908));
                            }

                            // The template is copied and the copy is split with
                            // SetMultipleBackgrond(…, 2), so marks for a two-item layout are drawn
                            // without changing the real template.
                            TemplateFileSingle newTemplateFileSingle = new TemplateFileSingle();
                            newTemplateFileSingle.Copy(templateFileSingle);
                            TemplateFile.SetMultipleBackgrond(newTemplateFileSingle, 2);
                            for (int i = 0; i < newTemplateFileSingle.BgElement.Items.Count; i++)
                            {
                                // For the two-item copy the last argument is always true, whatever
                                // allowChangeBackground is for the real template.
                                Rectangle rect = GetBgItemRectangle(rectangle, newTemplateFileSingle, i, true);
                                DrawMarkRectangle(graphics, rect, GetBgItemText(newTemplateFileSingle, i, m_commonData.AlbumData.AlbumTypeData));
                            }
                        }
                    }
                    else
                    {
                        if (allowChangeBackground)
                        {
                            DrawMarkRectangle(graphics, rectangle, TelbeLia.Utilities.ApplicationTexts.Global.Text(10908));
                        }
                    }
                }
                else
                {
                    if (allowChangeBackground)
                    {
                        Rectangle[] rects = GetBgItemRectangleWholePage(rectangle, templateFileSingle);
                        for (int i = 0; i < rects.Length; i++)
                        {
                            DrawMarkRectangle(graphics, rects[i], TelbeLia.Utilities.ApplicationTexts.Global.Text(10908));
                        }
                    }

                    // The per-item marks are drawn even when allowChangeBackground is false; only
                    // protected picture items are skipped.
                    for (int i = 0; i < templateFileSingle.BgElement.Items.Count; i++)
                    {
                        if ((templateFileSingle.BgElement.Items[i].Template != null) &&
                            (templateFileSingle.BgElement.Items[i].Template is PicInstance))
                        {
                            PicInstance picBg = (templateFileSingle.BgElement.Items[i].Template as PicInstance);
                            if ((picBg.EditType == EditTypes.UserProtected) || (picBg.EditType == EditTypes.FullyRestrict))
                            {
                                continue;
                            }
                        }
                        // Each item's label comes from GetBgItemText using the album type data,
                        // and allowChangeBackground is passed through to the rectangle
                        // calculation.
                        DrawMarkRectangle(graphics, GetBgItemRectangle(rectangle, templateFileSingle, i, allowChangeBackground),
                            GetBgItemText(templateFileSingle, i, m_commonData.AlbumData.AlbumTypeData));
                    }
                }
            }
            else
            {
                if (allowChangeBackground)
                {
                    DrawMarkRectangle(graphics, rectangle, TelbeLia.Utilities.ApplicationTexts.Global.Text(10908));
                }
            }
        }

        /// <summary>
        /// Finds which background area contains mousePosition, following DrawBackgroundMarking's
        /// branches. A hit returns true and sets itemIndex and scheme. Whole-page areas are tested
        /// first and give item 0 with GetFlatScheme(1). Item areas give their own index with the
        /// template's scheme, or the scheme of the two-item copy. On false, scheme and itemIndex
        /// keep the caller's values.
        /// </summary>
        private bool GetBgSchemeByMousePosition(TemplateFileSingle templateFileSingle, bool allowMultipleBackground, bool allowLeftRightLayout,
            Rectangle rectangle, Point mousePosition, ref double[] scheme, ref int itemIndex)
        {
            bool allowChangeBackground = AllowChangePageBackground(templateFileSingle);

            if (allowMultipleBackground)
            {
                if (templateFileSingle.BgElement.Items.Count == 1)
                {
                    if (allowLeftRightLayout)
                    {
                        if (allowChangeBackground)
                        {
                            Rectangle[] rects = GetBgItemRectangleWholePage(rectangle, templateFileSingle);
                            for (int i = 0; i < rects.Length; i++)
                            {
                                if (rects[i].Contains(mousePosition))
                                {
                                    itemIndex = 0;
                                    scheme = TemplateFile.GetFlatScheme(1);
                                    return true;
                                }
                            }

                            // This is the same two-item copy that DrawBackgroundMarking builds.
                            // For example, a point inside the copy's item 1 rectangle returns
                            // itemIndex 1 with the copy's scheme.
                            TemplateFileSingle newTemplateFileSingle = new TemplateFileSingle();
                            newTemplateFileSingle.Copy(templateFileSingle);
                            TemplateFile.SetMultipleBackgrond(newTemplateFileSingle, 2);
                            for (int i = 0; i < newTemplateFileSingle.BgElement.Items.Count; i++)
                            {
                                Rectangle rect = GetBgItemRectangle(rectangle, newTemplateFileSingle, i, true);
                                if (rect.Contains(mousePosition))
                                {
                                    itemIndex = i;
                                    scheme = TemplateFile.GetScheme(newTemplateFileSingle);
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Without a left-right layout a single item always matches: the point is
                        // not tested, and AllowChangePageBackground is not consulted.
                        itemIndex = 0;
                        scheme = TemplateFile.GetFlatScheme(1);
                        return true;
                    }
                }
                else
                {
                    if (allowChangeBackground)
                    {
                        Rectangle[] rects = GetBgItemRectangleWholePage(rectangle, templateFileSingle);
                        for (int i = 0; i < rects.Length; i++)
                        {
                            if (rects[i].Contains(mousePosition))
                            {
                                itemIndex = 0;
                                scheme = TemplateFile.GetFlatScheme(1);
                                return true;
                            }
                        }
                    }

                    for (int i = 0; i < templateFileSingle.BgElement.Items.Count; i++)
                    {
                        // Here item rectangles are built from picDisplayedPage1.ClientRectangle
                        // rather than from the rectangle parameter.
                        if (GetBgItemRectangle(m_commonData.MainForm.picDisplayedPage1.ClientRectangle,
                            templateFileSingle, i, allowChangeBackground).Contains(mousePosition))
                        {
                            if ((templateFileSingle.BgElement.Items[i].Template != null) && (templateFileSingle.BgElement.Items[i].Template is PicInstance))
                            {
                                PicInstance picBg = (templateFileSingle.BgElement.Items[i].Template as PicInstance);
                                // A protected picture item under the point returns false at once,
                                // without trying later items.
                                if ((picBg.EditType == EditTypes.UserProtected) || (picBg.EditType == EditTypes.FullyRestrict))
                                {
                                    return false;
                                }
                            }
                            itemIndex = i;
                            scheme = TemplateFile.GetScheme(templateFileSingle);
                            return true;
                        }
                    }
                }
            }
            else
            {
                // Without multiple backgrounds, any point maps to item 0 with a flat scheme when
                // the background may change; the point itself is not tested.
                if (allowChangeBackground)
                {
                    itemIndex = 0;
                    scheme = TemplateFile.GetFlatScheme(1);
                    return true;
                }
            }
            return false;
        }
    }
}
