/*
 * Computes print-mark background item rectangles as fractions of a bounds rectangle, draws them as
 * framed areas with centred labels, and picks the label text id for each item from the item count,
 * layout and reading direction. It also resizes template elements by dragging a handle while the
 * opposite corner or edge stays fixed on screen, even when the element is rotated, and changes an
 * element's rotation. The pixel-level ResizeElement converts mouse increments to real units and
 * runs the geometric ResizeElement on copies. It then writes back both the real and the pixel
 * coordinates. Hit testing first un-rotates the mouse point about the element centre, then checks
 * it against the body and the nine handle squares built from GetResizeHandlePoints. The code
 * shares m_selectedElements, m_commonData and the drawing fields, and caches
 * m_toleranceRectanglePen between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using System.Drawing.Printing;
using TelbeLia;

using System.IO;


using System.Globalization;

namespace AlbumMaker.Utils
{
    public partial class MouseEventsUtils
    {
        #region Font and Graphic tools

        #region Print Marks Placement

        /// <summary>
        /// Calculates the whole page background item rectangle
        /// </summary>
        /// <param name="rectangle"> bounds rectangle</param>
        /// <returns></returns>
        private Rectangle[] GetBgItemRectangleWholePage(Rectangle rectangle, TemplateFileSingle templateFileSingle)
        {
            // if top/bottom layout
            if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Horizontal)
            {
                // calculate the rectangles for the whole page items (e.g. for proofing)
                return new Rectangle[]
                {
                    this.GetBgItemRectangle(rectangle, 0, 0, 1, m_bgItemWholePageRelativeHeight),
                    this.GetBgItemRectangle(rectangle, 0, 1 - m_bgItemWholePageRelativeHeight, 1, m_bgItemWholePageRelativeHeight)
                };
            }
            // if left/right layout
            else if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Vertical)
            {
                // calculate the rectangles for the whole page items (e.g. for proofing)
                return new Rectangle[]
                {
                    this.GetBgItemRectangle(rectangle, 0, 0, m_bgItemWholePageRelativeHeight, 1),
                    this.GetBgItemRectangle(rectangle, 1 - m_bgItemWholePageRelativeHeight, 0, m_bgItemWholePageRelativeHeight, 1)
                };
            }

            // nothing to return
            return null;
        }

        /// <summary>
        /// Get a single background (e.g. print-mark item)  rectangle, according to specified bounds, chosen layout and item index
        /// </summary>
        /// <param name="rectangle">The bounds rectangle</param>
        /// <param name="itemIndex">The zero based index of the background item</param>
        /// <param name="withWholePageItem">Flag : does the result include the space for the whole page print marks item or not</param>
        /// <returns>The requested background item rectangle</returns>
        public Rectangle GetBgItemRectangle(Rectangle rectangle, TemplateFileSingle templateFileSingle, int itemIndex, bool withWholePageItem)
        {
            // if top/bottom layout
            if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Horizontal)
            {
                // In the horizontal layout the items sit side by side across the width, between
                // the two whole-page strips. Item N starts at the sum of RelativeWidth of items
                // 0..N-1. Example: widths 0.3, 0.4 and 0.3 with itemIndex 2 give an offset of 0.7
                // and a width of 0.3.
                double relativeY = 0;
                // Runs itemIndex times, so item 0 starts at offset 0; itemIndex must be a valid
                // index into Items.
                for (int index = 0; index < itemIndex; index++)
                {
                    relativeY = relativeY + templateFileSingle.BgElement.Items[index].RelativeWidth;
                }

                // Arguments are x, y, width and height as fractions, as in
                // GetBgItemRectangleWholePage. The accumulated offset is the x fraction. With a
                // whole-page item and m_bgItemWholePageRelativeHeight of 0.1, the item spans y 0.1
                // to 0.9, leaving the top and bottom strips free.
                return this.GetBgItemRectangle(rectangle,
                        relativeY,
                        withWholePageItem ? m_bgItemWholePageRelativeHeight : 0,
                        templateFileSingle.BgElement.Items[itemIndex].RelativeWidth,
                        withWholePageItem ? (1 - 2 * m_bgItemWholePageRelativeHeight) : 1);
            }
            // if left/right layout
            else if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Vertical)
            {
                // In the vertical layout the items are stacked down the height, so RelativeWidth
                // acts as each item's share of the height, and the running sum is the y offset.
                double relativeX = 0;
                for (int index = 0; index < itemIndex; index++)
                {
                    relativeX = relativeX + templateFileSingle.BgElement.Items[index].RelativeWidth;
                }

                // Mirrors the horizontal call with the axes swapped: the whole-page strips take
                // the left and right edges, and the accumulated offset and item share go to y and
                // height.
                return this.GetBgItemRectangle(rectangle,
                        withWholePageItem ? m_bgItemWholePageRelativeHeight : 0,
                        relativeX,
                        withWholePageItem ? (1 - 2 * m_bgItemWholePageRelativeHeight) : 1,
                        templateFileSingle.BgElement.Items[itemIndex].RelativeWidth);
            }

            // in case of error - return
            return Rectangle.Empty;
        }
        #endregion // Print Marks Placement

        #region "Print mark rectangles"
        // Print mark rectangles //

        /// <summary>
        /// Draws the outline of a rectangle inside its bounds with the given pen
        /// </summary>
        /// <param name="graphics"> The graphics object to draw with </param>
        /// <param name="rect"> The bounds of the outline </param>
        /// <param name="pen"> The pen to draw the outline with </param>
        /// <returns> The rectangle left inside the drawn outline </returns>
        private Rectangle DrawRectangle(Graphics graphics, Rectangle rect, Pen pen)
        {
            // Both widths are truncated to int, so a pen of width 3 gives halfPenWidth 1 and
            // penWidth 3.
            int halfPenWidth = (int)(pen.Width / 2);
            int penWidth = (int)pen.Width;

            // GDI+ centres the stroke on the path, so insetting the path by half the pen width
            // keeps the stroke inside rect. Example: rect (0,0,100,50) with a 3-wide pen draws the
            // path (1,1,97,47).
            graphics.DrawRectangle(pen, new Rectangle(rect.Left + halfPenWidth, rect.Top + halfPenWidth, rect.Width - penWidth, rect.Height - penWidth));

            // Returns the area inside the stroke, inset by a full pen width on each side:
            // (3,3,94,44) in the example above. Calling again on the result nests a second frame
            // inside the first.
            return new Rectangle(rect.Left + penWidth, rect.Top + penWidth, rect.Width - (int)(2 * pen.Width), rect.Height - (int)(2 * pen.Width));
        }

        /// <summary>
        /// Draws a rectangular item (on the printer canvas) with a text inside it
        /// </summary>
        /// <param name="graphics"> The graphics object to draw with (in this case - the printer graphics) </param>
        /// <param name="rectangle"> The rectangle item to draw </param>
        /// <param name="text"> The text to draw into the rectangle item </param>
        private void DrawMarkRectangle(Graphics graphics, Rectangle rectangle, string text)
        {
            // If the rectangle is empty - do nothing
            if (rectangle.IsEmpty) return;

            // Draw the rectangle
            graphics.FillRectangle(m_fillBrush, rectangle);
            // Rectangle is a struct, so this is an independent copy; the original is still needed
            // below to centre the text box.
            Rectangle rect2 = new Rectangle(rectangle.Location, rectangle.Size);
            // Draws an outer frame with m_pen and then a light grey frame inside it. rect2 ends up
            // as the interior left inside both frames, and it bounds the text.
            rect2 = this.DrawRectangle(graphics, rect2, m_pen);
            rect2 = this.DrawRectangle(graphics, rect2, System.Drawing.Pens.LightGray);

            if (text != string.Empty)
            {
                // Desine a string format for drawing the mark text inside
                StringFormat stringFormat = new StringFormat(m_commonData.AlbumData.AlbumTypeData.RightToLeft ?
                    (StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap) : StringFormatFlags.NoWrap);
                // Centring on both axes places the text in the middle of backgroundArea, whatever
                // direction flags are set.
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;

                // Check if the mark text should be drawn vertically
                SizeF textSizeInitial = graphics.MeasureString(text, m_font, int.MaxValue, stringFormat);
                // The width measured at unlimited layout width, with NoWrap, is the text's full
                // single-line length. It decides the orientation below.
                Size textSize = textSizeInitial.ToSize();
                // Turns the text only when it is too long for the interior width but shorter than
                // the interior height. Example: interior 40x200 and text width 120 goes vertical;
                // text width 250 stays horizontal because it would not fit either way.
                if (textSize.Width > rect2.Width && textSize.Width < rect2.Height)
                {
                    // OR-ing keeps the RightToLeft and NoWrap flags already set and adds vertical
                    // direction.
                    stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
                }

                // Calculate background area for text
                Size newTextSize = graphics.MeasureString(text, m_font, rect2.Size, stringFormat).ToSize();
                // The second measurement uses the chosen direction and is bounded by the interior
                // size, so it reflects the text as it will be drawn.
                Rectangle backgroundArea = new Rectangle();
                // The text box is padded by 10% in width and 20% in height, rounded by adding 0.5,
                // and capped at the interior size. Example: text 50x12 gives 55x14.
                backgroundArea.Width = Math.Min(rect2.Width, (int)((double)newTextSize.Width * 1.1 + 0.5));
                backgroundArea.Height = Math.Min(rect2.Height, (int)((double)newTextSize.Height * 1.2 + 0.5));
                // Centred on the outer rectangle. The frames are the same width on every side, so
                // this is also the centre of the interior. Example: outer (0,0,100,40) and box
                // 55x14 give location (22,13).
                backgroundArea.Location = new Point(rectangle.Left + (int)((rectangle.Width - backgroundArea.Width) / 2.0), rectangle.Top + (int)((rectangle.Height - backgroundArea.Height) / 2.0));

                // Draw the background
                graphics.FillRectangle(m_textBackBrush, backgroundArea);

                // Draw the mark text
                graphics.DrawString(text, m_font, m_textBrush, backgroundArea, stringFormat);
            }
        }



        #region Tolerance rectangle

        // draws the print-mark items' tolerance rectangle
        private void DrawToleranceRectangle(Graphics graphics, Rectangle rectangle, int tolerance)
        {
            // if the rectangle is empty - do nothing
            if (rectangle.IsEmpty) return;

            // If the rectangle is not large enough for the layered tolerance area - return
            if (rectangle.Width < tolerance || rectangle.Height < tolerance) return;

            // The pen is kept in m_toleranceRectanglePen and rebuilt only when there is none yet
            // or the tolerance has changed, so repeated draws with the same tolerance reuse it.
            if (m_toleranceRectanglePen == null || m_toleranceRectanglePen.Width != tolerance)
            {
                m_toleranceRectanglePen = new Pen(m_fillBrush, tolerance);
            }

            // A pen as wide as the tolerance, centred on a path inset by half of it, fills a band
            // of that width along the inside of each edge. Example: rect (0,0,100,60) with
            // tolerance 10 strokes the path (5,5,90,50), covering x 0..10 and 90..100. With an odd
            // tolerance, integer division shifts the inset down by one half pixel.
            graphics.DrawRectangle(m_toleranceRectanglePen,
                rectangle.Left + tolerance / 2,
                rectangle.Top + tolerance / 2,
                rectangle.Width - tolerance,
                rectangle.Height - tolerance);
        }
        #endregion // New (3/3/05) tolerance rectangle

        /// <summary>
        /// Gets the print-mark to draw, according to the page type chosen
        /// </summary>
        /// <param name="itemIndex"> The index of the print-mark item to get the text from</param>
        /// <returns></returns>
        public static String GetBgItemText(TemplateFileSingle templateFileSingle, int itemIndex, AlbumTypeData albumTypeData)
        {
            // Stays empty when the background is not the multiple-images type, when the item count
            // has no text set, or when itemIndex is outside the handled indices.
            string result = string.Empty;

            // if the item is a print mark:
            if (templateFileSingle.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages)
            {
                // Single item - it is the cover spine item
                if (templateFileSingle.BgElement.Items.Count == 1)
                    result = ApplicationTexts.Global.Text(10908);

                // Two items, split along the CURRENT axis
                else if (templateFileSingle.BgElement.Items.Count == 2)
                {
                    // With two items, the layout decides which pair of text ids is used. Index 0
                    // is the first item along the split axis, index 1 the second, and any other
                    // index stays empty.
                    if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Horizontal)
                    {
                        if (itemIndex == 0)
                            result = ApplicationTexts.Global.Text(10906);
                        else if (itemIndex == 1)
                            result = ApplicationTexts.Global.Text(10907);
                    }
                    else if (templateFileSingle.BgElement.Layout == BgFileElement.BackgroundLayout.Vertical)
                    {
                        // The vertical layout uses its own pair of ids in the same index order.
                        if (itemIndex == 0)
                            result = ApplicationTexts.Global.Text(61166);
                        else if (itemIndex == 1)
                            result = ApplicationTexts.Global.Text(61167);
                    }
                }
                // three item print mark marks: 3 per side with/without folding space
                else if (templateFileSingle.BgElement.Items.Count == 3)
                {
                    // Expresses the folding space as a fraction of the template width, rounded to
                    // 4 decimals, so it can be compared with an item's RelativeWidth. Example:
                    // FoldingSpace 10 and SizeX 400 give 0.025.
                    double folding_space_factor = Math.Round(albumTypeData.CoverMarks.FoldingSpace / templateFileSingle.SizeX, 4);

                    // Treats the first item as the folding space when its width matches that
                    // fraction within 0.0001 after rounding. Example: 0.02504 against 0.025 rounds
                    // to a difference of 0 and matches. A match selects the first id set; any
                    // other width selects the second.
                    if (Math.Abs(Math.Round(templateFileSingle.BgElement.Items[0].RelativeWidth - folding_space_factor, 4)) <= 1 / Math.Pow(10, 4))
                    {
                        // RightToLeft swaps the ids of the two outer items while the middle id
                        // stays fixed, so the labels follow the reading direction.
                        if (itemIndex == 0)
                            result = ApplicationTexts.Global.Text(albumTypeData.RightToLeft ? 56051 : 56050);
                        else if (itemIndex == 1)
                            result = ApplicationTexts.Global.Text(56052);
                        else if (itemIndex == 2)
                            result = ApplicationTexts.Global.Text(albumTypeData.RightToLeft ? 56050 : 56051);
                    }
                    else
                    {
                        // Same mirroring as the folding-space branch, but with the other three
                        // ids.
                        if (itemIndex == 0)
                            result = ApplicationTexts.Global.Text(albumTypeData.RightToLeft ? 56054 : 56053);
                        else if (itemIndex == 1)
                            result = ApplicationTexts.Global.Text(56055);
                        else if (itemIndex == 2)
                            result = ApplicationTexts.Global.Text(albumTypeData.RightToLeft ? 56053 : 56054);
                    }
                }
                // text for album full page cover/spine print marks
                else if (templateFileSingle.BgElement.Items.Count == 5)
                {

                    // Five items combine both id sets symmetrically. Items 0 and 4 use the first
                    // set's outer ids, items 1 and 3 the second set's outer ids, and item 2 the
                    // second set's middle id. RightToLeft swaps each outer pair.
                    if (itemIndex == 0)
                        result = ApplicationTexts.Global.Text(albumTypeData.RightToLeft ? 56051 : 56050);
                    else if (itemIndex == 1)
                        result = ApplicationTexts.Global.Text(albumTypeData.RightToLeft ? 56054 : 56053);
                    else if (itemIndex == 2)
                        result = ApplicationTexts.Global.Text(56055);
                    else if (itemIndex == 3)
                        result = ApplicationTexts.Global.Text(albumTypeData.RightToLeft ? 56053 : 56054);
                    else if (itemIndex == 4)
                        result = ApplicationTexts.Global.Text(albumTypeData.RightToLeft ? 56050 : 56051);
                }
                // not supported items count (no text)
                else
                {
                    // Any item count other than 1, 2, 3 or 5 gets no text.
                    result = string.Empty;
                }
            }

            // The id lookup goes through ApplicationTexts.Global.Text, so the returned string is
            // whatever that table holds.
            return result;
        }

        #endregion // "Print Mark Rectangles"

        #endregion // Font and Graphical Utilities

        #region Element Resize Utilities

        #region Resize Element

        /// <summary>
        /// Changes bounding box fitting to handle and delta movement
        /// </summary>
        /// <param name="resizeHandle">Resize handle</param>
        /// <param name="addX">X axes shift</param>
        /// <param name="addY">Y axes shift</param>
        /// <param name="keepProp">Keep proportion</param>
        /// <param name="snapToGrid">Snap to grid</param>
        /// <param name="gridSize">Grid size</param>
        /// <param name="l">Left</param>
        /// <param name="t">Top</param>
        /// <param name="w">Width</param>
        /// <param name="h">Height</param>
        /// <param name="a">Rotation angle in degrees</param>
        protected bool ResizeElement(ResizeHandle resizeHandle, double addX, double addY, bool keepProp, bool snapToGrid, SizeF gridSize,
            ref double l, ref double t, ref double w, ref double h, int a)
        {
            // No branch below changes this value. The caller's own check for positive width and
            // height is what rejects a collapsed box.
            bool resizeResult = true;
            // Snapping width and height to the grid separately would break the ratio, so keeping
            // proportions turns snapping off.
            if (keepProp)
            {
                snapToGrid = false;
            }

            // Rotation in radians. Reducing with % keeps the sign of a negative angle, which cos
            // and sin handle the same way.
            double angle = (a % 360) * Math.PI / 180.0;

            // Rotates the screen drag into the element's own axes, so addXn runs along its width
            // and addYn along its height. Example: at 90°, a drag of (0,10) gives addXn 10 and
            // addYn 0, widening the element.
            double addXn = addX * Math.Cos(angle) + addY * Math.Sin(angle);
            double addYn = (-addX * Math.Sin(angle)) + addY * Math.Cos(angle);
            // Width-to-height ratio taken before any change; keepProp corners use it to derive
            // height from the new width, so h must be non-zero.
            double proportion = w / h;

            // c is the box diagonal, angle1 the rotated direction of a half-diagonal, and (cx,cy)
            // the screen position of the corner that must stay fixed during the drag.
            double c;
            double angle1;
            double cx;
            double cy;

            switch (resizeHandle)
            {
                // The bottom-right corner is the anchor. asin(h/c) is the direction from the
                // centre to that corner, and adding the rotation puts it in screen space. After
                // resizing, the new top-left is rebuilt so that corner does not move.
                case ResizeHandle.TopLeft:
                    // получаем диагональ и её наклон под углом
                    // и центр bounding box
                    c = Math.Sqrt(w * w + h * h);
                    angle1 = Math.Asin(h / c) + angle;
                    cx = l + w / 2 + 0.5 * c * Math.Cos(angle1);
                    cy = t + h / 2 + 0.5 * c * Math.Sin(angle1);

                    // Dragging this handle left or up (negative addXn) enlarges the box. Example
                    // at 0°: box (0,0,100,50) dragged by (-20,-10) becomes 120x60.
                    w = w - addXn;
                    h = keepProp ? w / proportion : (h - addYn);

                    if (snapToGrid)
                    {
                        // Snapping runs before the repositioning, so the anchor stays fixed for
                        // the snapped size too.
                        this.SnapToGrid(ref w, ref h, gridSize);
                    }

                    c = Math.Sqrt(w * w + h * h);
                    angle1 = Math.Asin(h / c) + angle;
                    // Steps back half the new diagonal from the anchor to the new centre, then
                    // half the size to the unrotated top-left. In the example, l = 100 - 120 = -20
                    // and t = 50 - 60 = -10.
                    l = cx - 0.5 * c * Math.Cos(angle1) - w / 2;
                    t = cy - 0.5 * c * Math.Sin(angle1) - h / 2;

                    break;
                // Edge handles do nothing when proportions are kept, so only corner handles resize
                // proportionally.
                case ResizeHandle.Top:
                    if (!keepProp)
                    {
                        // получаем диагональ и её наклон под углом
                        // и центр bounding box
                        c = Math.Sqrt(w * w + h * h);
                        angle1 = Math.Asin(h / c) + angle;
                        cx = l + w / 2 + 0.5 * c * Math.Cos(angle1);
                        cy = t + h / 2 + 0.5 * c * Math.Sin(angle1);

                        // The anchor is still the bottom-right corner, and with the width
                        // unchanged the bottom edge stays fixed. Example at 0°: h 50 dragged by
                        // -10 gives h 60 and t -10, while l stays 0.
                        h = h - addYn;

                        if (snapToGrid)
                        {
                            this.SnapToGrid(ref w, ref h, gridSize);
                        }

                        c = Math.Sqrt(w * w + h * h);
                        angle1 = Math.Asin(h / c) + angle;
                        l = cx - 0.5 * c * Math.Cos(angle1) - w / 2;
                        t = cy - 0.5 * c * Math.Sin(angle1) - h / 2;
                    }
                    break;
                // The bottom-left corner is the anchor. The direction angle minus asin(h/c) points
                // from the centre to the top-right corner, so subtracting half the diagonal
                // reaches the opposite corner.
                case ResizeHandle.TopRight:
                    // получаем диагональ и её наклон под углом
                    // и центр bounding box
                    c = Math.Sqrt(w * w + h * h);
                    angle1 = angle - Math.Asin(h / c);
                    cx = l + w / 2 - 0.5 * c * Math.Cos(angle1);
                    cy = t + h / 2 - 0.5 * c * Math.Sin(angle1);

                    // Dragging right enlarges the width and dragging up enlarges the height.
                    // Example at 0°: box (0,0,100,50) dragged by (20,-10) becomes 120x60.
                    w = w + addXn;
                    h = keepProp ? w / proportion : (h - addYn);

                    if (snapToGrid)
                    {
                        this.SnapToGrid(ref w, ref h, gridSize);
                    }

                    c = Math.Sqrt(w * w + h * h);
                    angle1 = angle - Math.Asin(h / c);
                    // Steps forward from the anchor toward the new top-right, then back by half
                    // the size. In the example, l stays 0 and t becomes -10.
                    l = cx + 0.5 * c * Math.Cos(angle1) - w / 2;
                    t = cy + 0.5 * c * Math.Sin(angle1) - h / 2;

                    break;
                // Uses the same bottom-left anchor as TopRight, with only the width changing, so
                // the left edge stays in place.
                case ResizeHandle.Right:
                    if (!keepProp)
                    {
                        // получаем диагональ и её наклон под углом
                        // и центр bounding box
                        c = Math.Sqrt(w * w + h * h);
                        angle1 = angle - Math.Asin(h / c);
                        cx = l + w / 2 - 0.5 * c * Math.Cos(angle1);
                        cy = t + h / 2 - 0.5 * c * Math.Sin(angle1);

                        w = w + addXn;

                        if (snapToGrid)
                        {
                            this.SnapToGrid(ref w, ref h, gridSize);
                        }

                        c = Math.Sqrt(w * w + h * h);
                        angle1 = angle - Math.Asin(h / c);
                        l = cx + 0.5 * c * Math.Cos(angle1) - w / 2;
                        t = cy + 0.5 * c * Math.Sin(angle1) - h / 2;
                    }
                    break;
                // The top-left corner is the anchor, found by stepping back half the diagonal from
                // the centre. Growing toward bottom-right keeps l and t unchanged at 0°.
                case ResizeHandle.BottomRight:
                    // получаем диагональ и её наклон под углом
                    // и центр bounding box
                    c = Math.Sqrt(w * w + h * h);
                    angle1 = Math.Asin(h / c) + angle;
                    cx = l + w / 2 - 0.5 * c * Math.Cos(angle1);
                    cy = t + h / 2 - 0.5 * c * Math.Sin(angle1);

                    w = w + addXn;
                    h = keepProp ? w / proportion : (h + addYn);

                    if (snapToGrid)
                    {
                        this.SnapToGrid(ref w, ref h, gridSize);
                    }

                    c = Math.Sqrt(w * w + h * h);
                    angle1 = Math.Asin(h / c) + angle;
                    l = cx + 0.5 * c * Math.Cos(angle1) - w / 2;
                    t = cy + 0.5 * c * Math.Sin(angle1) - h / 2;

                    break;
                // Uses the top-left anchor with only the height changing, so the top edge stays
                // fixed.
                case ResizeHandle.Bottom:
                    if (!keepProp)
                    {
                        // получаем диагональ и её наклон под углом
                        // и центр bounding box
                        c = Math.Sqrt(w * w + h * h);
                        angle1 = Math.Asin(h / c) + angle;
                        cx = l + w / 2 - 0.5 * c * Math.Cos(angle1);
                        cy = t + h / 2 - 0.5 * c * Math.Sin(angle1);

                        h = h + addYn;

                        if (snapToGrid)
                        {
                            this.SnapToGrid(ref w, ref h, gridSize);
                        }

                        c = Math.Sqrt(w * w + h * h);
                        angle1 = Math.Asin(h / c) + angle;
                        l = cx + 0.5 * c * Math.Cos(angle1) - w / 2;
                        t = cy + 0.5 * c * Math.Sin(angle1) - h / 2;
                    }
                    break;
                // The top-right corner is the anchor. Dragging left (negative addXn) widens the
                // box, and dragging down widens its height.
                case ResizeHandle.BottomLeft:
                    // получаем диагональ и её наклон под углом
                    // и центр bounding box
                    c = Math.Sqrt(w * w + h * h);
                    angle1 = angle - Math.Asin(h / c);
                    cx = l + w / 2 + 0.5 * c * Math.Cos(angle1);
                    cy = t + h / 2 + 0.5 * c * Math.Sin(angle1);

                    w = w - addXn;
                    h = keepProp ? w / proportion : (h + addYn);

                    if (snapToGrid)
                    {
                        this.SnapToGrid(ref w, ref h, gridSize);
                    }

                    c = Math.Sqrt(w * w + h * h);
                    angle1 = angle - Math.Asin(h / c);
                    l = cx - 0.5 * c * Math.Cos(angle1) - w / 2;
                    t = cy - 0.5 * c * Math.Sin(angle1) - h / 2;

                    break;
                // Uses the top-right anchor with only the width changing, so the right edge stays
                // fixed while the left edge follows the mouse.
                case ResizeHandle.Left:
                    if (!keepProp)
                    {
                        // получаем диагональ и её наклон под углом
                        // и центр bounding box
                        c = Math.Sqrt(w * w + h * h);
                        angle1 = angle - Math.Asin(h / c);
                        cx = l + w / 2 + 0.5 * c * Math.Cos(angle1);
                        cy = t + h / 2 + 0.5 * c * Math.Sin(angle1);

                        w = w - addXn;

                        if (snapToGrid)
                        {
                            this.SnapToGrid(ref w, ref h, gridSize);
                        }

                        c = Math.Sqrt(w * w + h * h);
                        angle1 = angle - Math.Asin(h / c);
                        l = cx - 0.5 * c * Math.Cos(angle1) - w / 2;
                        t = cy - 0.5 * c * Math.Sin(angle1) - h / 2;
                    }
                    break;
            }
            // The new box comes back through the ref parameters; l and t describe the unrotated
            // box, which is then rotated about its own centre.
            return resizeResult;
        }

        /// <summary>
        /// Changes element bounding box fitting to handle and delta movement
        /// </summary>
        /// <param name="resizeHandle">Resize handle</param>
        /// <param name="element">Element</param>
        /// <param name="keepProp">Keep proportion</param>
        /// <param name="snapToGrid">Snap to grid</param>
        /// <param name="gridSize">Grid size</param>
        /// <returns>true if resizing without errors</returns>
        private bool ResizeElement(ResizeHandle resizeHandle, TmplFileElement element, int incCx, int incCy, bool keepProp, bool snapToGrid, SizeF gridSize)
        {
            // Becomes false when the new width or height is not positive.
            bool resizeResult = true;

            double newLeft;
            double newTop;
            double newWidth;
            double newHeight;

            double cx;
            double cy;
            // Passes the page picture box's client size, the template size and the pixel increment
            // to GetRealSize. The result is in the same units as the element's Real coordinates,
            // which the geometric resize works on.
            cx = GetRealSize(m_commonData.MainForm.picDisplayedPage1.ClientSize.Width, ((TemplateFile)m_commonData.PageTemplate1).SizeX, incCx);
            cy = GetRealSize(m_commonData.MainForm.picDisplayedPage1.ClientSize.Height, ((TemplateFile)m_commonData.PageTemplate1).SizeY, incCy);

            // Works on copies, so the element is left untouched when the result is rejected.
            newLeft = (double)element.LeftReal;
            newTop = (double)element.TopReal;
            newWidth = (double)element.WidthReal;
            newHeight = (double)element.HeightReal;

            // The assignment inside the condition stores the geometric result.
            if (resizeResult = this.ResizeElement(resizeHandle, cx, cy, keepProp, snapToGrid, gridSize,
                        ref newLeft, ref newTop, ref newWidth, ref newHeight, element.Rotate))
            {
                // Accepts only a box with positive width and height. Example: dragging the Right
                // handle left past the left edge makes newWidth negative, so the element keeps its
                // old bounds and false is returned.
                if (resizeResult = (newWidth > 0) && (newHeight > 0))
                {
                    // Each line stores the real value first, through the assignment expression,
                    // and then derives the pixel value from it, keeping the two in step. Left and
                    // Width use the horizontal scale; Top and Height use the vertical one.
                    element.Left = GetPixelSize(m_commonData.MainForm.picDisplayedPage1.ClientSize.Width, ((TemplateFile)m_commonData.PageTemplate1).SizeX, element.LeftReal = newLeft);
                    element.Top = GetPixelSize(m_commonData.MainForm.picDisplayedPage1.ClientSize.Height, ((TemplateFile)m_commonData.PageTemplate1).SizeY, element.TopReal = newTop);
                    element.Width = GetPixelSize(m_commonData.MainForm.picDisplayedPage1.ClientSize.Width, ((TemplateFile)m_commonData.PageTemplate1).SizeX, element.WidthReal = newWidth);
                    element.Height = GetPixelSize(m_commonData.MainForm.picDisplayedPage1.ClientSize.Height, ((TemplateFile)m_commonData.PageTemplate1).SizeY, element.HeightReal = newHeight);
                }
            }

            // The caller receives false when the new box was rejected.
            return resizeResult;
        }
        #endregion Resize Element

        /// <summary>
        /// Keeps the angle in 0..359. C# % keeps the sign of the dividend, hence the correction.
        /// Example: 350 + 20 gives 10, and 10 - 30 gives -20, corrected to 340.
        /// </summary>
        private int CalculateRotate(TmplFileElement element, int incRotate)
        {
            int newRotation = element.Rotate;

            newRotation = (element.Rotate + incRotate) % 360;
            if (newRotation < 0)
                newRotation = newRotation + 360;

            return newRotation;
        }

        /// <summary>
        /// Locked and hidden elements and the non-printable-area image keep their angle, but the
        /// method still reports true.
        /// </summary>
        private bool RotateElement(TmplFileElement element, int incRotate)
        {
            if (element.EditType == EditTypes.Locked || element.EditType == EditTypes.Hidden)
                return true;

            // Matches only the file name, case-insensitively with invariant culture, so the same
            // image in any folder is excluded.
            if (element is BmpInstance && string.Compare(Path.GetFileName((element as BmpInstance).Path), "NonPrintableArea.jpg", true, CultureInfo.InvariantCulture) == 0)
                return true;

            element.Rotate = this.CalculateRotate(element, incRotate);

            return true;
        }

        /// <summary>
        /// Builds nine handle points in unrotated pixel coordinates: the corners, the edge
        /// midpoints, and a rotate point ROTATE_POINT_OFFSET above the top centre. Example:
        /// (10,20,100,50) gives Top (60,20), Right (110,45) and Rotate (60, 20 minus the offset).
        /// Integer division truncates odd centres.
        /// </summary>
        private Dictionary<ResiazePoint,Point> GetResizeHandlePoints(int left, int top, int width, int height)
        {
            Dictionary<ResiazePoint,Point> handlePoints = new Dictionary<ResiazePoint,Point>();
            int centerX = left + width / 2;
            int right = left + width;
            int centerY = top + height / 2;
            int bottom = top + height;

            handlePoints.Add(ResiazePoint.TopLeft, new Point(left, top));
            handlePoints.Add(ResiazePoint.Top, new Point(centerX, top));
            handlePoints.Add(ResiazePoint.TopRight, new Point(right, top));
            handlePoints.Add(ResiazePoint.Right, new Point(right, centerY));
            handlePoints.Add(ResiazePoint.BottomRight, new Point(right, bottom));
            handlePoints.Add(ResiazePoint.Bottom, new Point(centerX, bottom));
            handlePoints.Add(ResiazePoint.BottomLeft, new Point(left, bottom));
            handlePoints.Add(ResiazePoint.Left, new Point(left, centerY));
            handlePoints.Add(ResiazePoint.Rotate, new Point(centerX, top - this.ROTATE_POINT_OFFSET));
            return handlePoints;
        }

        private Dictionary<ResiazePoint,Point> GetResizeHandlePoints(TmplFileElement element)
        {
            // Uses the element's pixel bounds, not its Real values.
            return GetResizeHandlePoints(element.Left, element.Top, element.Width,element.Height);
        }

        /// <summary>
        /// Turns each handle point into a square PaintUtils.m_resizeHandlePixelSize wide centred on
        /// it. Example: size 8 at (60,20) gives (56,16,8,8). A point exactly at the origin counts
        /// as Point.IsEmpty and yields Rectangle.Empty, which GetResizeHandle skips.
        /// </summary>
        private Dictionary<ResiazePoint, Rectangle> GetResizeHandleRectangles(int left, int top, int width, int height)
        {
            Dictionary<ResiazePoint, Rectangle> handleRectangles = new Dictionary<ResiazePoint, Rectangle>();
            Dictionary<ResiazePoint, Point> l_handlePoints = this.GetResizeHandlePoints(left, top, width, height);
            
            foreach (KeyValuePair<ResiazePoint, Point> point in l_handlePoints)
	        {
                handleRectangles.Add(point.Key,point.Value.IsEmpty == true ? Rectangle.Empty :
                    new Rectangle(point.Value.X - PaintUtils.m_resizeHandlePixelSize / 2,point.Value.Y - PaintUtils.m_resizeHandlePixelSize / 2, PaintUtils.m_resizeHandlePixelSize, PaintUtils.m_resizeHandlePixelSize));		
	        }
            return handleRectangles;
        }

        private Dictionary<ResiazePoint, Rectangle> GetResizeHandleRectangles(TmplFileElement element)
        {
            return GetResizeHandleRectangles(element.Left, element.Top, element.Width, element.Height);
        }

        /// <summary>
        /// Rotates the mouse point by minus the element's angle about its centre, so it can be
        /// tested against the unrotated body and handle rectangles. TransformPoints on a Point
        /// array rounds the result back to integers.
        /// </summary>
        private Point TransformMousePosition(TmplFileElement element, Point mousePosition)
        {
            Point[] l_Points = new Point[] { mousePosition };
            System.Drawing.Drawing2D.Matrix l_Matrix = new System.Drawing.Drawing2D.Matrix();
            l_Matrix.RotateAt(-1 * (float)element.Rotate, new PointF((float)(element.Left + element.Width / 2), (float)(element.Top + element.Height / 2)), System.Drawing.Drawing2D.MatrixOrder.Prepend);
            l_Matrix.TransformPoints(l_Points);
            return l_Points[0];
        }

        /// <summary>
        /// Tests the rotate handle first, then the handles clockwise from top-left. Where handle
        /// squares overlap on a small element, the earlier one wins: for an element narrower than
        /// the handle size, a point in both TopLeft and Top returns TopLeft.
        /// </summary>
        private ResizeHandle GetResizeHandle(TmplFileElement element, Point mousePosition)
        {
            Point point = TransformMousePosition(element, mousePosition);
            Dictionary<ResiazePoint, Rectangle> l_handleRectangles = GetResizeHandleRectangles(element);

            if (!l_handleRectangles[ResiazePoint.Rotate].IsEmpty && l_handleRectangles[ResiazePoint.Rotate].Contains(point))
            {
                return ResizeHandle.Rotate;
            }
            else if (!l_handleRectangles[ResiazePoint.TopLeft].IsEmpty && l_handleRectangles[ResiazePoint.TopLeft].Contains(point))
            {
                return ResizeHandle.TopLeft;
            }
            else if (!l_handleRectangles[ResiazePoint.Top].IsEmpty && l_handleRectangles[ResiazePoint.Top].Contains(point))
            {
                return ResizeHandle.Top;
            }
            else if (!l_handleRectangles[ResiazePoint.TopRight].IsEmpty && l_handleRectangles[ResiazePoint.TopRight].Contains(point))
            {
                return ResizeHandle.TopRight;
            }
            else if (!l_handleRectangles[ResiazePoint.Right].IsEmpty && l_handleRectangles[ResiazePoint.Right].Contains(point))
            {
                return ResizeHandle.Right;
            }
            else if (!l_handleRectangles[ResiazePoint.BottomRight].IsEmpty && l_handleRectangles[ResiazePoint.BottomRight].Contains(point))
            {
                return ResizeHandle.BottomRight;
            }
            else if (!l_handleRectangles[ResiazePoint.Bottom].IsEmpty && l_handleRectangles[ResiazePoint.Bottom].Contains(point))
            {
                return ResizeHandle.Bottom;
            }
            else if (!l_handleRectangles[ResiazePoint.BottomLeft].IsEmpty && l_handleRectangles[ResiazePoint.BottomLeft].Contains(point))
            {
                return ResizeHandle.BottomLeft;
            }
            else if (!l_handleRectangles[ResiazePoint.Left].IsEmpty && l_handleRectangles[ResiazePoint.Left].Contains(point))
            {
                return ResizeHandle.Left;
            }
            return ResizeHandle.None;
        }

        /// <summary>
        /// Resize handles lie partly outside the body, so they count only for an element already
        /// selected; an unselected element responds only inside its body. Rectangle.Contains
        /// excludes the right and bottom edges.
        /// </summary>
        private bool IsMouseHover(TmplFileElement element, Point mousePosition, bool asSelectedElement)
        {
            bool isMouseAtPoint = false;
            Point point = TransformMousePosition(element, mousePosition);
            Rectangle bodyRect = new Rectangle(element.Left, element.Top, element.Width, element.Height);

            // check the body of the element
            if(!(isMouseAtPoint = bodyRect.Contains(point)))
            {
                // check if the element has already been selected. 
                // In order to verify if the mouse point is located on some of its resize handles
                if (asSelectedElement)
                {
                    Dictionary<ResiazePoint,Rectangle> l_handleRectangles = GetResizeHandleRectangles(element);
                    // Covers all nine handles, including the rotate handle above the element.
                    foreach (KeyValuePair<ResiazePoint, Rectangle> rect in l_handleRectangles)
                    {
                        if (isMouseAtPoint = rect.Value.Contains(point))
                        {
                            break;
                        }
                    }
                }
            }
            return isMouseAtPoint;
        }

        /// <summary>
        /// Returns null for a null template or when nothing is under the point. Locked elements are
        /// skipped unless the user is a lab user.
        /// </summary>
        private TmplFileElement FindElementUnderMousePoint(TemplateFileSingle template, Point mousePoint)
        {
            TmplFileElement selectedElement = null;

            if (template != null)
            {
                foreach (TmplFileElement element in template.Elements)
                {
                    if ((!m_commonData.IsLabUser && element.EditType == EditTypes.Locked))
                        continue;

                    // Passing the element's selection state lets a selected element be hit on its
                    // handles as well as its body.
                    if (this.IsMouseHover(element, mousePoint, m_selectedElements.Contains(element)))
                    {
                        // Among overlapping hits, a selected element beats an unselected one, and
                        // between two of the same state the higher Order wins. Equal Order keeps
                        // the element found first. Example: unselected A with Order 3 and selected
                        // B with Order 1 give B.
                        if (selectedElement == null)
                        {
                            selectedElement = element;
                        }
                        else if (m_selectedElements.Contains(selectedElement) && m_selectedElements.Contains(element))
                        {
                            // Two selected elements
                            selectedElement = (selectedElement.Order < element.Order) ? element : selectedElement;
                        }
                        else if (m_selectedElements.Contains(selectedElement) && !m_selectedElements.Contains(element))
                        {
                            // Leave first already selected element
                        }
                        else if (!m_selectedElements.Contains(selectedElement) && m_selectedElements.Contains(element))
                        {
                            // Take second already selected element
                            selectedElement = element;
                        }
                        else
                        {
                            // Selection of two unselected overlapped elements. Selecting upper element
                            selectedElement = (selectedElement.Order < element.Order) ? element : selectedElement;
                        }
                    }
                }
            }

            // The chosen element may be one already in m_selectedElements; the caller decides
            // whether to change the selection.
            return selectedElement;
        }

        #endregion Element Resize Utilities
    }
}
