/*
 * Builds the prototype page templates (.pck files) for an album type, places text and picture
 * placeholders on them, and keeps the dialog's preview and cover controls in step with the album
 * data. CreatePck starts each page with a white background, adds elements chosen by page type,
 * product type, binding method and the single/double layout radio buttons, then records landscape
 * and portrait picture counts on the page before saving. AddMissingOutputsets works out the page
 * and cover print sizes and, through CheckAndAddOutputset, creates an auto-named output set in the
 * database and in m_commonData.OutputSets when no existing set matches. The Update* methods store
 * margins, text and cut-mark settings in fields, and the Paint handlers read those fields when
 * they call PaintPreview.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelbeLia.Database;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using AlbumMaker.Utils;
using TelbeLia.Files;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace AlbumMaker.Config
{
    public partial class DefineAlbumTypeDLG : System.Windows.Forms.Form
    {
        #region private methods

        /// <summary>
        /// Every page starts with one white background item whose layout is full page for folio
        /// albums and half page otherwise. Page types not matched below keep only that background.
        /// Orientation counting runs after all elements are added, and the result is saved as
        /// pageFolder\Name.pck.
        /// </summary>
        private void CreatePck(TemplateSetData.Page p,string pageFolder)
        {
            TemplateFileSingle templateFileSingle = new TemplateFileSingle();
            
            templateFileSingle.SizeX = p.SizeX;
            templateFileSingle.SizeY = p.SizeY;
            templateFileSingle.TemplateType = TemplateSingleTypes.Prototype;
            // Items[0] is used on the next lines, so at least one background item must exist after
            // this call.
            TemplateFile.SetMultipleBackgrond(templateFileSingle, 1);
            templateFileSingle.BgElement.Items[0].Template = null;
            templateFileSingle.BgElement.Items[0].BackColor = Color.White;
            if (m_albumData.AlbumProductType == AlbumProductTypes.FolioAlbum)
            {
                templateFileSingle.BgElement.Layout = BgFileElement.BackgroundLayout.FullPage;
            }
            else
            {
                templateFileSingle.BgElement.Layout = BgFileElement.BackgroundLayout.HalfPage;
            }
            
            if (p.PageType == AlbumPageType.CoverPage)
            {
                if (m_albumData.AlbumProductType == AlbumProductTypes.FolioAlbum)
                {
                    // Folio cover: the title text is half the page wide, centred horizontally,
                    // with its top at mid-height. The picture is a quarter of each dimension,
                    // centred in the bottom half. With SizeX 20 and SizeY 30 the text is at left
                    // 5, width 10, top 15, and the picture is 5 by 7.5 at left 7.5, top 15 + (15 -
                    // 7.5) / 2 = 18.75.
                    RTFTextInstance textInstance1 = new RTFTextInstance();
                    textInstance1.Order = 0;
                    textInstance1.WidthReal = templateFileSingle.SizeX / 2;
                    textInstance1.HeightReal = m_defTextHeight;
                    textInstance1.LeftReal = (templateFileSingle.SizeX - textInstance1.WidthReal) / 2;
                    textInstance1.TopReal = templateFileSingle.SizeY/2;
                    textInstance1.Text = GetRtf(ApplicationTexts.Global.Text(963), new Font("Arial", 16, FontStyle.Bold));
                    templateFileSingle.Elements.Add(textInstance1);
                    PicInstance picture = new PicInstance();
                    picture.WidthReal = templateFileSingle.SizeX / 4;
                    picture.HeightReal = templateFileSingle.SizeY / 4;
                    picture.LeftReal = (templateFileSingle.SizeX - picture.WidthReal) / 2;
                    picture.TopReal = templateFileSingle.SizeY / 2 + (templateFileSingle.SizeY / 2 - picture.HeightReal) / 2;
                    picture.Rotate = 0;
                    picture.Order = 1;
                    templateFileSingle.Elements.Add(picture);
                }
                else if (m_albumData.BindingMethod == BindingMethodTypes.WireBound)
                {
                    // Wire-bound cover: the text starts at 5/8 of the width and is a quarter wide,
                    // so it spans 5/8 to 7/8, which is the middle of the right half. The picture
                    // is centred on 3/4 of the width and centred vertically. With SizeX 40 the
                    // text is at left 25, width 10, and the picture is at left 30 - 5 = 25.
                    RTFTextInstance textInstance1 = new RTFTextInstance();
                    textInstance1.Order = 0;
                    textInstance1.LeftReal = templateFileSingle.SizeX / 8 * 5;
                    textInstance1.TopReal = m_defTextTop;
                    textInstance1.WidthReal = templateFileSingle.SizeX / 4;
                    textInstance1.HeightReal = m_defTextHeight;
                    textInstance1.Text = GetRtf(ApplicationTexts.Global.Text(963), new Font("Arial", 16, FontStyle.Bold));
                    templateFileSingle.Elements.Add(textInstance1);
                    PicInstance picture = new PicInstance();
                    picture.WidthReal = templateFileSingle.SizeX / 4;
                    picture.HeightReal = templateFileSingle.SizeY / 4;
                    picture.LeftReal = templateFileSingle.SizeX * 3 / 4 - picture.WidthReal / 2;
                    picture.TopReal = (templateFileSingle.SizeY - picture.HeightReal) / 2;
                    picture.Rotate = 0;
                    picture.Order = 1;
                    templateFileSingle.Elements.Add(picture);
                }
                else if (m_albumData.BindingMethod == BindingMethodTypes.SoftCover)
                {
                    // Soft cover uses the same layout as wire-bound. A non-folio cover with any
                    // other binding gets no text or picture.
                    RTFTextInstance textInstance1 = new RTFTextInstance();
                    textInstance1.Order = 0;
                    textInstance1.LeftReal = templateFileSingle.SizeX / 8 * 5;
                    textInstance1.TopReal = m_defTextTop;
                    textInstance1.WidthReal = templateFileSingle.SizeX / 4;
                    textInstance1.HeightReal = m_defTextHeight;
                    textInstance1.Text = GetRtf(ApplicationTexts.Global.Text(963), new Font("Arial", 16, FontStyle.Bold));
                    templateFileSingle.Elements.Add(textInstance1);
                    PicInstance picture = new PicInstance();
                    picture.WidthReal = templateFileSingle.SizeX / 4;
                    picture.HeightReal = templateFileSingle.SizeY / 4;
                    picture.LeftReal = templateFileSingle.SizeX * 3 / 4 - picture.WidthReal / 2;
                    picture.TopReal = (templateFileSingle.SizeY - picture.HeightReal) / 2;
                    picture.Rotate = 0;
                    picture.Order = 1;
                    templateFileSingle.Elements.Add(picture);
                }
            }
            else if (p.PageType == AlbumPageType.IndexPage)
            {
                // Index page: a half-width text box centred horizontally, with its top 4 units
                // above the page's bottom edge.
                RTFTextInstance textInstance1 = new RTFTextInstance();
                textInstance1.Order = 0;
                textInstance1.LeftReal = templateFileSingle.SizeX / 4;
                textInstance1.TopReal = templateFileSingle.SizeY - 4;
                textInstance1.WidthReal = templateFileSingle.SizeX / 2;
                textInstance1.HeightReal = m_defTextHeight;
                textInstance1.Text = GetRtf(ApplicationTexts.Global.Text(963), new Font("Arial", 16, FontStyle.Bold));
                templateFileSingle.Elements.Add(textInstance1);
            }
            else if (p.PageType == AlbumPageType.FullPage)
            {
                // If none of the four layout radio buttons is checked, a full page gets no
                // pictures.
                if (singlePageWithBack.Checked || singlePageWithoutBack.Checked)
                {
                    FitPicturesToPage(PageSide.fullPage, templateFileSingle);
                }
                else if (doublePageWithBack.Checked || doublePageWithoutBack.Checked)
                {
                    if (m_albumData.AlbumProductType == AlbumProductTypes.FolioAlbum)
                    {
                        // Each call numbers its pictures from the current element count, so the
                        // first side filled gets the lower Order values.
                        FitPicturesToPage(PageSide.TopSide, templateFileSingle);
                        FitPicturesToPage(PageSide.BottomSide, templateFileSingle);
                    }
                    else
                    {
                        FitPicturesToPage(PageSide.RightSide, templateFileSingle);
                        FitPicturesToPage(PageSide.LeftSide, templateFileSingle);
                    }
                }
                
            }
            else if (p.PageType == AlbumPageType.PageWithoutBackground)
            {
                // The page without background takes the bottom half of a folio album. Otherwise it
                // takes the right half, or the left half for right-to-left albums.
                PageSide ps;
                if (m_albumData.AlbumProductType == AlbumProductTypes.FolioAlbum) {
                    ps = PageSide.BottomSide;
                }
                else {
                    ps = m_albumData.RightToLeft ? PageSide.LeftSide : PageSide.RightSide;
                }

                // The half-page bitmap is added before the pictures. FitPicturesToPage finishes by
                // bringing read-only elements to the front, which sets the final stacking.
                AlbumMaker.Utils.GeneralUtils.AddHalfPageBitmap(templateFileSingle,
                    AlbumMaker.Utils.GeneralUtils.CopyHalfPageBitmap(pageFolder), p.PageType, m_albumData.RightToLeft);
                FitPicturesToPage(ps, templateFileSingle);

            }
            else if (p.PageType == AlbumPageType.PageWithBackground)
            {
                // This is the mirror of the page without background: the top half for folio
                // albums, otherwise the left half, or the right half for right-to-left albums.
                PageSide ps;
                if (m_albumData.AlbumProductType == AlbumProductTypes.FolioAlbum)
                {
                    ps = PageSide.TopSide;
                }
                else
                {
                    ps = m_albumData.RightToLeft ? PageSide.RightSide : PageSide.LeftSide;
                }

                AlbumMaker.Utils.GeneralUtils.AddHalfPageBitmap(templateFileSingle,
                    AlbumMaker.Utils.GeneralUtils.CopyHalfPageBitmap(pageFolder), p.PageType, m_albumData.RightToLeft);
                FitPicturesToPage(ps, templateFileSingle);
            }

            // This must follow all element additions, because it counts the pictures now on the
            // template.
            CountPictureOrientation(templateFileSingle, p);

            string fileName= pageFolder + "\\" + p.Name + ".pck";
            templateFileSingle.SaveTemplate(fileName, m_commonData.ConfigData.ClipartFolder);
        }

        /// <summary>
        /// Fits the pictures to page
        /// put are small at edge of the page with 10% empty space
        /// </summary>
        /// <param name="side"></param>
        private void FitPicturesToPage(PageSide side, TemplateFileSingle templateFileSingle)
        {
            // Left and right sides use half the width, and top and bottom sides use half the
            // height. fullPage uses the whole page.
            double pageWidth = (side == PageSide.LeftSide || side == PageSide.RightSide) ? templateFileSingle.SizeX / 2 :templateFileSingle.SizeX;
            double pageHeight = (side == PageSide.TopSide || side == PageSide.BottomSide) ? templateFileSingle.SizeY / 2 : templateFileSingle.SizeY;
            
            // gap is 10% of the shorter side, capped at 0.5. vGap, the spacing between pictures in
            // both directions, is half of gap, so it is at most 0.25.
            double gap = Math.Round(Math.Min(0.5, 0.1*Math.Min(pageWidth,pageHeight)), 4);
            double vGap = Math.Round(Math.Min(0.5, gap / 2),4);
            
            // col is the number of pictures stacked vertically and row is the number placed
            // across. The cell height targets 70% of the default picture height, with a minimum of
            // one. Example: a 20 by 30 full page with a 4 by 4 default gives gap 0.5 and vGap
            // 0.25. Then col = (int)(29 / 2.8) = 10, h = (29 - 2.25) / 10 = 2.675, w = 2.675, row
            // = (int)(19.25 / 2.925) = 6, giving 60 pictures.
            int col = Math.Max((int)((pageHeight - 2 * gap)/(m_defPicHeight*0.7)),1);
            double h= Math.Round((pageHeight - 2 * gap - (col -1)* vGap) / col, 4);
            // Width follows the default aspect ratio but never exceeds the side's width less both
            // gaps.
            double w = Math.Round(Math.Min(h * (m_defPicWidth / m_defPicHeight),(pageWidth - 2 * gap)),4);
            
            int row = Math.Max((int)((pageWidth - 2 * gap+vGap)/(w+vGap)), 1);

            // The grid is centred on its side, so the real outer margin can be larger than gap.
            // Right and bottom sides are shifted by half the page. In the example, left = (20 -
            // 16.05 - 1.25) / 2 = 1.35 and top = (30 - 26.75 - 2.25) / 2 = 0.5.
            double left = Math.Round((pageWidth- w * row - vGap * (row - 1)) / 2,4) + (side == PageSide.RightSide ? Math.Round(templateFileSingle.SizeX / 2, 4) : 0);
            double top = Math.Round((pageHeight - h * col - vGap * (col - 1)) / 2,4) + (side == PageSide.BottomSide ? Math.Round(templateFileSingle.SizeY / 2, 4) : 0);
            

            for (int r = 0; r < row; r++)
            {
                for (int c = 0; c < col; c++)
                {
                    PicInstance picture = new PicInstance();
                    // Order continues from the existing element count, so pictures stack above the
                    // background and any text already added.
                    picture.Order = templateFileSingle.Elements.Count;
                    picture.WidthReal = w;
                    picture.HeightReal = h;
                    picture.LeftReal = Math.Round(left + (w + vGap) * r, 4);
                    picture.TopReal = Math.Round(top + (h + vGap) * c, 4);
                    templateFileSingle.Elements.Add(picture);
                }
            }
            GeneralUtils.BringToFrontReadonlyElemets(templateFileSingle);
        }



        /// <summary>
        /// Count the amount of the horizontal and vertical images
        /// </summary>
        /// <param name="pckFile"></param>
        private void CountPictureOrientation(TemplateFileSingle pckFile, TemplateSetData.Page page)
        {
            int landScapeCount = 0;
            int portraitCount = 0;

            for (int i = 0; i < pckFile.Elements.Count; i++)
            {
                TmplFileElement el = (TmplFileElement)pckFile.Elements[i];
                if (el.Type == TmplFileElement.ElTypes.Picture)
                {
                    if (el.WidthReal>el.HeightReal)
                    {
                        landScapeCount++;
                    }
                    else
                    {
                        portraitCount++;
                    }
                }

            }
            page.LandscapeCount = landScapeCount;
            page.PortraitCount = portraitCount;
        }

        /// <summary>
        /// Writes m_albumData as a physical album named by albumNameCtl into the configured album
        /// folder. On failure it shows an error and returns false, so callers can stop.
        /// </summary>
        private bool SaveAlbm()
        {
            string albumPath = m_commonData.ConfigData.AlbumFolder + "\\";
            TemplateFileAlbumType tfat = new TemplateFileAlbumType(albumPath);
            tfat.AlbumTypeData = m_albumData;
            if (!tfat.WritePhysicalAlbum(albumNameCtl.Text))
            {
                MessageBox.Show(ApplicationTexts.Global.Text(943), ApplicationTexts.Global.Text(2));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Double-book and saddle-stitch pages print at half the sheet width, and vertical saddle
        /// stitch prints at half the height. An editable cover adds a second set named Name_Cover,
        /// using the full cover width for wrap-around and half the width otherwise.
        /// </summary>
        private void AddMissingOutputsets()
        {
            if (IsDoubleBook || IsSaddleStitch)
            {
                CheckAndAddOutputset(m_albumData.PrintData.PageHeight, m_albumData.PrintData.PageWidth / 2, m_albumData.Name);
            }
            else if (IsVerticalSaddleStitch)
            {
                CheckAndAddOutputset(m_albumData.PrintData.PageHeight / 2, m_albumData.PrintData.PageWidth , m_albumData.Name);
            }
            else
            {
                CheckAndAddOutputset(m_albumData.PrintData.PageHeight, m_albumData.PrintData.PageWidth, m_albumData.Name);
            }

            if (m_albumData.EditableCover)
            {
                if (m_albumData.EditableCoverType == EditableCoverTypes.WrapAround)
                {
                    CheckAndAddOutputset(m_albumData.PrintData.CoverHeight, m_albumData.PrintData.CoverWidth, m_albumData.Name + "_Cover");
                }
                else
                {
                    CheckAndAddOutputset(m_albumData.PrintData.CoverHeight, m_albumData.PrintData.CoverWidth/2, m_albumData.Name + "_Cover");
                }
            }
        }

        /// <summary>
        /// When ReadOutputSet finds no set for these sides (0.5 is passed as the third argument), a
        /// new set is stored in landscape orientation, with Width the larger side, whatever order
        /// the sides arrive in. It is appended last by taking the current count as its Ordering. It
        /// goes both to the database and to the in-memory OutputSets list.
        /// </summary>
        private void CheckAndAddOutputset(double side1, double side2, string name)
        {
            DBOutputSet set = new DBOutputSet(m_commonData.DataBase.Handle);
            OutputSetData result = new OutputSetData();
            if (!set.ReadOutputSet(side1, side2, 0.5, result))
            {
                result.Width = Math.Max(side1, side2);
                result.Height = Math.Min(side1, side2);
                result.CmDisplay = name + "_Auto";
                result.InchDisplay = name + "_Auto";
                result.Ordering = set.ReadOutputSetCount();
                int order = 1;
                // Only CmDisplay is checked for uniqueness, and InchDisplay mirrors it. If
                // Album_Auto and Album_Auto_1 already exist, the loop stops at Album_Auto_2.
                while (set.ReadOutputSetID(result.CmDisplay) != 0)
                {
                    result.CmDisplay = name + "_Auto_" + order.ToString(); 
                    result.InchDisplay = name + "_Auto_" + order.ToString();
                    order++;
                }
                set.NewOutputSet(result);
                m_commonData.OutputSets.Add(result);
            }
        }

        private void CoverType_CheckedChanged(object sender, EventArgs e)
        {
            // A radio group raises CheckedChanged for both the button losing the check and the one
            // gaining it. Ignoring the unchecked sender runs the update once per change.
            RadioButton thisCb = (RadioButton)sender;
            if (!thisCb.Checked)
                return;

            EnableDisableCoverData();

            UpdateCoverSizeDisplay();
        }

        /// <summary>
        /// Resets every stored cover dimension, margin, folding, thickness and spine value to zero
        /// and shows 0.000 in the size fields. The cover previews are then repainted with the
        /// cleared data.
        /// </summary>
        private void CoverTypeSizeChanged()
        {
            m_albumData.PrintedCoverSizeX = 0;
            m_albumData.PrintedCoverSizeY = 0;
            m_albumData.PrintData.CoverWidth = 0;
            m_albumData.PrintData.CoverHeight = 0;
            m_albumData.PrintData.CoverLeftMargin = 0;
            m_albumData.PrintData.CoverMarginPrint = false;
            m_albumData.PrintData.MinSplineWidth = 0;
            m_albumData.PrintData.PageThickness = 0;
            m_albumData.PrintData.CoverThickness = 0;
            m_albumData.CoverFoldingBottom = 0;
            m_albumData.CoverFoldingTop = 0;
            m_albumData.CoverFoldingLeft = 0;
            m_albumData.CoverFoldingRight = 0;
            printCover.Text = (0).ToString("0.000");
            coverSizeWidth.Text = (0).ToString("0.000");
            coverSizeHeight.Text = (0).ToString("0.000");

            doubleCoverPreviewCtl.Refresh();
            rightCoverPreviewCtl.Refresh();
            leftCoverPreviewCtl.Refresh();
        }

        /// <summary>
        /// A non-printable cover disables the cover buttons and blanks the print size. Cover
        /// selection is also disabled once m_albumIsUsed is set. Control visibility follows the
        /// dynamic spine and spiral options.
        /// </summary>
        private void EnableDisableCoverData()
        {
            btnSelectCover.Enabled = !NonPrintableCoverYN.Checked && !m_albumIsUsed;
            coverMarginBtn.Enabled = !NonPrintableCoverYN.Checked;
            coverMarginTextBtn.Enabled = !NonPrintableCoverYN.Checked;
            coverSafeAreaBtn.Enabled = !NonPrintableCoverYN.Checked;
            if (NonPrintableCoverYN.Checked)
            {
                printCover.Text = "";
                coverSizeHeight.Text = (0).ToString("0.000");
                coverSizeWidth.Text = (0).ToString("0.000");
            }

            dynamicSpinePic.Visible = !NonPrintableCoverYN.Checked;
            // For a spiral cover, cut-to-half is always checked. When spiral is unchecked,
            // cut-to-half is cleared.
            coverCutToHalfCtl.Checked = spiralCoverYN.Checked;
            doubleCoverPreviewCtl.Visible = dynamicSpineYN.Checked ;
            leftCoverPreviewCtl.Visible = spiralCoverYN.Checked;
            rightCoverPreviewCtl.Visible = spiralCoverYN.Checked;
            pictureBox1.Visible = radioButton1.Checked;
            UpdateCoverImage();
        }

        #region button handlers

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void OnlyProportionalTemplatesYN_CheckedChanged(object sender, System.EventArgs e)
        {
            FillTemplateBox();
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
            // Moves to the previous wizard tab. btnNext moves to the next one.
            tabControl1.SelectedIndex = tabControl1.SelectedIndex - 1;
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            tabControl1.SelectedIndex = tabControl1.SelectedIndex + 1;
        }
        #endregion button handlers

        #region preview paint

        /// <summary>
        /// Computes the printable page size for each binding. A double book subtracts the margins
        /// from half the sheet, while saddle stitch subtracts them from the full sheet and then
        /// halves. With PageWidth 40 and left plus right 2, these give 18 and 19. If the result is
        /// negative, a message is shown and the margin fields keep their old values.
        /// </summary>
        public void UpdateMargins(double left, double right, double top, double bottom)
        {
            double width = 0;
            double height = 0;
            if (IsDoubleBook)
            {
                width = m_albumData.PrintData.PageWidth / 2 - (left + right);
                height = m_albumData.PrintData.PageHeight - (top + bottom);
            }
            else if (IsSaddleStitch)
            {
                width = (m_albumData.PrintData.PageWidth - (left + right)) / 2;
                height = m_albumData.PrintData.PageHeight - (top + bottom);
            }
            else if (IsVerticalSaddleStitch)
            {
                width = m_albumData.PrintData.PageWidth - left - right;
                height = (m_albumData.PrintData.PageHeight - (top + bottom)) / 2;
            }
            else
            {
                width = m_albumData.PrintData.PageWidth - left - right;
                height = m_albumData.PrintData.PageHeight - (top + bottom);
            }

            if ((width < 0) || (height < 0))
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10314),
                                           ApplicationTexts.Global.Text(2));
                return;
            }


            // Page sizes are held in centimetres and divided by 2.54 for inch display. A double
            // book also shows the spread width in brackets: PageWidth - 2 × (left + right), for
            // example 40 - 4 = 36.
            if (m_commonData.ConfigData.Unit == UnitTypes.Centimeters)
            {
                editPageSizeW.Text = width.ToString("0.000");
                editPageSizeH.Text = height.ToString("0.000");
                if (IsDoubleBook)
                {
                    width = m_albumData.PrintData.PageWidth - 2 * (left + right);
                    editPageSizeW.Text += " (" + width.ToString("0.000") + ")";
                }
            }
            else
            {
                editPageSizeW.Text = (width / 2.54).ToString("0.000");
                editPageSizeH.Text = (height / 2.54).ToString("0.000");
                if (IsDoubleBook)
                {
                    width = m_albumData.PrintData.PageWidth - 2 * (left + right);
                    editPageSizeW.Text += " (" + (width / 2.54).ToString("0.000") + ")";
                }
            }

            // These fields are stored only after validation and are read by the preview paint
            // handlers that are refreshed next.
            m_leftMargin = left;
            m_rightMargin = right;
            m_topMargin = top;
            m_bottomMargin = bottom;

            previewCtl.Refresh();
            previewLeftCtl.Refresh();
            previewRightCtl.Refresh();
        }

        private void previewCtl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The main preview is skipped for a soft-cover album cut to half, unless the selected
            // product is a photo book or folio album.
            if (SelectedProductType != AlbumProductTypes.PhotoBook && SelectedProductType != AlbumProductTypes.FolioAlbum && m_albumData.BindingMethod == BindingMethodTypes.SoftCover && CutToHalfYN.Checked)
            {
                return;
            }
            int width = previewCtl.Width;
            int height = previewCtl.Height;
            double paintWidth = m_albumData.PrintData.PageWidth;
            double paintHeight = m_albumData.PrintData.PageHeight;
            // The last argument is false for the main and left previews and true for the right
            // preview.
            PaintPreview(width, height, paintWidth, paintHeight, e, false);
        }

        public void UpdateText(string text, double loc, TextAlignTypes alignType, AnchorTypes anchorType,
                                        Font font, bool marginPrint)
        {
            // Text and font are always stored. In cover mode only the cover margin-print flag
            // changes; otherwise the page anchor, alignment, location and margin flag are stored.
            // All six previews repaint.
            m_textOutput = text;
            m_font = font;
            if (m_coverMode)
            {
                m_coverMarginPrint = marginPrint;
            }
            else
            {
                m_marginPrint = marginPrint;
                m_locType = anchorType;
                m_alignType = alignType;
                m_loc = loc;
            }

            previewCtl.Refresh();
            previewLeftCtl.Refresh();
            previewRightCtl.Refresh();
            leftCoverPreviewCtl.Refresh();
            rightCoverPreviewCtl.Refresh();
            doubleCoverPreviewCtl.Refresh();
        }

        public void UpdateCutMarks(bool fullBleed, double fullBleedSize, bool showTopLeft, bool showTopRight, bool showBottomLeft, bool showBottomRight, double leftDim, double rightDim, double topDim, double bottomDim, double leftPos, double rightPos, double topPos, double bottomPos)
        {
            // Only the three page previews repaint. Cut marks do not refresh the cover previews.
            m_fullBleed = fullBleed;
            m_showTopLeft = showTopLeft;
            m_showTopRight = showTopRight;
            m_showBottomLeft = showBottomLeft;
            m_showBottomRight = showBottomRight;
            m_leftDim = leftDim;
            m_rightDim = rightDim;
            m_topDim = topDim;
            m_bottomDim = bottomDim;
            m_leftPos = leftPos;
            m_rightPos = rightPos;
            m_topPos = topPos;
            m_bottomPos = bottomPos;
            m_fullBleedSize = fullBleedSize;
            previewCtl.Refresh();
            previewLeftCtl.Refresh();
            previewRightCtl.Refresh();
        }
        #endregion preview paint

        #endregion private methods

        private void editType_CheckedChanged(object sender, EventArgs e)
        {
            // The same radio-group pattern as CoverType_CheckedChanged: only the newly checked
            // button triggers CheckSingleDouble.
            RadioButton thisRb = (RadioButton)sender;
            if (!thisRb.Checked)
                return;

            CheckSingleDouble();
        }
        #region help methods

        private void btnSelectHotFolderCover_Click(object sender, EventArgs e)
        {
            // The browser opens at the current cover hot-folder path. Only Cancel leaves the text
            // box unchanged; any other result takes the selected path.
            FolderBrowserDialog form = new FolderBrowserDialog();
            form.SelectedPath = hotFolderCoverCtl.Text;
            form.Description = ApplicationTexts.Global.Text(13054);

            DialogResult dialogResult = form.ShowDialog();
            if ((dialogResult == DialogResult.Cancel))
            {
                return;
            }
            hotFolderCoverCtl.Text = form.SelectedPath;
        }

        private void btnSelectHotFolderBackCover_Click(object sender, EventArgs e)
        {
            // The same as the cover hot folder, but for the back-cover path and its own
            // description text.
            FolderBrowserDialog form = new FolderBrowserDialog();
            form.SelectedPath = hotFolderbackCoverCtl.Text;
            form.Description = ApplicationTexts.Global.Text(13055);

            DialogResult dialogResult = form.ShowDialog();
            if ((dialogResult == DialogResult.Cancel))
            {
                return;
            }
            hotFolderbackCoverCtl.Text = form.SelectedPath;
        }
        #endregion help methods

        private void previewLeftCtl_Paint(object sender, PaintEventArgs e)
        {
            // The side previews paint only for plain-white and photo-book products. For a double
            // book each side shows half the sheet width.
            if (SelectedProductType == AlbumProductTypes.PlainWhite || SelectedProductType == AlbumProductTypes.PhotoBook)
            {
                if (IsDoubleBook)
                {
                    PaintPreview(previewLeftCtl.Width, previewLeftCtl.Height, m_albumData.PrintData.PageWidth / 2, m_albumData.PrintData.PageHeight, e, false);
                }
                else
                {
                    PaintPreview(previewLeftCtl.Width, previewLeftCtl.Height, m_albumData.PrintData.PageWidth, m_albumData.PrintData.PageHeight, e, false);
                }
            }
        }

        private void previewRightCtl_Paint(object sender, PaintEventArgs e)
        {
            if (SelectedProductType == AlbumProductTypes.PlainWhite || SelectedProductType == AlbumProductTypes.PhotoBook)
            {
                if (IsDoubleBook)
                {
                    // Passing true marks this as the right-hand page for PaintPreview.
                    PaintPreview(previewRightCtl.Width, previewRightCtl.Height, m_albumData.PrintData.PageWidth / 2, m_albumData.PrintData.PageHeight, e, true);
                }
                else
                {
                    PaintPreview(previewRightCtl.Width, previewRightCtl.Height, m_albumData.PrintData.PageWidth, m_albumData.PrintData.PageHeight, e, true);
                }
            }
        }
    }
}
