/*
 * Draws the scaled previews in the album-type dialog and keeps the album's finishing-method list
 * in step with a list editor. PaintPreview fits a page into a preview control, converts margins,
 * bleed and cut-mark settings from page units to pixels, and mirrors them for the right page of a
 * spread. It hands any margin text to DrawMarginTextPreview. CoverPreviewPaint does the same for
 * the cover previews. The remaining handlers show the template-stretch sample image, enable the
 * template options, reset the stored layout, and open the finishing-method editor. Edits from that
 * editor are applied through SyncToDictionary, which runs its remove, rename and add passes in
 * that order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using AlbumMaker.Utils;

namespace AlbumMaker.Config
{
    public partial class DefineAlbumTypeDLG : Form
    {
		/// <summary>
		/// Scales the page to the largest rectangle of the page's aspect ratio that fits the
		/// control and centres it. Every page-unit setting is converted to pixels by that same
		/// scale. When right is true, the horizontal settings and the corner flags are swapped, so
		/// the right page of a spread shows the left page's layout mirrored.
		/// </summary>
		private void PaintPreview(int previewCtlWidth, int previewCtlHeight, 
            double pageWidth, double pageHeight, PaintEventArgs e, bool right)
		{
			double w = 0;
			double h = 0;
			double x = 0;
			double y = 0;
			double offsetX = 0;
			double offsetY = 0;
			double borderX2 = 0;
			double borderY2 = 0;
			double locX = 0;
			double locY = 0;
			double dimLeft = 0;
			double dimTop = 0;
			double dimRight = 0;
			double dimBottom = 0;
			double pixelFullBleedLeft = 0;
			double pixelFullBleedTop = 0;
			double locX_dim = 0;
			double locY_dim = 0;
			bool showTopLeftCutMark = false;
			bool showTopRightCutMark = false;
			bool showBottomLeftCutMark = false;
			bool showBottomRightCutMark = false;
			// Every conversion below divides by pageWidth or pageHeight, so a zero size returns
			// before anything is drawn.
			if(pageWidth == 0 || pageHeight == 0)
				return;  //avoid divide by zero
			
			// For example, a 200x100 control has pageRatio 0.5. A 10x8 page has ratio 0.8, so the
			// height limits: h=100, w=125, x=37.5, y=0. A 10x2 page has ratio 0.2, so the width
			// limits: w=200, h=40, y=30.
			double pageRatio = previewCtlHeight / (double)previewCtlWidth;
			double ratio = pageHeight / pageWidth;
			if(pageRatio > ratio)
			{
				w = previewCtlWidth;
				h = ratio * w;
			}
			else
			{
				h = previewCtlHeight;
				w = 1.0 / ratio * h;
			}

			y = (previewCtlHeight - h) / 2;
			x = (previewCtlWidth - w) / 2;
			// offsetX and offsetY are the left and top margins in pixels, and borderX2 and
			// borderY2 are the right and bottom margins. For example, a left margin of 1 on a page
			// 10 wide with w=125 gives offsetX 12.5.
			offsetX = (m_leftMargin / pageWidth) * w;
			borderX2 = (m_rightMargin / pageWidth) * w;
			borderY2 = (m_bottomMargin / pageHeight) * h;
			offsetY = (m_topMargin / pageHeight) * h;
			// On the right page the inner and outer horizontal margins trade places. The top and
			// bottom margins stay as they are.
			if(right)
			{
				//reverse the margins
				double temp;
				temp = offsetX;
				offsetX = borderX2;
				borderX2 = temp;
			}
			// These are the cut-mark distances from the margin corners: locX and locX_dim
			// horizontally, locY and locY_dim vertically. The dim values below are the stroke
			// lengths of each mark.
			locX = (m_leftPos / pageWidth) * w;
			locX_dim = (m_rightPos / pageWidth) * w;
			locY = (m_topPos / pageHeight) * h;
			locY_dim = (m_bottomPos / pageHeight) * h;

			dimLeft = (m_leftDim / pageWidth) * w;
			dimRight = (m_rightDim / pageWidth) * w;
			dimTop = (m_topDim / pageHeight) * h;
			dimBottom = (m_bottomDim / pageHeight) * h;
			showTopLeftCutMark = m_showTopLeft;
			showTopRightCutMark = m_showTopRight;
			showBottomLeftCutMark = m_showBottomLeft;
			showBottomRightCutMark = m_showBottomRight;

			// w/pageWidth equals h/pageHeight because the aspect ratio is kept, so both values
			// come out the same apart from rounding.
			pixelFullBleedLeft = (m_fullBleedSize / pageWidth) * w;
			pixelFullBleedTop = (m_fullBleedSize / pageHeight) * h;

			if(right)
			{
				// reverse the above settings for the right page of the spread
				double temp; 
				bool b;

				// reverse the cut mark dim and pos properties
				temp = locX; 
				locX = locX_dim; 
				locX_dim = temp;
				b = m_showTopLeft;
				showTopLeftCutMark = m_showTopRight;
				showTopRightCutMark = b;
				b = m_showBottomLeft;
				showBottomLeftCutMark = m_showBottomRight;
				showBottomRightCutMark = b;
			}
			// Only the left and right border anchors are mirrored for the right page. Top and
			// bottom anchors keep their place.
			AnchorTypes locType = m_locType;
			if(right)
			{
				if(m_locType == AnchorTypes.AnchorPoint_LeftPageBorder)
				{
					locType = AnchorTypes.AnchorPoint_RightPageBorder;
				}
				else if(m_locType == AnchorTypes.AnchorPoint_RightPageBorder)
				{
					locType = AnchorTypes.AnchorPoint_LeftPageBorder;
				}
			}
            
            // The white page and its outline are drawn only when some margin is nonzero. With all
            // four margins at zero, the blue area alone covers the page rectangle.
            if(offsetX != 0 || offsetY != 0 || borderX2 != 0 || borderY2 != 0)
			{
				e.Graphics.FillRectangle(m_whiteBrush, (int)x, (int)y, (int)w, (int)h);
				e.Graphics.DrawLine(m_drawLineHorizontal, new Point((int)x, (int)y), new Point((int)(x + w), (int)y));
				e.Graphics.DrawLine(m_drawLineHorizontal, new Point((int)x, (int)(y + h - 1)), new Point((int)(x + w), (int)(y + h - 1)));
				e.Graphics.DrawLine(m_drawLineVertical, new Point((int)x, (int)y), new Point((int)x, (int)(y + h)));
				e.Graphics.DrawLine(m_drawLineVertical, new Point((int)(x + w - 1), (int)y - 1), new Point((int)(x + w - 1), (int)(y + h - 1)));
			}

            
			// Without full bleed, the blue printable area is the page minus the four margins.
			if(!m_fullBleed)
			{
                e.Graphics.FillRectangle(m_blueBrush, (int)(x + offsetX), (int)(y + offsetY), (int)(w - offsetX - borderX2), (int)(h - offsetY - borderY2));
                e.Graphics.DrawRectangle(m_grayPen, (int)(x + offsetX), (int)(y + offsetY), (int)(w - offsetX - borderX2), (int)(h - offsetY - borderY2));

                // For DoulbeCover and AlbumSpread, a dashed vertical line marks the middle of the
                // printable area. It is inset 2 pixels at the top and bottom.
                if(SelectedProductType == AlbumProductTypes.DoulbeCover || 
                    SelectedProductType == AlbumProductTypes.AlbumSpread)    //Dual Cover and Spread
                {
                    e.Graphics.DrawLine(m_dashedLineVerticalBlue, new Point((int)(x + offsetX + (w-offsetX - borderX2)/2), (int)(y + offsetY+2)), new Point((int)(x + offsetX + (w-offsetX - borderX2)/2), (int)(y + h - borderY2-2)));
                }
			}
			else
			{
                // With full bleed, the printable area grows by the bleed on every side. It starts
                // pixelFullBleed earlier and is twice pixelFullBleed larger. For example, with
                // offsetX 12.5 and a bleed of 2.5 it starts at x+10 and is 5 pixels wider.
                e.Graphics.FillRectangle(m_blueBrush, (int)(x + offsetX - pixelFullBleedLeft), (int)(y + offsetY - pixelFullBleedTop), (int)(w - offsetX - borderX2 + 2*pixelFullBleedLeft), (int)(h - offsetY - borderY2 + 2*pixelFullBleedTop));
                e.Graphics.DrawRectangle(m_grayPen, (int)(x + offsetX - pixelFullBleedLeft), (int)(y + offsetY - pixelFullBleedTop), (int)(w - offsetX - borderX2 + 2*pixelFullBleedLeft), (int)(h - offsetY - borderY2 + 2*pixelFullBleedTop));

                if(SelectedProductType == AlbumProductTypes.DoulbeCover || 
                    SelectedProductType == AlbumProductTypes.AlbumSpread)    //Dual Cover and Spread
                {
                    e.Graphics.DrawLine(m_dashedLineVerticalBlue, new Point((int)(x + offsetX + (w-offsetX - borderX2)/2), (int)(y + offsetY-pixelFullBleedTop+2)), new Point((int)(x + offsetX + (w-offsetX - borderX2)/2), (int)(y + h - borderY2+ (int)pixelFullBleedTop-2)));
                }
			}

			// Points 1 to 4 are the margin corners: top-left, bottom-left, top-right,
			// bottom-right.
			Point point1 = new Point((int)(x + offsetX), (int)(y + offsetY));
			Point point2 = new Point((int)(x + offsetX), (int)(y + h - borderY2));
			Point point3 = new Point((int)(x + w - borderX2), (int)(y + offsetY));
			Point point4 = new Point((int)(x + w - borderX2), (int)(y + h - borderY2));

			// Points 5 to 8 are the same corners pushed outward by the cut-mark positions. The
			// left corners move left by locX, the right corners right by locX_dim, the top corners
			// up by locY and the bottom corners down by locY_dim.
			Point point5 = new Point((int)(x + offsetX - locX), (int)(y + offsetY - locY));
			Point point6 = new Point((int)(x + offsetX - locX), (int)(y + h - borderY2 + locY_dim));
			Point point7 = new Point((int)(x + w - borderX2 + locX_dim), (int)(y + offsetY - locY));
			Point point8 = new Point((int)(x + w - borderX2 + locX_dim), (int)(y + h - borderY2 + locY_dim));

			// With full bleed the marks sit exactly on the margin corners and the position values
			// are not used. Otherwise they sit on points 5 to 8. Each mark is a cross of four
			// strokes: the stroke pointing away from the page uses dimTop vertically and dimLeft
			// horizontally, and the stroke pointing inward uses dimBottom and dimRight.
			if(this.m_fullBleed)
			{
				if(showTopLeftCutMark)
				{
					e.Graphics.DrawLine(m_drawCutMarksVertical, point1, new Point((int)(x + offsetX), (int)(y + offsetY - dimTop)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point1, new Point((int)(x + offsetX - dimLeft), (int)(y + offsetY)));
					e.Graphics.DrawLine(m_drawCutMarksVertical, point1, new Point((int)(x + offsetX), (int)(y + offsetY + dimBottom)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point1, new Point((int)(x + offsetX + dimRight), (int)(y + offsetY)));
				}
				// At the bottom corners the dimTop stroke goes down, away from the page, and the
				// dimBottom stroke goes up.
				if(showBottomLeftCutMark)
				{
					//bottom line of rectangle
					e.Graphics.DrawLine(m_drawCutMarksVertical, point2, new Point((int)(x + offsetX), (int)(y + h - borderY2 - dimBottom)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point2, new Point((int)(x + offsetX - dimLeft), (int)(y + h - borderY2)));
					e.Graphics.DrawLine(m_drawCutMarksVertical, point2, new Point((int)(x + offsetX), (int)(y + h - borderY2 + dimTop)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point2, new Point((int)(x + offsetX + dimRight), (int)(y + h - borderY2)));
				}
				// At the right corners the dimLeft stroke goes right, away from the page, and the
				// dimRight stroke goes left.
				if(showTopRightCutMark)
				{
					e.Graphics.DrawLine(m_drawCutMarksVertical, point3, new Point((int)(x + w - borderX2), (int)(y + offsetY - dimTop)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point3, new Point((int)(x + w - borderX2 + dimLeft), (int)(y + offsetY)));
					e.Graphics.DrawLine(m_drawCutMarksVertical, point3, new Point((int)(x + w - borderX2), (int)(y + offsetY + dimBottom)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point3, new Point((int)(x + w - borderX2 - dimRight), (int)(y + offsetY)));
				}
				if(showBottomRightCutMark)
				{
					//bottom line of rectangle
					e.Graphics.DrawLine(m_drawCutMarksVertical, point4, new Point((int)(x + w - borderX2), (int)(y + h - borderY2 + dimTop)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point4, new Point((int)(x + w - borderX2 + dimLeft), (int)(y + h - borderY2)));
					e.Graphics.DrawLine(m_drawCutMarksVertical, point4, new Point((int)(x + w - borderX2), (int)(y + h - borderY2 - dimBottom)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point4, new Point((int)(x + w - borderX2 - dimRight), (int)(y + h - borderY2)));
				}
			}
			else
			{
				// The same four strokes are drawn here, starting from the offset corners instead
				// of the margin corners.
				if(showTopLeftCutMark)
				{
					//add x diff and y
					e.Graphics.DrawLine(m_drawCutMarksVertical, point5, new Point((int)(x + offsetX - locX), (int)(y + offsetY - locY - dimTop)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point5, new Point((int)(x + offsetX - locX - dimLeft), (int)(y + offsetY - locY)));
					e.Graphics.DrawLine(m_drawCutMarksVertical, point5, new Point((int)(x + offsetX - locX), (int)(y + offsetY - locY + dimBottom)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point5, new Point((int)(x + offsetX - locX + dimRight), (int)(y + offsetY - locY)));
				}
				if(showBottomLeftCutMark)
				{
					//bottom line of rectangle
					e.Graphics.DrawLine(m_drawCutMarksVertical, point6, new Point((int)(x + offsetX - locX), (int)(y + h - borderY2 + locY_dim + dimTop)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point6, new Point((int)(x + offsetX - locX - dimLeft), (int)(y + h - borderY2 + locY_dim)));
					e.Graphics.DrawLine(m_drawCutMarksVertical, point6, new Point((int)(x + offsetX - locX), (int)(y + h - borderY2 + locY_dim - dimBottom)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point6, new Point((int)(x + offsetX - locX + dimRight), (int)(y + h - borderY2 + locY_dim)));
				}
				if(showTopRightCutMark)
				{
					e.Graphics.DrawLine(m_drawCutMarksVertical, point7, new Point((int)(x + w - borderX2 + locX_dim), (int)(y + offsetY - locY - dimTop)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal,point7, new Point((int)(x + w - borderX2 + locX_dim + dimLeft), (int)(y + offsetY - locY)));
					e.Graphics.DrawLine(m_drawCutMarksVertical, point7, new Point((int)(x + w - borderX2 + locX_dim), (int)(y + offsetY - locY + dimBottom)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point7, new Point((int)(x + w - borderX2 + locX_dim - dimRight), (int)(y + offsetY - locY)));
				}
				if(showBottomRightCutMark)
				{
					//bottom line of rectangle
					e.Graphics.DrawLine(m_drawCutMarksVertical, point8, new Point((int)(x + w - borderX2 + locX_dim), (int)(y + h - borderY2 + locY_dim + dimTop)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point8, new Point((int)(x + w - borderX2 + locX_dim + dimLeft), (int)(y + h - borderY2 + locY_dim)));
					e.Graphics.DrawLine(m_drawCutMarksVertical, point8, new Point((int)(x + w - borderX2 + locX_dim), (int)(y + h - borderY2 + locY_dim - dimBottom)));
					e.Graphics.DrawLine(m_drawCutMarksHorizontal, point8, new Point((int)(x + w - borderX2 + locX_dim - dimRight), (int)(y + h - borderY2 + locY_dim)));
				}
			}

			string drawText = "";
			double pixelHorizontalDir = 0;
			double pixelVerticalDir = 0;
			// Margin text is drawn only when margin printing is on and the text is not empty. The
			// box passed on is the whole page rectangle, not the margin rectangle. The two
			// direction values start at 0 and are computed inside DrawMarginTextPreview.
			if(m_marginPrint && this.m_textOutput != "")
			{
				drawText = m_textOutput;
				Font font = new Font("Arial", 6);
				if(SelectedProductType == AlbumProductTypes.AlbumSpread)
				{
					// For a spread with a side anchor, the text goes on both outer edges of the
					// whole spread, whichever side was chosen.
					if(locType == AnchorTypes.AnchorPoint_LeftPageBorder
						|| locType == AnchorTypes.AnchorPoint_RightPageBorder) //the spread case - split to 2 pages and first one get the horizontal margin
					{
						DrawMarginTextPreview(e.Graphics, AnchorTypes.AnchorPoint_LeftPageBorder, m_alignType,
							font, drawText, y, x, w, h, pixelHorizontalDir, pixelVerticalDir);
						DrawMarginTextPreview(e.Graphics, AnchorTypes.AnchorPoint_RightPageBorder, m_alignType,
							font, drawText, y, x, w, h, pixelHorizontalDir, pixelVerticalDir);
					}
					else if(locType == AnchorTypes.AnchorPoint_TopPageBorder
						|| locType == AnchorTypes.AnchorPoint_BottomPageBorder)//the spread case - split to 2 pages and first one get the horizontal margin
					{
						// With a top or bottom anchor, the spread is split into two halves of
						// width w/2 and the text is placed in each half.
						DrawMarginTextPreview(e.Graphics, locType, m_alignType,
							font, drawText, y, x, w/2, h, pixelHorizontalDir, pixelVerticalDir);
						DrawMarginTextPreview(e.Graphics, locType, m_alignType,
							font, drawText, y, x + w/2, w/2, h, pixelHorizontalDir, pixelVerticalDir);
					}
				}
				else
				{
					DrawMarginTextPreview(e.Graphics, locType, m_alignType,
						font, drawText, y, x, w, h, pixelHorizontalDir, pixelVerticalDir);
				}
			}
		}

        /// <summary>
        /// Trims the text to fit, works out its start position from the alignment, then draws it
        /// along the chosen border. Left and right anchors rotate the text so that it runs from
        /// bottom to top.
        /// </summary>
        private void DrawMarginTextPreview(Graphics graphics, AnchorTypes locType, TextAlignTypes alignType, Font font, string textOutput, 
            double pixelTop, double pixelLeft, double pixelWidth, double pixelHeight , double pixelHorizontalDir, double pixelVerticalDir)
        {
			SizeF pixelsSize = graphics.MeasureString(textOutput, font);

			//trancate the text if necessary
			double maxLen = pixelHeight;
			// Text on a top or bottom border runs across the box, so it must fit the width.
			// Rotated side text must fit the height.
			if(locType == AnchorTypes.AnchorPoint_TopPageBorder || locType == AnchorTypes.AnchorPoint_BottomPageBorder)
			{
				maxLen = pixelWidth;
			}
			// Removes one character at a time from the end and measures again until the text fits.
			while(pixelsSize.Width > maxLen)
			{
				textOutput = textOutput.Substring(0, textOutput.Length - 1);
				pixelsSize = graphics.MeasureString(textOutput, font);
			}

			// Each alignment sets both the horizontal start, used by top and bottom anchors, and
			// the vertical start, used by the rotated side text. If none of the three alignments
			// matches, both keep the values passed in.
			if(alignType == TextAlignTypes.TextAlignType_Left)
			{
				pixelHorizontalDir = (int)pixelLeft;
				pixelVerticalDir = (int)(pixelTop + pixelHeight);
			}
			// The vertical value is where the rotated text begins, at its lower end. For example,
			// a box height of 100 and a text width of 40 give top+30+40 = top+70, so the text
			// covers top+30 to top+70.
			if(alignType == TextAlignTypes.TextAlignType_Center)
			{
				//the Center requested do not consider the margins when center is in top and bottom
				pixelHorizontalDir = (int)(pixelLeft + (pixelWidth - pixelsSize.Width)/2);
				pixelVerticalDir = (int)(pixelTop + (pixelHeight - pixelsSize.Width)/2 + pixelsSize.Width);
			}
			// For side text, right alignment starts the text at top+text width, so it ends at the
			// top edge.
			if(alignType == TextAlignTypes.TextAlignType_Right)
			{
				pixelHorizontalDir = (int)(pixelLeft + pixelWidth - pixelsSize.Width);
				pixelVerticalDir = (int)(pixelTop + pixelsSize.Width);
			}
			if(locType == AnchorTypes.AnchorPoint_TopPageBorder)
			{
				graphics.DrawString(textOutput, font, m_textBrush, new Point((int)pixelHorizontalDir, (int)(pixelTop)));
			}
			else if(locType == AnchorTypes.AnchorPoint_BottomPageBorder)
			{
				// The text's own height is subtracted so that it sits just inside the bottom edge.
				graphics.DrawString(textOutput, font, m_textBrush, new Point((int)pixelHorizontalDir, (int)(pixelTop + pixelHeight - pixelsSize.Height)));
			}
			else if(locType == AnchorTypes.AnchorPoint_LeftPageBorder)
			{
				// The current transform is saved and a fresh 270-degree rotation about the draw
				// point replaces it. This turns the baseline upward. The original transform is
				// restored afterwards so later drawing is not rotated.
				System.Drawing.Drawing2D.Matrix store = graphics.Transform;
				System.Drawing.Drawing2D.Matrix tran = new System.Drawing.Drawing2D.Matrix();
				tran.RotateAt(270, new PointF((int)(pixelLeft), (int)(pixelVerticalDir)), System.Drawing.Drawing2D.MatrixOrder.Prepend);
				graphics.Transform = tran;

				graphics.DrawString(textOutput, font, m_textBrush, new Point((int)(pixelLeft), (int)(pixelVerticalDir)));
				graphics.Transform = store;
			}
			else if(locType == AnchorTypes.AnchorPoint_RightPageBorder)
			{
				System.Drawing.Drawing2D.Matrix store = graphics.Transform;
				System.Drawing.Drawing2D.Matrix tran = new System.Drawing.Drawing2D.Matrix();
				// After the rotation the glyph height extends to the right of the draw point.
				// Starting at pixelLeft+pixelWidth-text height therefore keeps the text inside the
				// right edge.
				tran.RotateAt(270, new PointF((int)(pixelLeft + pixelWidth - pixelsSize.Height), (int)(pixelVerticalDir)), System.Drawing.Drawing2D.MatrixOrder.Prepend);
				graphics.Transform = tran;

				graphics.DrawString(textOutput, font, m_textBrush, new Point((int)(pixelLeft + pixelWidth - pixelsSize.Height), (int)(pixelVerticalDir)));
				graphics.Transform = store;
			}
		}
        private void CutToHalfYN_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Clears the page size, margins, margin-print flags, margin text and cut marks in
		/// m_albumData. It also clears the matching m_ fields, because the previews read those
		/// fields rather than m_albumData. It then shows zero in the size boxes and repaints all
		/// three previews.
		/// </summary>
		private void CutToHalfChanged()
		{
			m_albumData.Width = 0;
			m_albumData.Height = 0;
			m_albumData.PrintData.PageHeight = 0;
			m_albumData.PrintData.PageWidth = 0;
			m_albumData.PrintData.LeftMargin = 0;
			m_albumData.PrintData.RightMargin = 0;
			m_albumData.PrintData.TopMargin = 0;
			m_albumData.PrintData.BottomMargin = 0; 
			m_albumData.PrintData.MarginPrint = false;
			m_albumData.PrintData.CoverMarginPrint = false;
			m_albumData.AlbumMarginText = new AlbumMarginText();
			m_albumData.CutMarks = new AlbumCutMarks();

			this.m_leftMargin = 0;
			this.m_rightMargin = 0;
			this.m_topMargin = 0;
			this.m_bottomMargin = 0;
			this.m_fullBleed = false;
			this.m_showTopLeft = false;
			this.m_showTopRight = false;
			this.m_showBottomLeft = false;
			this.m_showBottomRight = false;
			this.m_leftDim = 0;
			this.m_rightDim = 0;
			this.m_topDim = 0;
			this.m_bottomDim = 0;
			this.m_leftPos = 0;
			this.m_rightPos = 0;
			this.m_topPos = 0;
			this.m_bottomPos = 0;
			this.m_fullBleedSize = 0;

			// Formats with the current culture, so the box may show a comma as the decimal
			// separator.
			printPageSize.Text = 0.ToString("0.000");
			this.editPageSizeH.Text = 0.ToString("0.000");
			this.editPageSizeW.Text = 0.ToString("0.000");

			(previewLeftCtl as Control).Refresh();
			(previewRightCtl as Control).Refresh();
			(previewCtl as Control).Refresh();
		}
		private bool CheckNumeric(string field)
		{
			try
			{
				System.Convert.ToDouble(field);
			}
			catch(System.Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns false for text that is not a whole number, such as "2.5", or that is outside the
		/// Int32 range.
		/// </summary>
		private bool CheckNumericInt(string field)
		{
			try
			{
				System.Convert.ToInt32(field);
			}
			catch(System.Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Shows a sample picture for the chosen stretch mode, and clears the picture when template
		/// creation is off. EnableTSOptions calls this with a null sender to refresh the picture.
		/// </summary>
		private void strechYNCtl_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!createTemplateFromYNCtl.Checked)
			{
				previewStretchPic.Image = null;
				return;
			}

			if(sender != null)
			{
				// A radio button raises CheckedChanged when it is cleared as well as when it is
				// set. Returning on the cleared one means the image loads once.
				RadioButton radioButton = (RadioButton)sender;
				if(!radioButton.Checked)
					return;
			}

			// The first checked option wins, in the order stretch, middle, proportion. If none is
			// checked, the name stays empty and the picture is cleared.
			string name = "";
			if(strechYNCtl.Checked)
			{
				name = "new_ts_stretch.jpg";
			}
			else if(placePictureInTheMiddleYNCtl.Checked)
			{
				name = "new_ts_middle.jpg";
			}
			else if(keepProportionsSameYNCtl.Checked)
			{
				name = "new_ts_proportion.jpg";
			}

			if(name == "")
			{
				previewStretchPic.Image = null;
				return;
			}

			Assembly myAssembly = Assembly.GetExecutingAssembly();
			// Manifest resource names use the default namespace followed by the folder, hence this
			// prefix.
			string fileName = "AlbumMaker.Resources." + name;

			Stream myStream = myAssembly.GetManifestResourceStream(fileName);
			// If the bitmap cannot be created the exception is swallowed and the picture box keeps
			// its current image.
			try
			{
                previewStretchPic.Image = new Bitmap( myStream);
			}
			catch(System.Exception)
			{
			}
		}

		private void newTemplateYNCtl_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableTSOptions();
		}

		private void linkToExistingTemplateYN_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableTSOptions();
		}

		private void createTemplateFromYN_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableTSOptions();
		}

		/// <summary>
		/// The template source list, the proportional-only option and the stretch group are enabled
		/// only while template creation is checked. The stretch picture is then refreshed to match.
		/// </summary>
		private void EnableTSOptions()
		{
			OnlyProportionalTemplatesYN.Enabled = createTemplateFromYNCtl.Checked;
			selectTemplateFrom.Enabled = createTemplateFromYNCtl.Checked;
			templateStretchGrp.Enabled = createTemplateFromYNCtl.Checked;
			strechYNCtl_CheckedChanged(null, null);
		}

		private void groupBox5_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Opens the safe-area dialog modally. This button and innerSafeAreaBtn differ only in the
		/// last constructor argument.
		/// </summary>
		private void coverSafeAreaBtn_Click(object sender, System.EventArgs e)
		{
			CoverSafeAreaDlg dlg = new CoverSafeAreaDlg(this, m_commonData, m_albumData, true);
			dlg.ShowDialog(this);
		}

		private void leftCoverPreviewCtl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The halving is done on a separate AlbumTypeData filled by Copy, so each half is
			// previewed as a cover of half the width.
			AlbumTypeData albumType = new AlbumTypeData();
			albumType.Copy(m_albumData);
			albumType.PrintedCoverSizeX = (albumType.PrintedCoverSizeX/2);
			albumType.PrintData.CoverWidth = albumType.PrintData.CoverWidth/2;

			CoverPreviewPaint(leftCoverPreviewCtl, e.Graphics, albumType, true);
		}

		private void rightCoverPreviewCtl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			AlbumTypeData albumType = new AlbumTypeData();
			albumType.Copy(m_albumData);
			albumType.PrintedCoverSizeX = (albumType.PrintedCoverSizeX/2);
			albumType.PrintData.CoverWidth = albumType.PrintData.CoverWidth/2;

			CoverPreviewPaint(rightCoverPreviewCtl, e.Graphics, albumType, false);
		}

		private void doubleCoverPreviewCtl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The double cover uses the full-width data and the left-side layout.
			CoverPreviewPaint(doubleCoverPreviewCtl, e.Graphics, m_albumData, true);
		}

		/// <summary>
		/// Fits the cover's aspect ratio into the control and centres it. It fills the white margin
		/// strip and then the blue template area, which covers the finished width plus any spine.
		/// For the right cover the margin strip moves to the outer side.
		/// </summary>
		private void CoverPreviewPaint(PictureBox control, Graphics g, AlbumTypeData albumType, bool left)
		{
			if(albumType.PrintData.CoverHeight == 0 || albumType.PrintData.CoverWidth == 0)
			{
				return;
			}

			double coverHeight = albumType.PrintData.CoverHeight;
			double coverWidth = albumType.PrintData.CoverWidth;
			double finishedX = albumType.PrintedCoverSizeX;
			int previewCtlWidth = (control as Control).Width;

			//calc control height
			int previewCtlHeight = (int)((coverHeight / coverWidth) * previewCtlWidth + 0.5);
			// The width is filled first. If that makes the preview too tall, the height is filled
			// instead. For example, a 200x100 control and a 40x30 cover give a height of 150,
			// which is too tall, so the height becomes 100 and the width int(133.3+0.5)=133, with
			// left1=33.
			if(previewCtlHeight > (control as Control).Height)
			{
				//control heihgt
				previewCtlHeight = (control as Control).Height;

				//calc control width
				previewCtlWidth = (int)((coverWidth / coverHeight) * previewCtlHeight + 0.5);
			}

			int top = ((control as Control).Height - previewCtlHeight) / 2;
			int left1 = ((control as Control).Width - previewCtlWidth) / 2;
			int marginX1 = left1;
			int marginY1 = top;
			int coverLeftMargin = (int)((albumType.PrintData.CoverLeftMargin / coverWidth) * previewCtlWidth + 0.5);
			int coverHeight1 = previewCtlHeight;

			double splineWidthVal = albumType.PrintData.MinSplineWidth;
			// The spine is counted only for CoverWithDynamicSpine. For other cover types it adds
			// no width.
			if(GetSelectedPrintableCover() != EditableCoverTypes.CoverWithDynamicSpine)
			{
				splineWidthVal = 0;
			}
			int leftRec = top;
			// Despite their names, topRec holds the x coordinate and leftRec the y coordinate,
			// matching their use in FillRectangle.
			int topRec = left1 + coverLeftMargin;
			int widthRec = (int)(((finishedX + splineWidthVal) / coverWidth) * previewCtlWidth + 0.5);
			// For the right cover, the template starts at the control's left edge and the margin
			// strip is drawn after it.
			if(!left)
			{
				topRec = left1;
				marginX1 = left1 + widthRec;
			}
			int heightRec = previewCtlHeight;
			int leftSpline = top;
			// The spine outline starts at the horizontal midpoint of the template area.
			int topSpline = topRec + widthRec/2;
			int widthSpline = (int)((splineWidthVal) / coverWidth * previewCtlWidth + 0.5);
			int heightSpline = previewCtlHeight;

			//Rectangle border first
			g.FillRectangle(m_grayBrush, left1, top, previewCtlWidth-1, previewCtlHeight-1);

			//Margin
			if(albumType.PrintData.CoverLeftMargin > 0)
			{
				// The -1 on width and height keeps the fill within the border lines drawn at the
				// last pixel.
				g.FillRectangle(m_whiteBrush, marginX1, marginY1, coverLeftMargin-1, coverHeight1-1);
			}

			//Propertion of the template
			g.FillRectangle(m_blueBrush, topRec, leftRec, widthRec-1, heightRec-1);
			g.DrawRectangle(m_grayPen, topRec, leftRec, widthRec-1, heightRec-1);
			if(GetSelectedPrintableCover() == EditableCoverTypes.CoverWithDynamicSpine)
			{
				//Cover propertion line
				g.DrawRectangle(m_grayPen, topSpline, leftSpline, widthSpline-1, heightSpline-1);
            }

			//Text rotation
			if(m_coverMarginPrint)
			{

				// Cover text is neither checked for being empty nor trimmed. It is centred
				// vertically, using the same formula as the centre case in DrawMarginTextPreview.
				string drawText = m_textOutput;
				Font font = new Font("Arial", 6);
				SizeF pixelsSize = g.MeasureString(drawText, font);

				int pixelHorizontalDir = marginX1;
				if(!left)
				{
					// For the right cover the text sits against the right edge, one text height in
					// from it, because the rotation spreads the glyph height to the right.
					pixelHorizontalDir = left1 + previewCtlWidth -1 - (int)pixelsSize.Height;
				}
				// Clamped so that a text taller than the offset does not start left of the
				// control.
				if(pixelHorizontalDir < 0)
					pixelHorizontalDir = 0;
				int pixelVerticalDir = (int)(marginY1 + (coverHeight1 - pixelsSize.Width) / 2 + pixelsSize.Width);

				System.Drawing.Drawing2D.Matrix store = g.Transform;
				System.Drawing.Drawing2D.Matrix tran = new System.Drawing.Drawing2D.Matrix();
				tran.RotateAt(270, new PointF((int)(pixelHorizontalDir), (int)(pixelVerticalDir)), System.Drawing.Drawing2D.MatrixOrder.Prepend);
				g.Transform = tran;

				g.DrawString(drawText, font, m_textBrush, new Point(pixelHorizontalDir, pixelVerticalDir));
				g.Transform = store;

			}

			//Rectangle border for user data area size
			g.DrawLine(m_drawLineHorizontal, new Point(left1, top), new Point(left1 + previewCtlWidth - 1, top));
			// The outline is drawn last, so it stays visible on top of the fills.
			g.DrawLine(m_drawLineHorizontal, new Point(left1, top + previewCtlHeight - 1), new Point(left1 + previewCtlWidth - 1, top + previewCtlHeight - 1));
			g.DrawLine(m_drawLineVertical, new Point(left1, top), new Point(left1, top + previewCtlHeight - 1));
			g.DrawLine(m_drawLineVertical, new Point(left1 + previewCtlWidth - 1, top), new Point(left1 + previewCtlWidth - 1, top + previewCtlHeight - 1));
		}

		private void innerSafeAreaBtn_Click(object sender, System.EventArgs e)
		{
			CoverSafeAreaDlg dlg = new CoverSafeAreaDlg(this, m_commonData, m_albumData, false);
			dlg.ShowDialog(this);
		}

		private void albumNameCtl_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Control characters such as backspace always pass. Any other key is blocked, by
			// setting Handled, only when GeneralUtils.IsInvalidChar rejects it.
			e.Handled = !Char.IsControl(e.KeyChar);

			if(e.Handled)
			{
				e.Handled = GeneralUtils.IsInvalidChar(e.KeyChar); 
			}

		}

        #region FinishingMethod

        /// <summary>
        /// Each finishing-method name is used as both key and value. Later, a key whose value
        /// differs is read as a rename.
        /// </summary>
        private TelbeLia.Utilities.ListEditDlg.StringDictionary BuildDictionary()
        {
            TelbeLia.Utilities.ListEditDlg.StringDictionary StringDictionary =
                new TelbeLia.Utilities.ListEditDlg.StringDictionary(); ;
            foreach (AlbumFinishingData finishData in m_albumData.FinishingMethods)
            {
                StringDictionary.Add( finishData.Name, finishData.Name);
            }

            return StringDictionary;
        }

        /// <summary>
        /// Synchronizes the given dictionary with the current data in the list view
        /// </summary>
        /// <param name="dictonary">Dictionary to sync</param>
        protected TelbeLia.Utilities.ListEditDlg.StringDictionary SyncToDictionary_Remove(TelbeLia.Utilities.ListEditDlg.StringDictionary dictonary)
        {
            // Builds a new dictionary holding every entry not marked as deleted. It removes from
            // FinishingMethods every method whose name matches a deleted key, ignoring case under
            // the invariant culture.
            TelbeLia.Utilities.ListEditDlg.StringDictionary StringDictionary =
                new TelbeLia.Utilities.ListEditDlg.StringDictionary(); ;

            //add items -REMOVE
            System.Collections.IEnumerator enu = dictonary.GetEnumerator();
            // Matches are collected first and removed after the loop. Removing them inside the
            // foreach would change the collection being enumerated.
            System.Collections.Generic.List<AlbumFinishingData> listToDelete = new System.Collections.Generic.List<AlbumFinishingData>();
            while (enu.MoveNext())
            {
                if (enu.Current != null)
                {
                    System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)enu.Current;
                    if (dictonary.KeyMarkedAsDeleted((string)de.Key))
                    {
                        try
                        {
                            string deleteKey = (string)de.Key;
                            foreach (AlbumFinishingData finishData in m_albumData.FinishingMethods)
                            {
                                if (String.Compare(finishData.Name, deleteKey, true, CultureInfo.InvariantCulture) == 0)
                                {
                                    listToDelete.Add(finishData);
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                            ;//do nothing
                        }
                    }
                    else
                    {
                        StringDictionary.Add((string)de.Key, (string)de.Value);
                    }
                }
            }

            foreach(AlbumFinishingData toDelete in listToDelete)
            {
                if (m_albumData.FinishingMethods.Contains(toDelete))
                {
                    m_albumData.FinishingMethods.Remove(toDelete);
                }
            }

            return StringDictionary;
        }

        /// <summary>
        /// Synchronizes the given dictionary with the current data in the list view
        /// </summary>
        /// <param name="dictonary">Dictionary to sync</param>
        protected TelbeLia.Utilities.ListEditDlg.StringDictionary SyncToDictionary_Add(TelbeLia.Utilities.ListEditDlg.StringDictionary dictonary)
        {
            // Appends a new AlbumFinishingData for each key marked as new, named after that
            // entry's value.
            TelbeLia.Utilities.ListEditDlg.StringDictionary StringDictionary =
                new TelbeLia.Utilities.ListEditDlg.StringDictionary(); ;

            //add items - NEW
            System.Collections.IEnumerator enu = dictonary.GetEnumerator();
            AlbumFinishingData newItem = null;
            while (enu.MoveNext())
            {
                if (enu.Current != null)
                {
                    System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)enu.Current;
                    if (dictonary.KeyMarkedAsNew((string)de.Key))
                    {
                        newItem = new AlbumFinishingData();
                        newItem.Name = (string)de.Value;
                        m_albumData.FinishingMethods.Add(newItem);
                    }
                }
            }

            return StringDictionary;
        }

        /// <summary>
        /// Synchronizes the given dictionary with the current data in the list view
        /// </summary>
        /// <param name="dictonary">Dictionary to sync</param>
        protected TelbeLia.Utilities.ListEditDlg.StringDictionary SyncToDictionary_Edit(TelbeLia.Utilities.ListEditDlg.StringDictionary dictonary)
        {
            TelbeLia.Utilities.ListEditDlg.StringDictionary StringDictionary =
                new TelbeLia.Utilities.ListEditDlg.StringDictionary(); ;

            //add items - EDIT
            System.Collections.IEnumerator enu = dictonary.GetEnumerator();
            while (enu.MoveNext())
            {
                if (enu.Current != null)
                {
                    System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)enu.Current;
                    // Keys marked as new or deleted are passed through untouched. Any other key
                    // whose value differs from it is applied below as a rename of the finishing
                    // methods.
                    if (dictonary.KeyMarkedAsNew((string)de.Key) || dictonary.KeyMarkedAsDeleted((string)de.Key))
                    {
                        //handled elswhare
                        StringDictionary.Add((string)de.Key, (string)de.Value);
                        continue;
                    }
                    try
                    {
                        // The != test is ordinal and case-sensitive, so a change of case alone
                        // counts as a rename. The rename is applied to every method matching the
                        // key, ignoring case.
                        if ((string)de.Key != (string)de.Value)
                        {
                            try
                            {
                                string changeKey = (string)de.Key;
                                foreach (AlbumFinishingData finishData in m_albumData.FinishingMethods)
                                {
                                    if (String.Compare(finishData.Name, changeKey, true, CultureInfo.InvariantCulture) == 0)
                                    {
                                        finishData.Name = (string)de.Value;
                                    }
                                }
                            }
                            catch (System.Exception)
                            {
                                ;//do nothing
                            }
                        }
                        else
                        {
                            // Unchanged entries pass through. Renamed entries are applied above
                            // and not added to the result.
                            StringDictionary.Add((string)de.Key, (string)de.Value);
                        }
                    }
                    catch (System.Exception) {
                        
                    }                                               
 
                }
            }

            return StringDictionary;
        }

        /// <summary>
        /// Synchronizes the given dictionary with the current data in the list view
        /// </summary>
        /// <param name="dictonary">Dictionary to sync</param>
        public void SyncToDictionary(TelbeLia.Utilities.ListEditDlg.StringDictionary dictonary)
        {
            // Remove runs first, so deleted names are gone before renames are applied. Edit passes
            // keys marked as new through unchanged, so Add still sees them.
            SyncToDictionary_Add(SyncToDictionary_Edit(SyncToDictionary_Remove(dictonary)));
        }

        private void btnEditFinishing_Click(object sender, System.EventArgs e)
        {
            // Seeds the list editor with the current names. On OK, the edited dictionary is
            // applied back to FinishingMethods, and the editor is disposed whatever the result.
            TelbeLia.Utilities.ListEditDlg dlg = new TelbeLia.Utilities.ListEditDlg();
            dlg.Text = btnEditFinishing.Text;
            dlg.Icon = this.Icon;
            dlg.Dictionary = this.BuildDictionary();

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.SyncToDictionary(dlg.Dictionary);
            }
            dlg.Dispose();
        }
        #endregion

    }
}
