/*
 * Handles mouse-driven editing of the displayed page: hit-testing the borders of background items,
 * moving, rotating and resizing selected elements, turning a selected picture into a page
 * background, and matching sizes or centering a selection. Border hit-tests use an 8-pixel band
 * inside each background item's rectangle. GetBgSchemeByMouseOnBgItemBorder picks a background
 * scheme and item index, and MouseOnBgItemBorder highlights the same target because it runs the
 * same tests in the same order. MoveElementToBackground passes that choice to SetAsPageBackgrond.
 * Move, rotate and resize go through ApplyElementActionOnSelected, which edits clones and copies
 * them back only after every action succeeds.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using AlbumMaker.Dialogs;
using MPAlbumSDK;
using AlbumMaker.Properties;
using Exception=System.Exception;
using Image=System.Drawing.Image;
using Rectangle=System.Drawing.Rectangle;
using File=System.IO.File;

using System;
using System.Collections;
using System.Security.Cryptography;
using System.Drawing;
using TelbeLia.Utilities;
using System.Security.AccessControl;

using System.Collections.Generic;
using System.Drawing;
using TelbeLia.Objects;
using TelbeLia.Files;
using System.IO;
using System.Windows.Forms;
using TelbeLia;
using TelbeLia.Utilities;
using Point=System.Drawing.Point;

namespace AlbumMaker.Utils
{
    public partial class MouseEventsUtils
    {
        #region GetScheme
        /// <summary>
        /// Finds the drop target for the first eligible background item whose 8-pixel border band
        /// contains the mouse, and returns it through scheme and itemIndex. When the page
        /// background may be changed, the edge that is hit decides the result. On edges that run
        /// across the layout, the target is a single flat background covering the whole page (item
        /// 0). On edges that run along the layout, the target is item i of the current scheme. The
        /// scheme and itemIndex references are written only on a hit.
        /// </summary>
        private bool GetSchemeByMouseOnBorder(TemplateFileSingle templateFileSingle, bool allowChangePageBackground, Rectangle rectangle,
                                              Point mousePosition, ref double[] scheme, ref int itemIndex)
        {
            // ok only becomes true on the iteration that breaks out, so the "ok |=" conditions act
            // as plain hit tests.
            bool ok=false;
            for (int i = 0; i < templateFileSingle.BgElement.Items.Count; i++)
            {
                // Background items holding a hidden or fixed picture are not drop targets and are
                // skipped before their rectangle is computed.
                if (templateFileSingle.BgElement.Items[i].Template != null && templateFileSingle.BgElement.Items[i].Template is PicInstance)
                {
                    PicInstance instance = templateFileSingle.BgElement.Items[i].Template as PicInstance;
                    if (instance.EditType == EditTypes.Hidden || instance.EditType == EditTypes.Fixed)
                        continue;
                }
                Rectangle r = GetBgItemRectangle(rectangle, templateFileSingle, i, false);
                if (allowChangePageBackground)
                {
                    // In a horizontal layout the items sit side by side. Top and bottom edges
                    // therefore span the whole row and mean "replace the entire background", while
                    // left and right edges separate one item from another.
                    if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Horizontal)
                    {
                        if (ok |= MouseOnTopBorder(r, 8, mousePosition) || MouseOnBottomBorder(r, 8, mousePosition))
                        {
                            // Replaces the background with one flat item, so index 0 is the only
                            // valid item index.
                            scheme = TemplateFile.GetFlatScheme(1);
                            itemIndex = 0;
                            break;
                        }
                        else if (ok |= MouseOnLeftBorder(r, 8, mousePosition) || MouseOnRightBorder(r, 8, mousePosition))
                        {
                            // Keeps the page's existing split and targets item i, so the picture
                            // fills just that item.
                            scheme = TemplateFile.GetScheme(templateFileSingle);
                            itemIndex = i;
                            break;
                        }
                    }
                    else if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Vertical)
                    {
                        if (ok |= MouseOnTopBorder(r, 8, mousePosition) || MouseOnBottomBorder(r, 8, mousePosition))
                        {
                            scheme = TemplateFile.GetScheme(templateFileSingle);
                            itemIndex = i;
                            break;
                        }
                        else if (ok |= MouseOnLeftBorder(r, 8, mousePosition) || MouseOnRightBorder(r, 8, mousePosition))
                        {
                            scheme = TemplateFile.GetFlatScheme(1);
                            itemIndex = 0;
                            break;
                        }
                    }
                }
                else if (ok |= MouseOnPicboxBorders(r, 8, mousePosition))
                {
                    scheme = TemplateFile.GetScheme(templateFileSingle);
                    itemIndex = i;
                    break;
                }
            }
            return ok;
        }

        /// <summary>
        /// Wraps GetSchemeByMouseOnBorder. When the page has exactly one background item, and both
        /// changing the background and a left/right layout are allowed, the test runs on a copy
        /// split into two items. Hovering then offers each half as a separate target, and the real
        /// template is not changed. The scheme returned in that case is the two-item scheme of the
        /// copy, and itemIndex points to one of its halves.
        /// </summary>
        private bool GetBgSchemeByMouseOnBgItemBorder(TemplateFileSingle templateFileSingle, bool allowLeftRightLayout,
                                                      Rectangle rectangle, Point mousePosition, ref double[] scheme,
                                                      ref int itemIndex)
        {
            bool ok = false;
            // Computed once and shared by every branch, so the split copy and the real template
            // are tested under the same permission.
            bool allowChangePageBackground = AllowChangePageBackground(templateFileSingle);
            if (templateFileSingle.BgElement.Items.Count == 1)
            {
                if (allowChangePageBackground && allowLeftRightLayout)
                {
                    //make a copy..
                    TemplateFileSingle copySinglePageFile = new TemplateFileSingle();
                    copySinglePageFile.Copy(templateFileSingle);
                    // Splits only the copy into two background items; templateFileSingle keeps its
                    // single item until SetAsPageBackgrond applies the returned scheme.
                    TemplateFile.SetMultipleBackgrond(copySinglePageFile, 2);
                    ok = GetSchemeByMouseOnBorder(copySinglePageFile, allowChangePageBackground, rectangle, mousePosition, ref scheme, ref itemIndex);
                }
                else
                {

                    ok = GetSchemeByMouseOnBorder(templateFileSingle, allowChangePageBackground, rectangle, mousePosition, ref scheme, ref itemIndex);
                }
            }
            else
            {
                ok = GetSchemeByMouseOnBorder(templateFileSingle, allowChangePageBackground, rectangle, mousePosition, ref scheme, ref itemIndex);
            }
            return ok;
        }
        #endregion

        #region MouseOnBorders
         /// <summary>
         /// Hit-tests the background item borders with the same order of tests as
         /// GetSchemeByMouseOnBorder and returns true on the first hit. When graphics is given, it
         /// also draws feedback for the drop. First it draws the tolerance band of every eligible
         /// item. Then it marks the target: the whole page rectangle with a general caption when
         /// the drop would replace the entire background, or the item's rectangle with that item's
         /// text. A null graphics makes this a pure hit test.
         /// </summary>
         public bool MouseOnBorder(Rectangle rectangle, Point mousePosition,TemplateFileSingle templateFileSingle, bool allowChangePageBackground, Graphics graphics)
        {
            // A non-null graphics doubles as the "draw feedback" switch for the rest of the
            // method.
            bool mouseIsOnBorder = graphics != null;
            if (mouseIsOnBorder)
            {
                // The tolerance bands are drawn for all eligible items before any hit test, so
                // they stay visible even when the mouse is on no border.
                for (int i = 0; i < templateFileSingle.BgElement.Items.Count; i++)
                {
                    if (templateFileSingle.BgElement.Items[i].Template != null && templateFileSingle.BgElement.Items[i].Template is PicInstance)
                    {
                        PicInstance instance = templateFileSingle.BgElement.Items[i].Template as PicInstance;
                        if (instance.EditType == EditTypes.Hidden || instance.EditType == EditTypes.Fixed)
                            continue;
                    }
                    DrawToleranceRectangle(graphics, GetBgItemRectangle(rectangle, templateFileSingle, i, false), 8);
                }
            }
            for (int i = 0; i < templateFileSingle.BgElement.Items.Count; i++)
            {
                if (templateFileSingle.BgElement.Items[i].Template != null && templateFileSingle.BgElement.Items[i].Template is PicInstance)
                {
                    PicInstance instance = templateFileSingle.BgElement.Items[i].Template as PicInstance;
                    if (instance.EditType == EditTypes.Hidden || instance.EditType == EditTypes.Fixed)
                        continue;
                }
                Rectangle r = GetBgItemRectangle(rectangle, templateFileSingle, i, false);
                if (allowChangePageBackground)
                {
                    if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Horizontal)
                    {
                        // Top/bottom edges are tested first, as in GetSchemeByMouseOnBorder, so a
                        // point in a corner overlap marks the same target it drops onto.
                        if(MouseOnTopBorder(r, 8, mousePosition) || MouseOnBottomBorder(r, 8, mousePosition))
                        {
                            if (mouseIsOnBorder)
                            {
                                // Marks the full page rectangle rather than r, because this edge
                                // maps to the flat single-background scheme in
                                // GetSchemeByMouseOnBorder.
                                DrawMarkRectangle(graphics, rectangle, ApplicationTexts.Global.Text(10908));
                            }
                            return true;
                        }
                        else if(MouseOnLeftBorder(r, 8, mousePosition) || MouseOnRightBorder(r, 8, mousePosition))
                        {
                            if (mouseIsOnBorder)
                            {
                                // This edge targets item i alone, so only its rectangle is marked,
                                // captioned with that item's text for the album type.
                                DrawMarkRectangle(graphics, r, GetBgItemText(templateFileSingle, i, m_commonData.AlbumData.AlbumTypeData));
                            }
                            return true;
                        }
                    }
                    else if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Vertical)
                    {
                        if (MouseOnTopBorder(r, 8, mousePosition) || MouseOnBottomBorder(r, 8, mousePosition))
                        {
                            if (mouseIsOnBorder)
                            {
                                DrawMarkRectangle(graphics, r, GetBgItemText(templateFileSingle, i, m_commonData.AlbumData.AlbumTypeData));
                            }
                            return true;
                        }
                        else if (MouseOnLeftBorder(r, 8, mousePosition) || MouseOnRightBorder(r, 8, mousePosition))
                        {
                            if (mouseIsOnBorder)
                            {
                                // Vertical layout: the left and right edges span the stack and
                                // mean the whole page, matching the flat scheme chosen for them in
                                // GetSchemeByMouseOnBorder.
                                DrawMarkRectangle(graphics, rectangle, ApplicationTexts.Global.Text(10908));
                            }
                            return true;
                        }
                    }
                }
                else if (MouseOnPicboxBorders(r, 8, mousePosition))
                {
                    if (mouseIsOnBorder)
                    {
                        DrawMarkRectangle(graphics, r, GetBgItemText(templateFileSingle, i, m_commonData.AlbumData.AlbumTypeData));
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Drawing and hit-test counterpart of GetBgSchemeByMouseOnBgItemBorder, with the same
        /// single-item split-copy rule. Both must be kept in step, or the highlighted target and
        /// the drop result will disagree.
        /// </summary>
        public bool MouseOnBgItemBorder(Rectangle rectangle,Point mousePosition, TemplateFileSingle templateFileSingle, bool allowLeftRightLayout,Graphics graphics)
        {
            bool ok = false;
            bool allowChangePageBackground = AllowChangePageBackground(templateFileSingle);
            if (templateFileSingle.BgElement.Items.Count == 1)
            {
                if (allowChangePageBackground && allowLeftRightLayout)
                {
                    //make a copy..
                    TemplateFileSingle copySinglePageFile = new TemplateFileSingle();
                    copySinglePageFile.Copy(templateFileSingle);
                    TemplateFile.SetMultipleBackgrond(copySinglePageFile, 2);
                    // Rectangles for the two halves come from the split copy, so the feedback
                    // shows the halves the drop would create.
                    ok = MouseOnBorder(rectangle, mousePosition, copySinglePageFile, allowChangePageBackground,graphics);
                }
                else
                {

                    ok = MouseOnBorder(rectangle, mousePosition, templateFileSingle, allowChangePageBackground, graphics);
                }
            }
            else
            {
                ok = MouseOnBorder(rectangle, mousePosition, templateFileSingle, allowChangePageBackground, graphics);
            }
            return ok;
        }

        /// <summary>
        /// Returns the index of the first background item whose full rectangle, not just its
        /// border, contains the mouse. Unlike the border tests, it does not skip hidden or fixed
        /// items. A null template returns false without touching itemIndex.
        /// </summary>
        private bool SelectBgItemByMousePosition(TemplateFileSingle templateFileSingle, Rectangle rectangle,
                                               Point mousePosition, ref int itemIndex)
        {
            bool ok = false;
            // The null check result seeds ok; inside the loop ok is overwritten by each
            // containment test.
            if ((ok = templateFileSingle != null))
            {
                for (int i = 0; i < templateFileSingle.BgElement.Items.Count; i++)
                {
                    Rectangle r = GetBgItemRectangle(rectangle, templateFileSingle, i, false);
                    if ((ok = r.Contains(mousePosition)))
                    {
                        itemIndex = i;
                        break;
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Left border band: a strip tolerance pixels wide along the inside of the left edge. For
        /// example, for a rectangle at x=100 with width 200 and tolerance 8, it covers x 100..107,
        /// because Rectangle.Contains excludes the right and bottom edges.
        /// </summary>
        public  bool MouseOnLeftBorder(Rectangle rectangle, int tolerance, Point mousePosition)
        {
            Rectangle fRectangle = new Rectangle(rectangle.Left, rectangle.Top, tolerance, rectangle.Height);
            return fRectangle.Contains(mousePosition);
        }

        /// <summary>
        /// Right band starts at Right - tolerance. With x=100, width 200 and tolerance 8, Right is
        /// 300, so the band covers x 292..299 and stays inside the rectangle.
        /// </summary>
        public bool MouseOnRightBorder(Rectangle rectangle, int tolerance, Point mousePosition)
        {
            Rectangle fRectangle = new Rectangle(rectangle.Right - tolerance, rectangle.Top, tolerance, rectangle.Height);
            return fRectangle.Contains(mousePosition);
        }

        /// <summary>
        /// Top band is tolerance pixels tall across the full width, so corners lie in both a
        /// horizontal and a vertical band. The order of tests in the callers decides which one
        /// wins.
        /// </summary>
        public bool MouseOnTopBorder(Rectangle rectangle, int tolerance, Point mousePosition)
        {
            Rectangle fRectangle = new Rectangle(rectangle.Left, rectangle.Top, rectangle.Width, tolerance);
            return fRectangle.Contains(mousePosition);
        }

        /// <summary>
        /// Bottom band sits inside the rectangle, from Bottom - tolerance up to but not including
        /// Bottom.
        /// </summary>
        public bool MouseOnBottomBorder(Rectangle rectangle, int tolerance, Point mousePosition)
        {
            Rectangle fRectangle = new Rectangle(rectangle.Left, rectangle.Bottom - tolerance, rectangle.Width, tolerance);
            return fRectangle.Contains(mousePosition);
        }

        /// <summary>
        /// True when the point lies in any of the four inner bands. A rectangle narrower than twice
        /// the tolerance is covered entirely.
        /// </summary>
        public bool MouseOnPicboxBorders(Rectangle rectangle, int tolerance, Point mousePosition)
        {
            return MouseOnLeftBorder(rectangle, tolerance, mousePosition)
                || MouseOnRightBorder(rectangle, tolerance, mousePosition)
                || MouseOnTopBorder(rectangle, tolerance, mousePosition)
                || MouseOnBottomBorder(rectangle, tolerance, mousePosition);
        }
        #endregion
        #region Actions
        /// <summary>
        /// Moves element by a pixel delta. Each delta is passed to GetRealSize together with the
        /// page box's client size and the page template size. CaculateElementMovePreview then
        /// computes the new position, with optional grid snapping. Both the Real and the pixel
        /// position fields are written so they stay consistent. It always returns true, so
        /// ApplyElementActionOnSelected never stops on a move.
        /// </summary>
        private bool MoveElement(TmplFileElement element, int incCx, int incCy, bool snapToGrid, SizeF gridSize, SizeF gridOffset)
        {
            double left = 0;
            double top = 0;
            double x2 = 0;
            double y2 = 0;
            double width;
            double height;
            Size size1 = m_commonData.MainForm.picDisplayedPage1.ClientSize;
            width = GetRealSize(size1.Width, m_commonData.PageTemplate1.SizeX, incCx);  //application width..
            Size size2 = m_commonData.MainForm.picDisplayedPage1.ClientSize;
            height = GetRealSize(size2.Height, m_commonData.PageTemplate1.SizeY, incCy); //application height..
            // x2 and y2 are filled by the preview calculation but are not used here; only left and
            // top are applied.
            CaculateElementMovePreview(element, width, height, snapToGrid, gridSize, gridOffset, ref left, ref top, ref x2, ref y2);
            // The nested assignment stores LeftReal first, and the pixel Left is then derived from
            // that same value, so the two cannot drift apart.
            element.Left = GetPixelSize(m_commonData.MainForm.picDisplayedPage1.ClientSize.Width, m_commonData.PageTemplate1.SizeX, element.LeftReal = left);
            element.Top = GetPixelSize(m_commonData.MainForm.picDisplayedPage1.ClientSize.Height, m_commonData.PageTemplate1.SizeY, element.TopReal = top);
            return true;
        }

        /// <summary>
        /// Hit-tests position against page 1's background item borders. On a hit, it makes element
        /// the background of the chosen item through SetAsPageBackgrond. It returns false without
        /// changes when the point is on no eligible border.
        /// </summary>
        public bool MoveElementToBackground(Point position, PicInstance element)
        {
            bool ok = false;
            double[] scheme = null;
            int itemIndex = -1;
            // Whether a single background may be split into left and right halves depends on the
            // album type and on the kind of page shown, and it is decided before the hit test.
            bool allowLeftRightLayout = GeneralUtils.AllowLeftRightLayout(m_commonData.AlbumData.AlbumTypeData, GeneralUtils.GetAlbumPageType(m_commonData,
                                                                                                                           m_commonData.Page1));
            if ((ok = GetBgSchemeByMouseOnBgItemBorder(m_commonData.PageTemplate1, allowLeftRightLayout, m_commonData.MainForm.picDisplayedPage1.ClientRectangle,
                                                        position,
                                                        ref scheme, ref itemIndex)))
            {
                ok = SetAsPageBackgrond(m_commonData.PageTemplate1, m_commonData.Page1, scheme, itemIndex,element);
            }
            return ok;
        }

        /// <summary>
        /// return true if the intersection produces a non-empty region
        /// </summary>
        /// <param name="element"></param>
        /// <param name="area"></param>
        /// <param name="graphics"></param>
        /// <returns></returns>
        private bool Intersect(TmplFileElement element, Rectangle area, Graphics graphics)
        {
            // Corners of the unrotated element box in pixel coordinates, listed clockwise from
            // top-left so the path below forms a closed quadrilateral.
            Point[] points = new Point[] { new Point(element.Left, element.Top),
                                                   new Point(element.Left + element.Width,
                                                             element.Top),
                                                   new Point(element.Left + element.Width,
                                                            element.Top + element.Height),
                                                   new Point(element.Left,
                                                            element.Top + element.Height) 
                                                 };
            Matrix matrix = new Matrix();
            // Rotates the corners by element.Rotate degrees about the box centre, so the test uses
            // the element's rotated outline rather than its axis-aligned box. The centre uses
            // integer division, which rounds down.
            matrix.RotateAt(element.Rotate, new Point(element.Left + element.Width / 2, element.Top + element.Height / 2),
                            MatrixOrder.Prepend);
            matrix.TransformPoints(points);
            GraphicsPath path = new GraphicsPath();
            path.AddLine(points[0], points[1]);
            path.AddLine(points[1], points[2]);
            path.AddLine(points[2], points[3]);
            path.CloseFigure();
            Region region = new Region(path);
            // After intersecting, the region holds only the part of the rotated outline inside
            // area. It is empty when the element lies completely outside area.
            region.Intersect(area);
            return !region.IsEmpty(graphics);
        }

        /// <summary>
        /// Applies an action to every selected element that is neither hidden nor fixed. The action
        /// works on clones, so the originals stay untouched until every action has succeeded. If
        /// any action returns false, the loop stops and nothing is applied. If any clone ends up
        /// entirely outside the page box, the matching originals are removed, the selection is
        /// cleared and the method returns; the other clones are not copied back in that case.
        /// Otherwise one undo is pushed and each clone is copied back onto its original.
        /// </summary>
        protected bool ApplyElementActionOnSelected(ElementActionDelegate elementActionDelegate)
        {
            bool ok = true;
            bool pictureNoParticipatingMoveition = false;
            ArrayList selectedToRemove = new ArrayList();
            Dictionary<TmplFileElement, TmplFileElement> chanes = new Dictionary<TmplFileElement, TmplFileElement>();
            // The Graphics object exists only for the Region.IsEmpty checks in Intersect and is
            // disposed once the loop ends.
            using (Graphics graphics = m_commonData.MainForm.picDisplayedPage1.CreateGraphics())
            {
                foreach (TmplFileElement element in m_selectedElements)
                {
                    // Hidden and fixed elements stay in place; the flag makes sure the user is
                    // told afterwards that some elements did not take part.
                    if (element.EditType == EditTypes.Hidden || element.EditType == EditTypes.Fixed)
                    {
                        pictureNoParticipatingMoveition = true;
                        continue;
                    }
                    TmplFileElement werkingElement = element.Clone();
                    if (!(ok = elementActionDelegate(werkingElement)))
                        break;
                    // Originals, not clones, are queued for removal, because they are the objects
                    // held by the page and the selection.
                    if (!Intersect(werkingElement, m_commonData.MainForm.picDisplayedPage1.ClientRectangle, graphics))
                        selectedToRemove.Add(element);
                    else
                        chanes.Add(element, werkingElement);
                }
            }
            if (ok && selectedToRemove.Count > 0)
            {
                // The selection is cleared before removing, so m_selectedElements holds no
                // elements that are no longer on the page.
                m_selectedElements.Clear();
                RemoveElements(selectedToRemove);
                DraggingDone();
                m_controlMode = ControlMode.Select;
                return true;
            }
            if (ok)
            {
                // The undo is pushed before any clone is copied back, so it captures the state
                // before the move, rotation or resize.
                m_commonData.PageData1.AddUndo();
                foreach (KeyValuePair<TmplFileElement, TmplFileElement> pair in chanes)
                {
                    // Copy writes the clone's values into the existing object, so references held
                    // elsewhere to the original see the change.
                    pair.Key.Copy(pair.Value);
                }
                if (pictureNoParticipatingMoveition)
                {
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10301), ApplicationTexts.Global.Text(13));
                }
                ElementsListUpdateElements(m_selectedElements, m_selectedElements);
            }
            return ok;
        }
        
        /// <summary>
        /// Moves the selected element into a background item at position. It succeeds only when
        /// exactly one element is selected, it is a PicInstance with a non-empty file name, it is
        /// neither hidden nor fixed, and the point is on an eligible border. Each check assigns ok,
        /// so the method returns false at the first one that fails.
        /// </summary>
        public bool MoveSelectedToBackground(Point position)
        {
            bool ok;
            if ((ok = m_selectedElements.Count == 1))
            {
                if ((ok = m_selectedElements[0] is PicInstance))
                {
                    PicInstance picInstance = m_selectedElements[0] as PicInstance;
                    if ((ok = !string.IsNullOrEmpty(picInstance.FileName)))
                    {
                        if ((ok = (picInstance.EditType != EditTypes.Hidden && picInstance.EditType != EditTypes.Fixed)))
                        {
                            if ((ok = MoveElementToBackground(position, picInstance)))
                            {
                                // The picture is now drawn as part of the background, so it is
                                // also removed from the elements list.
                                ElementsListRemoveElements(picInstance);
                            }
                        }
                    }
                }
            }
            return ok;
        }


        /// <summary>
        /// Turns a drag delta into an absolute point by offsetting m_downPoint. For example, a down
        /// point of (120, 80) with deltas (15, -5) tests (135, 75).
        /// </summary>
        public bool MoveSelectedToBackground(int incCx, int incCy)
        {
            return MoveSelectedToBackground(new Point(m_downPoint.X + incCx, m_downPoint.Y + incCy));
        }

        /// <summary>
        /// A drag first tries to drop the selection onto a background item border. Only when that
        /// fails are the selected elements moved by the delta, snapping to the main form's grid
        /// when snapping is on.
        /// </summary>
        public bool MoveSelected(int incCx, int incCy)
        {
            bool ok = false;
            if (!(ok = MoveSelectedToBackground(incCx, incCy)))
            {
                ok = ApplyElementActionOnSelected((element) => MoveElement(element, incCx, incCy, m_commonData.MainForm.Grid.Snap,
                                                       m_commonData.MainForm.Grid.Size, GetGridOffset(m_commonData.PageTemplate1, m_commonData.MainForm.Grid)));
            }
            return ok;
        }

        /// <summary>
        /// Rotation goes through ApplyElementActionOnSelected, so rotated elements whose outline
        /// leaves the page box are removed just as with moves.
        /// </summary>
        protected bool RotateSelected(int incRotate)
        {
            return ApplyElementActionOnSelected((element) => RotateElement(element, incRotate));
        }

        /// <summary>
        /// Resizing uses the current resize handle and the keep-proportions flag, with grid
        /// snapping; a resize that pushes an element fully off the page removes it.
        /// </summary>
        protected bool ResizeSelected(int incCx, int incCy)
        {
            return ApplyElementActionOnSelected((element) => ResizeElement(m_resizeHandle, element, incCx, incCy, m_keepProp, m_commonData.MainForm.Grid.Snap, m_commonData.MainForm.Grid.Size));
        }
        #endregion

        #region Rotate selected elements
        public bool RotateSelectedElements(int incRotate)
        {
            return RotateSelected(incRotate);
        }
        #endregion

        #region CTP
        // ******************** CTP *************
        public void SameSizeWidth()
        {
            // Needs a reference element and at least one other; with zero or one selected there is
            // nothing to match and no undo is pushed.
            if (m_selectedElements.Count <= 1) return;
            m_commonData.PageData1.AddUndo();

            // The first selected element is the size reference; every later one takes its width in
            // both pixel and Real fields, so the two units stay consistent.
            TmplFileElement basicTmpl = (TmplFileElement)m_selectedElements[0];
            for (int i = 1; i < m_selectedElements.Count; ++i)
            {
                TmplFileElement tmpl = (TmplFileElement)m_selectedElements[i];
                tmpl.Width = basicTmpl.Width;
                tmpl.WidthReal = basicTmpl.WidthReal;
            }
            m_commonData.MainForm.UpdateDisplayedSample();
        }

        /// <summary>
        /// Same as SameSizeWidth but for height: the first selected element's Height and HeightReal
        /// are copied to every other selected element.
        /// </summary>
        public void SameSizeHeight()
        {
            if (m_selectedElements.Count <= 1) return;
            m_commonData.PageData1.AddUndo();

            TmplFileElement basicTmpl = (TmplFileElement)m_selectedElements[0];
            for (int i = 1; i < m_selectedElements.Count; ++i)
            {
                TmplFileElement tmpl = (TmplFileElement)m_selectedElements[i];

                tmpl.Height = basicTmpl.Height;
                tmpl.HeightReal = basicTmpl.HeightReal;
            }
            m_commonData.MainForm.UpdateDisplayedSample();
        }

        /// <summary>
        /// Copies both dimensions from the first selected element. Positions are not changed, so
        /// each resized element keeps its Top and Left.
        /// </summary>
        public void SameSizeBoth()
        {
            if (m_selectedElements.Count <= 1) return;
            m_commonData.PageData1.AddUndo();

            TmplFileElement basicTmpl = (TmplFileElement)m_selectedElements[0];
            for (int i = 1; i < m_selectedElements.Count; ++i)
            {
                TmplFileElement tmpl = (TmplFileElement)m_selectedElements[i];

                tmpl.Height = basicTmpl.Height;
                tmpl.HeightReal = basicTmpl.HeightReal;
                tmpl.Width = basicTmpl.Width;
                tmpl.WidthReal = basicTmpl.WidthReal;
            }
            m_commonData.MainForm.UpdateDisplayedSample();
        }

        //Center in page V/H
        public void CenterInPageH()
        {
            // Centers the bounding box of the whole selection horizontally on the page, moving
            // every element by the same offset so their relative layout is kept.
            if (m_selectedElements.Count < 1) return;

            m_commonData.PageData1.AddUndo();
            TemplateFileSingle pageTemplate = m_commonData.PageTemplate1;
            AlbumPageType albumPageType = GeneralUtils.GetAlbumPageType(m_commonData.AlbumOrderData,
                                    m_commonData.AlbumData.AlbumTypeData, m_commonData.Page1);
            // Whether the page is a cover changes how ToPixelW converts Real units to pixels, so
            // it is found once before converting.
            bool isCoverType = GeneralUtils.IsAlbumCover(albumPageType);
            TmplFileElement element = (TmplFileElement)m_selectedElements[0];
            double left = element.LeftReal;
            double right = element.LeftReal + element.WidthReal;

            int index;
            TmplFileElement tmp;
            // Finds the union of all selected boxes in Real units. Index 0 repeats the seed
            // element, which does not change the result.
            for (index = 0; index < m_selectedElements.Count; ++index)
            {
                tmp = (TmplFileElement)m_selectedElements[index];
                if (left > tmp.LeftReal) left = tmp.LeftReal;
                if (right < tmp.LeftReal + tmp.WidthReal)
                    right = tmp.LeftReal + tmp.WidthReal;
            }

            // Example: with SizeX 300 and a box spanning 20..80, the width is 60, so newLeft =
            // (300 - 60) / 2 = 120 and acc = 100. The group then spans 120..180.
            double newLeft = (pageTemplate.SizeX - (right - left)) / 2;
            double acc = newLeft - left;
            for (int i = 0; i < m_selectedElements.Count; ++i)
            {
                tmp = (TmplFileElement)m_selectedElements[i];
                tmp.LeftReal += acc;
                // Only the left edge changes; the pixel Left is recomputed from the moved LeftReal
                // so both stay in step. Widths are untouched.
                tmp.Left = m_commonData.MainForm.AlbumIO.ToPixelW(tmp.LeftReal,
                                                                   pageTemplate.SizeX, isCoverType);
            }
            m_commonData.MainForm.UpdateDisplayedSample();
        }

        public void CenterInPageV()
        {
            if (m_selectedElements.Count < 1) return;

            // Vertical counterpart of CenterInPageH: the union box of the selection is centered in
            // SizeY and every element is shifted by the same amount.
            m_commonData.PageData1.AddUndo();
            TemplateFileSingle pageTemplate = m_commonData.PageTemplate1;
            AlbumPageType albumPageType = GeneralUtils.GetAlbumPageType(m_commonData.AlbumOrderData,
                                    m_commonData.AlbumData.AlbumTypeData, m_commonData.Page1);
            bool isCoverType = GeneralUtils.IsAlbumCover(albumPageType);
            TmplFileElement element = (TmplFileElement)m_selectedElements[0];
            double top = element.TopReal;
            double bottom = element.TopReal + element.HeightReal;
            int index;
            TmplFileElement tmp;
            for (index = 0; index < m_selectedElements.Count; ++index)
            {
                tmp = (TmplFileElement)m_selectedElements[index];
                if (top > tmp.TopReal) top = tmp.TopReal;
                if (bottom < tmp.TopReal + tmp.HeightReal)
                    bottom = tmp.TopReal + tmp.HeightReal;
            }
            // Example: with SizeY 200 and a box spanning 150..190, the height is 40, so newTop =
            // 80 and acc = -70. The group moves up to span 80..120.
            double newTop = (pageTemplate.SizeY - (bottom - top)) / 2;
            double acc = newTop - top;
            for (int i = 0; i < m_selectedElements.Count; ++i)
            {
                tmp = (TmplFileElement)m_selectedElements[i];
                tmp.TopReal += acc;
                tmp.Top = m_commonData.MainForm.AlbumIO.ToPixelH(tmp.TopReal,
                                                                   pageTemplate.SizeY, isCoverType);
            }
            m_commonData.MainForm.UpdateDisplayedSample();
        }

        //Center in page V/H
        public void CenterInPageInSpreadH()
        {
            // Treats the page as a two-page spread and centers the selection's union box within
            // one half of it, either the first or the second half depending on where the box's
            // centre lies now.
            if (m_selectedElements.Count < 1) return;

            m_commonData.PageData1.AddUndo();
            TemplateFileSingle pageTemplate = m_commonData.PageTemplate1;
            AlbumPageType albumPageType = GeneralUtils.GetAlbumPageType(m_commonData.AlbumOrderData,
                                    m_commonData.AlbumData.AlbumTypeData, m_commonData.Page1);
            bool isCoverType = GeneralUtils.IsAlbumCover(albumPageType);
            TmplFileElement element = (TmplFileElement)m_selectedElements[0];
            double left = element.LeftReal;
            double right = element.LeftReal + element.WidthReal;

            int index;
            TmplFileElement tmp;
            for (index = 0; index < m_selectedElements.Count; ++index)
            {
                tmp = (TmplFileElement)m_selectedElements[index];
                if (left > tmp.LeftReal) left = tmp.LeftReal;
                if (right < tmp.LeftReal + tmp.WidthReal)
                    right = tmp.LeftReal + tmp.WidthReal;
            }

            double center = (left + right) / 2;
            bool inOtherPage = false;
            // Compares the absolute value of the box centre with half of SizeX; past the middle,
            // the box belongs to the second half of the spread.
            if (Math.Abs(center) > pageTemplate.SizeX / 2) //new center is really in other page...
            {
                inOtherPage = true;
            }

            // First half: (SizeX/2 - width)/2 equals SizeX/4 - width/2, so the box is centred on
            // the first half's midpoint. Example: with SizeX 400 and a box at 10..50, the centre
            // is 30, so newLeft = (200 - 40) / 2 = 80 and the box's centre lands on 100.
            double newLeft = (pageTemplate.SizeX / 2 - (right - left)) / 2;
            if (inOtherPage)
            {
                // Second half is centred on three quarters of SizeX. Example: with SizeX 400 and a
                // box at 250..290, the centre is 270 > 200, so newLeft = 300 - 20 = 280 and acc =
                // 30.
                newLeft = pageTemplate.SizeX * 3 / 4 - (right - left) / 2;
            }
            double acc = newLeft - left;
            for (int i = 0; i < m_selectedElements.Count; ++i)
            {
                tmp = (TmplFileElement)m_selectedElements[i];
                tmp.LeftReal += acc;
                tmp.Left = m_commonData.MainForm.AlbumIO.ToPixelW(tmp.LeftReal,
                                                                   pageTemplate.SizeX, isCoverType);
            }
            m_commonData.MainForm.UpdateDisplayedSample();
        }

        public void CenterInPageInSpreadV()
        {
            // Vertical counterpart of CenterInPageInSpreadH: SizeY is split into two halves and
            // the union box is centred on the half that holds its current centre.
            if (m_selectedElements.Count < 1) return;

            m_commonData.PageData1.AddUndo();
            TemplateFileSingle pageTemplate = m_commonData.PageTemplate1;
            AlbumPageType albumPageType = GeneralUtils.GetAlbumPageType(m_commonData.AlbumOrderData,
                                    m_commonData.AlbumData.AlbumTypeData, m_commonData.Page1);
            bool isCoverType = GeneralUtils.IsAlbumCover(albumPageType);
            TmplFileElement element = (TmplFileElement)m_selectedElements[0];
            double top = element.TopReal;
            double bottom = element.TopReal + element.HeightReal;
            int index;
            TmplFileElement tmp;
            for (index = 0; index < m_selectedElements.Count; ++index)
            {
                tmp = (TmplFileElement)m_selectedElements[index];
                if (top > tmp.TopReal) top = tmp.TopReal;
                if (bottom < tmp.TopReal + tmp.HeightReal)
                    bottom = tmp.TopReal + tmp.HeightReal;
            }
            double center = (top + bottom) / 2;
            bool inOtherPage = false;
            if (Math.Abs(center) > pageTemplate.SizeY / 2) //new center is really in other page...
            {
                inOtherPage = true;
            }

            // First half: newTop puts the box's centre on SizeY/4. Example: with SizeY 400 and a
            // box at 20..60, newTop = (200 - 40) / 2 = 80, centred on 100.
            double newTop = (pageTemplate.SizeY / 2 - (bottom - top)) / 2;
            if (inOtherPage)
            {
                // Second half: the box's centre lands on three quarters of SizeY. With SizeY 400
                // and height 40, newTop = 300 - 20 = 280.
                newTop = pageTemplate.SizeY * 3 / 4 - (bottom - top) / 2;
            }
            double acc = newTop - top;
            for (int i = 0; i < m_selectedElements.Count; ++i)
            {
                tmp = (TmplFileElement)m_selectedElements[i];
                tmp.TopReal += acc;
                tmp.Top = m_commonData.MainForm.AlbumIO.ToPixelH(tmp.TopReal,
                                                                   pageTemplate.SizeY, isCoverType);
            }
            m_commonData.MainForm.UpdateDisplayedSample();
        }

        /// <summary>
        /// Removes element from templateFile and closes the gap in the stacking order. For example,
        /// with orders 0,1,2,3 and order 1 removed, the rest become 0,1,2. It assumes the orders
        /// are contiguous.
        /// </summary>
        private static void RemoveElement(TemplateFileSingle templateFile, TmplFileElement element)
        {
            templateFile.Elements.Remove(element);
            foreach (TmplFileElement necessary in templateFile.Elements)
            {
                if (necessary.Order > element.Order)
                {
                    --necessary.Order;
                }
            }
        }

        /// <summary>
        /// Makes picInstance's image the page background. First it applies scheme to the page's
        /// background; then it puts the picture's file into item bgItemIndex; then it removes the
        /// picture element from the page. It refuses pictures with no file name and hidden or fixed
        /// pictures. The scheme must be applied before indexing Items, because it can change the
        /// number of background items. For example, it can turn one item into two halves, and
        /// bgItemIndex refers to the layout after that change.
        /// </summary>
        public bool SetAsPageBackgrond(TemplateFileSingle templateFileSingle, int pageIndex, double[] scheme, int bgItemIndex, PicInstance picInstance)
        {
            bool ok = false;
            if ((ok = !string.IsNullOrEmpty(picInstance.FileName)))
            {
                if ((ok = (picInstance.EditType != EditTypes.Hidden && picInstance.EditType != EditTypes.Fixed)))
                {
                    ((PageData)m_commonData.PagesData[pageIndex]).AddUndo();
                    // Applies the scheme first; the item lookup below depends on the item list it
                    // produces.
                    if ((ok = m_commonData.MainForm.ActionsManager.SetMultipleBackgrond(templateFileSingle, pageIndex, scheme)))
                    {
                        if ((ok = m_commonData.MainForm.ActionsManager.SetMultipleBgItemImage(templateFileSingle.BgElement.Items[bgItemIndex], templateFileSingle,
                                                         pageIndex, picInstance.FileName)))
                        {
                            // The element is unselected before removal, so the selection does not
                            // keep a reference to an element no longer on the page.
                            UnSelectElement(picInstance);
                            RemoveElement(picInstance, templateFileSingle, pageIndex);
                        }
                    }
                    // The print warning check and the page sample refresh run only after both the
                    // background and the image were set.
                    if (ok)
                    {
                        m_commonData.MainForm.AlbumIO.CheckIfShouldWarnForPrint(templateFileSingle, pageIndex);
                        m_commonData.MainForm.UpdatePageSample(pageIndex);
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Same background steps as the PicInstance overload, but the image comes from
        /// albumPicFileData.Name and there is no element to unselect or remove. There is also no
        /// file-name check, and the undo is pushed before the scheme is applied.
        /// </summary>
        public bool SetAsPageBackgrond(TemplateFileSingle templateFileSingle, int pageIndex, double[] scheme, int bgItemIndex, AlbumPicFileData albumPicFileData)
        {
            bool ok = false;
            ((PageData)m_commonData.PagesData[pageIndex]).AddUndo();
            if ((ok = m_commonData.MainForm.ActionsManager.SetMultipleBackgrond(templateFileSingle, pageIndex, scheme)))
            {
                if ((ok = m_commonData.MainForm.ActionsManager.SetMultipleBgItemImage(templateFileSingle.BgElement.Items[bgItemIndex], templateFileSingle,
                                                 pageIndex, albumPicFileData.Name)))
                {
                    m_commonData.MainForm.AlbumIO.CheckIfShouldWarnForPrint(templateFileSingle, pageIndex);
                    m_commonData.MainForm.UpdatePageSample(pageIndex);
                }
            }
            return ok;
        }
        #endregion

    }
}
