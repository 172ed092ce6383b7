/*
 * Fills the album-type definition dialog from the album being defined and reads the user's choices
 * back from its controls. On load, the product-type combo gets seven entries. A new album then
 * gets default control states, while an existing one has its stored fields copied into the
 * controls by EditAlbum and its margins snapshotted; in both cases the cut-mark and margin-text
 * settings are copied into dialog fields. Stored sizes are shown as-is in centimetres or divided
 * by 2.54 otherwise, and double-page and saddle-stitch layouts show the single page before the
 * full sheet. The layout radios and cover checkboxes hold the dialog's state: the selection
 * getters, the product picture, CheckSingleDouble and the page-size button all read them, and the
 * page-size button writes the new sheet size and margins back into the album's print data.
 */
namespace AlbumMaker.Config
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using TelbeLia;
    using TelbeLia.Controls;
    using TelbeLia.Files;
    using TelbeLia.Objects;
    using TelbeLia.Utilities;

    using AlbumMaker;

    public partial class DefineAlbumTypeDLG : Form
    {
        // Methods
        private void EditAlbum()
        {
            // Copies the stored properties of an existing album into the controls; the load
            // handler calls it only for a non-new album, after the product-type list is filled.
            // The loop selects the combo entry whose type matches the stored product type. If none
            // matches, the selection is left as it was, and SelectedProductType reports Album
            // while nothing is selected.
            foreach (CmbBoxAlbumProductTypesItem item in this.productTypeCtl.Items)
            {
                if (item.Type == this.m_albumData.AlbumProductType)
                {
                    this.productTypeCtl.SelectedItem = item;
                }
            }
            this.albumNameCtl.Text = this.m_albumData.Name;
            this.albumDescCtl.Text = this.m_albumData.Description;
            this.categoryCtl.Text = this.m_albumData.Category;
            this.minNumPagesCtl.Text = this.m_albumData.MinPageCount.ToString();
            this.maxNumPagesCtl.Text = this.m_albumData.MaxPageCount.ToString();
            this.pagesPerSheetCtl.Text = this.m_albumData.PrintData.PageNumPerSheet.ToString();
            this.rightLeftCtl.Checked = this.m_albumData.RightToLeft;
            // The add-pages box mirrors the AllowAddingPages flag, while the second box is checked
            // when the AllowRemovingCover flag is absent from Features.
            this.checkBox1.Checked = (this.m_albumData.Features & AlbumTypeFeatures.AllowAddingPages) == AlbumTypeFeatures.AllowAddingPages;
            this.checkBox2.Checked = (this.m_albumData.Features & AlbumTypeFeatures.AllowRemovingCover) == AlbumTypeFeatures.None;
            this.hotFolderCtl.Text = this.m_albumData.PrintData.HotFolder;
            this.hotFolderbackCoverCtl.Text = this.m_albumData.PrintData.HotFolderBackCover;
            this.separateBackCoverPdfCtl.Checked = this.m_albumData.PrintData.SeparateBackCoverPDF;
            this.hotFolderCoverCtl.Text = this.m_albumData.PrintData.HotFolderCover;
            this.chkSaddleStitchSeparateCover.Checked = this.m_albumData.PrintData.SaddleStitchSeparateCover;
            // The two quantity boxes take the minimum order quantity and its increment as plain
            // integers.
            this.textBox1.Text = this.m_albumData.OrderQuantityMin.ToString();
            this.textBox2.Text = this.m_albumData.OrderQuantityIncrement.ToString();
            // The unit string is appended only to the read-only size labels; the editable boxes
            // get bare numbers.
            string unitStr = this.m_commonData.UnitStr;
            string albumImagePath = null;
            // With centimetres as the configured unit, stored sizes are shown unchanged; the else
            // branch divides each one by 2.54 to show inches. Both branches format every number
            // with three decimals.
            if (this.m_commonData.ConfigData.Unit == UnitTypes.Centimeters)
            {
                this.coverSizeHeight.Text = this.m_albumData.PrintedCoverSizeY.ToString("0.000");
                this.coverSizeWidth.Text = this.m_albumData.PrintedCoverSizeX.ToString("0.000");
                this.printCover.Text = this.m_albumData.PrintData.CoverWidth.ToString("0.000") + "X " + this.m_albumData.PrintData.CoverHeight.ToString("0.000") + " " + unitStr;
                this.printPageSize.Text = this.m_albumData.PrintData.PageWidth.ToString("0.000") + " X " + this.m_albumData.PrintData.PageHeight.ToString("0.000") + " " + unitStr;
                this.editPageSizeW.Text = this.m_albumData.Width.ToString("0.000");
                // A Book bound by couple stores the full spread, so the label and the width box
                // show half the width first and the whole spread in parentheses. Example:
                // PageWidth 40 and PageHeight 30 give 20.000X30.000  (40.000X30.000) followed by
                // the unit string.
                if ((this.m_albumData.AlbumProductType == AlbumProductTypes.Book) && (this.m_albumData.BindingMethod == BindingMethodTypes.BindingMethodByCouple))
                {
                    this.printPageSize.Text = (this.m_albumData.PrintData.PageWidth / 2.0).ToString("0.000") + "X" + this.m_albumData.PrintData.PageHeight.ToString("0.000") + "  (" + this.m_albumData.PrintData.PageWidth.ToString("0.000") + "X" + this.m_albumData.PrintData.PageHeight.ToString("0.000") + ") " + unitStr;
                    this.editPageSizeW.Text = (this.m_albumData.Width / 2.0).ToString("0.000") + " (" + this.m_albumData.Width.ToString("0.000") + ")";
                }
                this.editPageSizeH.Text = this.m_albumData.Height.ToString("0.000");
            }
            else
            {
                this.coverSizeHeight.Text = (this.m_albumData.PrintedCoverSizeY / 2.54).ToString("0.000");
                this.coverSizeWidth.Text = (this.m_albumData.PrintedCoverSizeX / 2.54).ToString("0.000");
                this.printCover.Text = (this.m_albumData.PrintData.CoverWidth / 2.54).ToString("0.000") + " X " + (this.m_albumData.PrintData.CoverHeight / 2.54).ToString("0.000") + " " + unitStr;
                this.printPageSize.Text = (this.m_albumData.PrintData.PageWidth / 2.54).ToString("0.000") + " X " + (this.m_albumData.PrintData.PageHeight / 2.54).ToString("0.000") + " " + unitStr;
                this.editPageSizeW.Text = (this.m_albumData.Width / 2.54).ToString("0.000");
                // Same split in inches: a 40 cm spread that is 30 cm high shows 7.874X11.811, with
                // 15.748X11.811 in parentheses.
                if ((this.m_albumData.AlbumProductType == AlbumProductTypes.Book) && (this.m_albumData.BindingMethod == BindingMethodTypes.BindingMethodByCouple))
                {
                    this.printPageSize.Text = (this.m_albumData.PrintData.PageWidth / 2.54 / 2.0).ToString("0.000") + "X" + (this.m_albumData.PrintData.PageHeight / 2.54).ToString("0.000") + "  (" + (this.m_albumData.PrintData.PageWidth / 2.54).ToString("0.000") + "X" + (this.m_albumData.PrintData.PageHeight / 2.54).ToString("0.000") + ") " + unitStr;
                    this.editPageSizeW.Text = (this.m_albumData.Width / 2.54 / 2.0).ToString("0.000") + " (" + (this.m_albumData.Width / 2.54).ToString("0.000") + ")";
                }
                this.editPageSizeH.Text = (this.m_albumData.Height / 2.54).ToString("0.000");
            }
            // Maps the binding method plus EditableInsideCover onto the four layout radios and
            // unchecks the other three explicitly. Couple without an editable inside cover selects
            // doublePageWithBack, and couple with one selects doublePageWithoutBack. Single page
            // with one selects singlePageWithBack, and single page without one selects
            // singlePageWithoutBack. Any other binding method leaves the radios untouched.
            if (this.m_albumData.BindingMethod == BindingMethodTypes.BindingMethodByCouple)
            {
                if (!this.m_albumData.EditableInsideCover)
                {
                    this.doublePageWithBack.Checked = true;
                    this.doublePageWithoutBack.Checked = false;
                    this.singlePageWithBack.Checked = false;
                    this.singlePageWithoutBack.Checked = false;
                }
                else
                {
                    this.doublePageWithBack.Checked = false;
                    this.doublePageWithoutBack.Checked = true;
                    this.singlePageWithBack.Checked = false;
                    this.singlePageWithoutBack.Checked = false;
                }
            }
            else if (this.m_albumData.BindingMethod == BindingMethodTypes.BindingMethodBySinglePage)
            {
                if (this.m_albumData.EditableInsideCover)
                {
                    this.doublePageWithBack.Checked = false;
                    this.doublePageWithoutBack.Checked = false;
                    this.singlePageWithBack.Checked = true;
                    this.singlePageWithoutBack.Checked = false;
                }
                else
                {
                    this.doublePageWithBack.Checked = false;
                    this.doublePageWithoutBack.Checked = false;
                    this.singlePageWithBack.Checked = false;
                    this.singlePageWithoutBack.Checked = true;
                }
            }
            // The cut-to-half box reflects whether the print method is the cut-template method.
            this.CutToHalfYN.Checked = this.m_albumData.PrintData.PrintMethod == PrintMethodTypes.PrintMethodCutTemplate;
            // Each cover box is cleared and then set only for its own EditableCoverType value, so
            // at most one of the three comes from the stored cover type; EditableMultiCover checks
            // radioButton1 instead.
            this.spiralCoverYN.Checked = false;
            if (this.m_albumData.EditableCoverType == EditableCoverTypes.SpiralBinding)
            {
                this.spiralCoverYN.Checked = true;
            }
            this.NonPrintableCoverYN.Checked = false;
            if (this.m_albumData.EditableCoverType == EditableCoverTypes.NONEDITABLE)
            {
                this.NonPrintableCoverYN.Checked = true;
            }
            this.dynamicSpineYN.Checked = false;
            if (this.m_albumData.EditableCoverType == EditableCoverTypes.CoverWithDynamicSpine)
            {
                this.dynamicSpineYN.Checked = true;
            }
            if (this.m_albumData.EditableCoverType == EditableCoverTypes.EditableMultiCover)
            {
                this.radioButton1.Checked = true;
            }
            // For the Album product type, the binding then adds a cover choice on top of whatever
            // was set above. A couple binding with an editable cover checks the dynamic-spine box;
            // anything else checks the spiral box.
            if (this.m_albumData.AlbumProductType == AlbumProductTypes.Album)
            {
                if ((this.m_albumData.BindingMethod == BindingMethodTypes.BindingMethodByCouple) && this.m_albumData.EditableCover)
                {
                    this.dynamicSpineYN.Checked = true;
                }
                else
                {
                    this.spiralCoverYN.Checked = true;
                }
            }
            // Refreshes the cover controls from the check states just set, so it has to run after
            // them.
            this.EnableDisableCoverData();
            // Once an album is in use, its name and the controls that change its structure are
            // locked: product type, layout radios, cover type, reading direction and the separate
            // cover PDF options. Only the remaining settings stay editable.
            if (this.m_albumIsUsed)
            {
                this.albumNameCtl.Enabled = false;
                this.NonPrintableCoverYN.Enabled = false;
                this.spiralCoverYN.Enabled = false;
                this.dynamicSpineYN.Enabled = false;
                this.btnSelectCover.Enabled = false;
                this.radioButton1.Enabled = false;
                this.EnableDisableCoverData();
                this.productTypeCtl.Enabled = false;
                this.doublePageWithBack.Enabled = false;
                this.doublePageWithoutBack.Enabled = false;
                this.singlePageWithBack.Enabled = false;
                this.singlePageWithoutBack.Enabled = false;
                this.btnDeleteExternalCover.Enabled = false;
                this.rightLeftCtl.Enabled = false;
                this.separateBackCoverPdfCtl.Enabled = false;
                this.chkSaddleStitchSeparateCover.Enabled = false;
            }
            this.loadCoverView();
            // With no preview pictures, the default image from the resources folder is used.
            // Otherwise the first preview is looked up under AlbumFolder\<album name>\, taking the
            // name already placed in albumNameCtl above.
            if (this.m_albumData.PreviewPictures.Count == 0)
            {
                albumImagePath = Path.Combine(this.m_commonData.ResourcesFolder, "DefaultAlbum.jpg");
            }
            else
            {
                albumImagePath = this.m_commonData.ConfigData.AlbumFolder + @"\" + this.albumNameCtl.Text + @"\" + ((PreviewPictureData)this.m_albumData.PreviewPictures[0]).PictureFileName;
            }
            // Load is called only when the file exists; otherwise the picture box is cleared.
            if (File.Exists(albumImagePath))
            {
                this.albumImageCtl.Load(albumImagePath);
            }
            else
            {
                this.albumImageCtl.Image = null;
            }
            // When editing an existing album, the fourth tab is taken out and the first tab is
            // shown.
            this.tabControl1.TabPages.Remove(this.tabPage4);
            this.tabControl1.SelectedIndex = 0;
        }

        /// <summary>
        /// Either double-page radio means a couple binding. Any other state, including no radio
        /// checked, reports single-page binding.
        /// </summary>
        public BindingMethodTypes GetSelectedBindingMethod()
        {
            if (this.doublePageWithBack.Checked || this.doublePageWithoutBack.Checked)
            {
                return BindingMethodTypes.BindingMethodByCouple;
            }
            return BindingMethodTypes.BindingMethodBySinglePage;
        }

        /// <summary>
        /// Falls back to Album when no combo entry is selected. The list filled in the load handler
        /// has no Album entry, so Album is reported only through this fallback.
        /// </summary>
        public AlbumProductTypes SelectedProductType
        {
            get
            {
                if (this.productTypeCtl.SelectedItem == null)
                {
                    return AlbumProductTypes.Album;
                }
                return (this.productTypeCtl.SelectedItem as CmbBoxAlbumProductTypesItem).Type;
            }
        }

        /// <summary>
        /// A double book is a Book laid out with doublePageWithoutBack, and the page-size code
        /// halves its width. A Book with doublePageWithBack does not count here, even though
        /// GetSelectedBindingMethod reports it as a couple binding.
        /// </summary>
        public bool IsDoubleBook
        {
            get
            {
                return ((this.SelectedProductType == AlbumProductTypes.Book) && this.doublePageWithoutBack.Checked);
            }
        }

        /// <summary>
        /// For saddle stitch, the page-size code treats the sheet as two pages side by side and
        /// halves its width.
        /// </summary>
        public bool IsSaddleStitch
        {
            get
            {
                return (this.SelectedProductType == AlbumProductTypes.SaddleStitchAlbum);
            }
        }

        /// <summary>
        /// For vertical saddle stitch, the sheet is two pages stacked, so the page-size code halves
        /// its height.
        /// </summary>
        public bool IsVerticalSaddleStitch
        {
            get
            {
                return (this.SelectedProductType == AlbumProductTypes.VerticalSaddleStitchAlbum);
            }
        }

        public bool GetRightToLeftAlbum()
        {
            return this.rightLeftCtl.Checked;
        }

        /// <summary>
        /// Tests the cover controls in a fixed order: non-printable, spiral, dynamic spine, then
        /// multi-cover. The first checked one wins. With none checked, the result is NONEDITABLE,
        /// the same as the non-printable case.
        /// </summary>
        public EditableCoverTypes GetSelectedPrintableCover()
        {
            if (this.NonPrintableCoverYN.Checked)
            {
                return EditableCoverTypes.NONEDITABLE;
            }
            if (this.spiralCoverYN.Checked)
            {
                return EditableCoverTypes.SpiralBinding;
            }
            if (this.dynamicSpineYN.Checked)
            {
                return EditableCoverTypes.CoverWithDynamicSpine;
            }
            if (this.radioButton1.Checked)
            {
                return EditableCoverTypes.EditableMultiCover;
            }
            return EditableCoverTypes.NONEDITABLE;
        }

        /// <summary>
        /// Picks the embedded picture for a product type and the current layout radio. Each type
        /// has pictures for only some layouts; an unsupported combination, or a type without a case
        /// such as Album, gives an empty string. A found file name gets the AlbumMaker.Resources.
        /// prefix to form the manifest resource name. Example: Calendar with singlePageWithBack
        /// gives AlbumMaker.Resources.prod_screws_single_bc.JPG.
        /// </summary>
        private string GetProductTypePictureResouceName(AlbumProductTypes type)
        {
            string resourceName = string.Empty;
            switch (type)
            {
                // For a Book the radios are tested in order, and doublePageWithBack has no
                // picture.
                case AlbumProductTypes.Book:
                    {
                        if (this.doublePageWithoutBack.Checked)
                        {
                            resourceName = "prod_book_double.JPG";
                            break;
                        }
                        if (this.singlePageWithoutBack.Checked)
                        {
                            resourceName = "prod_book_single_no_bc.JPG";
                            break;
                        }
                        if (this.singlePageWithBack.Checked)
                        {
                            resourceName = "prod_book_single_bc.JPG";
                            break;
                        }
                        resourceName = string.Empty;
                        break;
                    }
                case AlbumProductTypes.PhotoBook:
                    {
                        if (this.doublePageWithBack.Checked)
                        {
                            resourceName = "prod_photo_book_double.JPG";
                            break;
                        }
                        resourceName = string.Empty;
                        break;
                    }
                case AlbumProductTypes.Calendar:
                    {
                        if (this.singlePageWithBack.Checked)
                        {
                            resourceName = "prod_screws_single_bc.JPG";
                            break;
                        }
                        if (this.singlePageWithoutBack.Checked)
                        {
                            resourceName = "prod_screws_single_no_bc.JPG";
                            break;
                        }
                        resourceName = string.Empty;
                        break;
                    }
                case AlbumProductTypes.CalendarClassic:
                    {
                        if (this.singlePageWithBack.Checked)
                        {
                            resourceName = "prod_calendar_single_bc.JPG";
                            break;
                        }
                        if (this.singlePageWithoutBack.Checked)
                        {
                            resourceName = "prod_calendar_single_no_bc.JPG";
                            break;
                        }
                        resourceName = string.Empty;
                        break;
                    }
                // A poster uses the single-page picture for singlePageWithoutBack and the postcard
                // picture for doublePageWithBack.
                case AlbumProductTypes.Poster:
                    {
                        if (this.singlePageWithoutBack.Checked)
                        {
                            resourceName = "prod_single_page.JPG";
                        }
                        else if (this.doublePageWithBack.Checked)
                        {
                            resourceName = "prod_postcard.JPG";
                        }
                        else
                        {
                            resourceName = string.Empty;
                        }
                        break;
                    }
                case AlbumProductTypes.SaddleStitchAlbum:
                    {
                        if (this.doublePageWithBack.Checked)
                        {
                            resourceName = "prod_saddle_stitch_double.JPG";
                        }
                        else if (this.doublePageWithoutBack.Checked)
                        {
                            resourceName = "prod_saddle_stitch_double_no_bc.JPG";
                        }
                        else if (this.singlePageWithBack.Checked)
                        {
                            resourceName = "prod_saddle_stitch_single.JPG";
                        }
                        else if (this.singlePageWithoutBack.Checked)
                        {
                            resourceName = "prod_saddle_stitch_single_no_bc.JPG";
                        }
                        else
                        {
                            resourceName = string.Empty;
                        }
                        break;
                    }
                // Vertical saddle stitch has pictures only for the two double-page layouts.
                case AlbumProductTypes.VerticalSaddleStitchAlbum:
                    {
                        if (this.doublePageWithBack.Checked)
                        {
                            resourceName = "prod_saddle_stitch_vert_double.JPG";
                        }
                        else if (this.doublePageWithoutBack.Checked)
                        {
                            resourceName = "prod_saddle_stitch_vert_double_no_bc.JPG";
                        }
                        else
                        {
                            resourceName = string.Empty;
                        }
                        break;
                    }
                default:
                    {
                        resourceName = string.Empty;
                        break;
                    }
            }
            // The prefix is added only to a non-empty name, so callers can treat an empty result
            // as "no picture".
            if (!string.IsNullOrEmpty(resourceName))
            {
                return ("AlbumMaker.Resources." + resourceName);
            }
            return string.Empty;
        }


        /// <summary>
        /// Returns null when there is no picture name, or when reading the embedded stream throws
        /// for any reason. The caller assigns the result straight to a picture box, so null leaves
        /// it empty.
        /// </summary>
        private Bitmap LoadProductTypeResouceImage(AlbumProductTypes type)
        {
            Bitmap bitmap = null;
            string manifestResourceName = string.Empty;
            if (!string.IsNullOrEmpty(manifestResourceName = this.GetProductTypePictureResouceName(type)))
            {
                try
                {
                    bitmap = (Bitmap)Bitmap.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestResourceName));
                }
                catch
                {
                    bitmap = null;
                }
            }
            return bitmap;
        }

        /// <summary>
        /// CheckSingleDouble calls this before it adjusts the other layout controls.
        /// </summary>
        private void SetProductTypePicture(AlbumProductTypes type)
        {
            this.editingModePicture.Image = this.LoadProductTypeResouceImage(type);
        }

        /// <summary>
        /// Re-applies the layout rules for the selected product type and layout radio. The
        /// cut-to-half box is disabled and its check is set from the type, and the split left/right
        /// previews are shown only for Book. The back-cover hot-folder controls are enabled only
        /// for singlePageWithBack. The method ends by redrawing the page size and margins from the
        /// stored print data, because IsDoubleBook and the saddle-stitch checks that drive their
        /// display may have changed.
        /// </summary>
        private void CheckSingleDouble()
        {
            this.CutToHalfYN.Enabled = false;
            AlbumProductTypes selectedProductType = this.SelectedProductType;
            this.SetProductTypePicture(selectedProductType);
            if (selectedProductType == AlbumProductTypes.Book)
            {
                this.CutToHalfYN.Checked = this.doublePageWithoutBack.Checked;
                this.CutToHalfYN.Visible = true;
                this.previewCtl.Visible = false;
                this.previewLeftCtl.Visible = true;
                this.previewRightCtl.Visible = true;
            }
            else if (selectedProductType == AlbumProductTypes.SaddleStitchAlbum)
            {
                this.CutToHalfYN.Checked = this.doublePageWithoutBack.Checked;
                this.CutToHalfYN.Visible = false;
                this.previewCtl.Visible = true;
                this.previewLeftCtl.Visible = false;
                this.previewRightCtl.Visible = false;
            }
            else if (selectedProductType == AlbumProductTypes.VerticalSaddleStitchAlbum)
            {
                // Vertical saddle stitch forces the cut-to-half box on, whatever radio is
                // selected.
                this.CutToHalfYN.Checked = true;
                this.CutToHalfYN.Visible = false;
                this.previewCtl.Visible = true;
                this.previewLeftCtl.Visible = false;
                this.previewRightCtl.Visible = false;
            }
            else
            {
                // Every other type clears and shows the box and uses the single preview.
                this.CutToHalfYN.Checked = false;
                this.CutToHalfYN.Visible = true;
                this.previewCtl.Visible = true;
                this.previewLeftCtl.Visible = false;
                this.previewRightCtl.Visible = false;
            }
            bool singleWithBack = this.singlePageWithBack.Checked;
            this.hotFolderbackCoverCtl.Enabled = singleWithBack;
            this.selectHotFolderBackCoverBtn.Enabled = singleWithBack;
            this.separateBackCoverPdfCtl.Enabled = singleWithBack;
            this.backCoverHotFolderLabelCtl.Enabled = singleWithBack;
            // Passes the full stored sheet size; UpdatePageSizeDisplay does any halving itself.
            this.UpdatePageSizeDisplay(this.m_albumData.PrintData.PageWidth, this.m_albumData.PrintData.PageHeight);
            this.UpdateMargins(this.m_albumData.PrintData.LeftMargin, this.m_albumData.PrintData.RightMargin, this.m_albumData.PrintData.TopMargin, this.m_albumData.PrintData.BottomMargin);
        }

        /// <summary>
        /// Lets the user pick a new printed page size. The output dialog works on one page: before
        /// it is shown, the stored sheet width is halved for double books and saddle stitch, and
        /// the height is halved for vertical saddle stitch. Both are doubled back afterwards.
        /// Example: a 40x30 double-book sheet opens as 20x30, and choosing 21x30 stores 42x30.
        /// </summary>
        private void btnSelectPagePrintSize_Click(object sender, EventArgs e)
        {
            OutputSetDlg dlg = new OutputSetDlg(this.m_commonData, this.m_albumData);
            dlg.Outputset.Height = this.m_albumData.PrintData.PageHeight;
            dlg.Outputset.Width = this.m_albumData.PrintData.PageWidth;
            if (this.IsDoubleBook || this.IsSaddleStitch)
            {
                dlg.Outputset.Width /= 2.0;
            }
            if (this.IsVerticalSaddleStitch)
            {
                dlg.Outputset.Height /= 2.0;
            }
            // Any result other than Cancel applies the choice. The margin, cut-mark, text and
            // safe-area buttons, which the load handler disables for a new album, become usable
            // once a size has been chosen.
            if (dlg.ShowDialog() != DialogResult.Cancel)
            {
                this.btnMarginsSettings.Enabled = true;
                this.btnCutMarksSettings.Enabled = true;
                this.btnTextSettings.Enabled = true;
                this.innerSafeAreaBtn.Enabled = true;
                // Portrait swaps the returned width and height before the doubling below, so a
                // double sheet is built from the swapped single page.
                if (dlg.Portrait)
                {
                    double height = dlg.Outputset.Height;
                    double width = dlg.Outputset.Width;
                    dlg.Outputset.Width = height;
                    dlg.Outputset.Height = width;
                }
                if (this.IsDoubleBook || this.IsSaddleStitch)
                {
                    dlg.Outputset.Width *= 2.0;
                }
                if (this.IsVerticalSaddleStitch)
                {
                    dlg.Outputset.Height *= 2.0;
                }
                // Nothing changes unless the width or height differs from the stored sheet by at
                // least 0.01.
                if ((Math.Abs((double)(dlg.Outputset.Width - this.m_albumData.PrintData.PageWidth)) >= 0.01) || (Math.Abs((double)(dlg.Outputset.Height - this.m_albumData.PrintData.PageHeight)) >= 0.01))
                {
                    // An album that is already in use cannot get a sheet smaller than its content
                    // size in either dimension. That case shows a message and keeps the old size.
                    if ((!this.m_newAlbum && this.m_albumIsUsed) && ((dlg.Outputset.Width < this.m_albumData.Width) || (dlg.Outputset.Height < this.m_albumData.Height)))
                    {
                        CultureSupport.ShowMessageBox(TelbeLia.Utilities.ApplicationTexts.Global.Text(10319), TelbeLia.Utilities.ApplicationTexts.Global.Text(2));
                    }
                    else
                    {
                        this.UpdatePageSizeDisplay(dlg.Outputset.Width, dlg.Outputset.Height);
                        this.m_albumData.PrintData.PageWidth = dlg.Outputset.Width;
                        this.m_albumData.PrintData.PageHeight = dlg.Outputset.Height;
                        // For a new or unused album, the content size follows the sheet, so every
                        // margin is reset to zero.
                        if (this.m_newAlbum || !this.m_albumIsUsed)
                        {
                            this.m_albumData.Height = dlg.Outputset.Height;
                            this.m_albumData.Width = dlg.Outputset.Width;
                            this.m_albumData.PrintData.LeftMargin = 0.0;
                            this.m_albumData.PrintData.RightMargin = 0.0;
                            this.m_albumData.PrintData.TopMargin = 0.0;
                            this.m_albumData.PrintData.BottomMargin = 0.0;
                        }
                        else
                        {
                            // For a used album, the content size stays fixed and the spare sheet
                            // space becomes margins. A double book puts half the spare width on
                            // the left, saddle stitch splits it evenly left and right, vertical
                            // saddle stitch centres in both directions, and any other type puts
                            // all spare width on the left. Example: a double book with PageWidth
                            // 44 and Width 40 gets LeftMargin 2 and RightMargin 0.
                            if (this.IsDoubleBook)
                            {
                                this.m_albumData.PrintData.LeftMargin = (this.m_albumData.PrintData.PageWidth - this.m_albumData.Width) / 2.0;
                                this.m_albumData.PrintData.RightMargin = 0.0;
                            }
                            else if (this.IsSaddleStitch)
                            {
                                this.m_albumData.PrintData.LeftMargin = this.m_albumData.PrintData.RightMargin = (this.m_albumData.PrintData.PageWidth - this.m_albumData.Width) / 2.0;
                            }
                            else if (this.IsVerticalSaddleStitch)
                            {
                                this.m_albumData.PrintData.LeftMargin = this.m_albumData.PrintData.RightMargin = (this.m_albumData.PrintData.PageWidth - this.m_albumData.Width) / 2.0;
                                this.m_albumData.PrintData.TopMargin = this.m_albumData.PrintData.BottomMargin = (this.m_albumData.PrintData.PageHeight - this.m_albumData.Height) / 2.0;
                            }
                            else
                            {
                                this.m_albumData.PrintData.LeftMargin = this.m_albumData.PrintData.PageWidth - this.m_albumData.Width;
                                this.m_albumData.PrintData.RightMargin = 0.0;
                            }
                            // Except for vertical saddle stitch, all spare height goes to the top
                            // margin. For example, PageHeight 32 with Height 30 gives TopMargin 2
                            // and BottomMargin 0.
                            if (!this.IsVerticalSaddleStitch)
                            {
                                this.m_albumData.PrintData.TopMargin = this.m_albumData.PrintData.PageHeight - this.m_albumData.Height;
                                this.m_albumData.PrintData.BottomMargin = 0.0;
                            }
                        }
                        // Shows the margins just computed; CheckSingleDouble uses the same call
                        // with the stored values.
                        this.UpdateMargins(this.m_albumData.PrintData.LeftMargin, this.m_albumData.PrintData.RightMargin, this.m_albumData.PrintData.TopMargin, this.m_albumData.PrintData.BottomMargin);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the sheet-size label from a full-sheet width and height. Double books and saddle
        /// stitch show half the width and then the full size in parentheses, vertical saddle stitch
        /// does the same with half the height, and other types show only the full size. When the
        /// unit is not centimetres, both values are divided by 2.54. Example: a 20x40 cm vertical
        /// saddle stitch reads 20.000X20.000  (20.000X40.000) plus the unit string.
        /// </summary>
        private void UpdatePageSizeDisplay(double width, double height)
        {
            string unitStr = this.m_commonData.UnitStr;
            if (this.m_commonData.ConfigData.Unit == UnitTypes.Centimeters)
            {
                if (!this.IsDoubleBook && !this.IsSaddleStitch)
                {
                    if (this.IsVerticalSaddleStitch)
                    {
                        this.printPageSize.Text = width.ToString("0.000") + "X" + (height / 2.0).ToString("0.000") + "  (" + width.ToString("0.000") + "X" + height.ToString("0.000") + ") " + unitStr;
                    }
                    else
                    {
                        this.printPageSize.Text = width.ToString("0.000") + "X" + height.ToString("0.000") + " " + unitStr;
                    }
                }
                else
                {
                    this.printPageSize.Text = (width / 2.0).ToString("0.000") + "X" + height.ToString("0.000") + "  (" + width.ToString("0.000") + "X" + height.ToString("0.000") + ") " + unitStr;
                }
            }
            else if (!this.IsDoubleBook && !this.IsSaddleStitch)
            {
                if (this.IsVerticalSaddleStitch)
                {
                    // The same 20x40 cm vertical saddle stitch in inches shows 7.874X7.874, with
                    // 7.874X15.748 in parentheses.
                    this.printPageSize.Text = (width / 2.54).ToString("0.000") + "X" + (height / 2.0 / 2.54).ToString("0.000") + "  (" + (width / 2.54).ToString("0.000") + "X" + (height / 2.54).ToString("0.000") + ") " + unitStr;
                }
                else
                {
                    this.printPageSize.Text = (width / 2.54).ToString("0.000") + " X " + (height / 2.54).ToString("0.000") + " " + unitStr;
                }
            }
            else
            {
                this.printPageSize.Text = (width / 2.0 / 2.54).ToString("0.000") + "X" + (height / 2.54).ToString("0.000") + "  (" + (width / 2.54).ToString("0.000") + "X" + (height / 2.54).ToString("0.000") + ") " + unitStr;
            }
        }

        /// <summary>
        /// Sets up the dialog when the form loads. The product types are added first, because both
        /// the new-album branch and EditAlbum select from this list. Album gets no entry, and the
        /// PhotoBook and both calendar labels get an extra suffix text appended.
        /// </summary>
        private void DefineAlbumTypeDLG_Load(object sender, EventArgs e)
        {
            string productTypeSuffix = " (" + TelbeLia.Utilities.ApplicationTexts.Global.Text(10909) + ")";
            this.productTypeCtl.Items.AddRange(new object[] { new CmbBoxAlbumProductTypesItem(AlbumProductTypes.Book, TelbeLia.Utilities.ApplicationTexts.Global.Text(520 /*0x208*/)), new CmbBoxAlbumProductTypesItem(AlbumProductTypes.PhotoBook, TelbeLia.Utilities.ApplicationTexts.Global.Text(0x209) + productTypeSuffix), new CmbBoxAlbumProductTypesItem(AlbumProductTypes.Calendar, TelbeLia.Utilities.ApplicationTexts.Global.Text(0x20a) + productTypeSuffix), new CmbBoxAlbumProductTypesItem(AlbumProductTypes.CalendarClassic, TelbeLia.Utilities.ApplicationTexts.Global.Text(0x20b) + productTypeSuffix), new CmbBoxAlbumProductTypesItem(AlbumProductTypes.VerticalSaddleStitchAlbum, TelbeLia.Utilities.ApplicationTexts.Global.Text(61101)), new CmbBoxAlbumProductTypesItem(AlbumProductTypes.Poster, TelbeLia.Utilities.ApplicationTexts.Global.Text(0x20c)), new CmbBoxAlbumProductTypesItem(AlbumProductTypes.SaddleStitchAlbum, TelbeLia.Utilities.ApplicationTexts.Global.Text(0xdac9)) });
            this.LoadBackgroundCombo();
            this.LoadCategoriesCombo();
            // A new album starts as a Book with a non-printable cover, a minimum of 4 pages, zero
            // cover size and a new template. The settings buttons stay disabled until a page size
            // is chosen.
            if (this.m_newAlbum)
            {
                this.previewCtl.Visible = false;
                this.previewLeftCtl.Visible = true;
                this.previewRightCtl.Visible = true;
                this.btnBack.Enabled = false;
                this.btnMarginsSettings.Enabled = false;
                this.btnCutMarksSettings.Enabled = false;
                this.btnTextSettings.Enabled = false;
                this.innerSafeAreaBtn.Enabled = false;
                this.externalCoverList.Enabled = true;
                this.NonPrintableCoverYN.Checked = true;
                this.spiralCoverYN.Checked = false;
                this.dynamicSpineYN.Checked = false;
                this.coverSizeWidth.Text = "0";
                this.coverSizeHeight.Text = "0";
                this.selectTemplateFrom.Enabled = false;
                this.minNumPagesCtl.Text = "4";
                this.albumImageCtl.Load(Path.Combine(this.m_commonData.ResourcesFolder, "DefaultAlbum.jpg"));
                this.newTemplateYNCtl.Checked = true;
                this.createTemplateFromYNCtl.Checked = false;
                this.selectTemplateFrom.Enabled = false;
                this.OnlyProportionalTemplatesYN.Enabled = false;
                this.templateStretchGrp.Enabled = false;
                // Index 0 is the Book entry, the first one added above.
                this.productTypeCtl.SelectedIndex = 0;
                this.UpdateCoverImage();
            }
            // An existing album is shown from its stored data and its margins are snapshotted. Cut
            // marks and margin text are copied into the dialog's fields for both new and existing
            // albums.
            if (!this.m_newAlbum)
            {
                this.EditAlbum();
            }
            if (!this.m_newAlbum)
            {
                this.LoadMargins();
            }
            this.LoadCutMarks();
            this.LoadText();
        }

        /// <summary>
        /// Snapshots the stored margins into dialog fields; the load handler does this only for
        /// existing albums.
        /// </summary>
        private void LoadMargins()
        {
            this.m_leftMargin = this.m_albumData.PrintData.LeftMargin;
            this.m_rightMargin = this.m_albumData.PrintData.RightMargin;
            this.m_topMargin = this.m_albumData.PrintData.TopMargin;
            this.m_bottomMargin = this.m_albumData.PrintData.BottomMargin;
        }

        /// <summary>
        /// Copies the album's cut-mark settings into dialog fields: bleed, which corners are shown,
        /// and the mark positions and sizes.
        /// </summary>
        private void LoadCutMarks()
        {
            this.m_fullBleed = this.m_albumData.CutMarks.FullBleed;
            this.m_showTopLeft = this.m_albumData.CutMarks.ShowTopLeft;
            this.m_showTopRight = this.m_albumData.CutMarks.ShowTopRight;
            this.m_showBottomLeft = this.m_albumData.CutMarks.ShowBottomLeft;
            this.m_showBottomRight = this.m_albumData.CutMarks.ShowBottomRight;
            this.m_leftPos = this.m_albumData.CutMarks.LocLeft;
            this.m_rightPos = this.m_albumData.CutMarks.LocRight;
            this.m_topPos = this.m_albumData.CutMarks.LocTop;
            this.m_bottomPos = this.m_albumData.CutMarks.LocBottom;
            this.m_fullBleedSize = this.m_albumData.CutMarks.FullBleedSize;
            this.m_leftDim = this.m_albumData.CutMarks.SizeLeft;
            this.m_rightDim = this.m_albumData.CutMarks.SizeRight;
            this.m_topDim = this.m_albumData.CutMarks.SizeTop;
            this.m_bottomDim = this.m_albumData.CutMarks.SizeBottom;
        }

        /// <summary>
        /// Copies the margin-text settings and the margin-print flags of both pages and cover into
        /// dialog fields.
        /// </summary>
        private void LoadText()
        {
            this.m_textOutput = this.m_albumData.AlbumMarginText.TextPreview;
            this.m_locType = this.m_albumData.AlbumMarginText.LocType;
            this.m_loc = this.m_albumData.AlbumMarginText.Loc;
            this.m_font = this.m_albumData.AlbumMarginText.FontData;
            this.m_printCust = this.m_albumData.AlbumMarginText.PrintCust;
            this.m_printFree = this.m_albumData.AlbumMarginText.PrintFree;
            this.m_printOrder = this.m_albumData.AlbumMarginText.PrintOrder;
            this.m_printDate = this.m_albumData.AlbumMarginText.PrintDate;
            this.m_printBarcode = this.m_albumData.AlbumMarginText.PrintBarcode;
            this.m_printPage = this.m_albumData.AlbumMarginText.PrintPage;
            this.m_freeText = this.m_albumData.AlbumMarginText.FreeText;
            this.m_alignType = this.m_albumData.AlbumMarginText.AlignType;
            this.m_marginPrint = this.m_albumData.PrintData.MarginPrint;
            this.m_coverMarginPrint = this.m_albumData.PrintData.CoverMarginPrint;
            // An empty stored preview gets a sample preview generated from the selected print
            // flags and the free text.
            if (this.m_textOutput == "")
            {
                this.m_textOutput = MarginTextDlg.GetSampleTextOutput(this.m_printOrder, this.m_printPage, this.m_printCust, this.m_printDate, this.m_printBarcode, false, false, this.m_printFree, this.m_freeText);
            }
        }

        /// <summary>
        /// Refills the template-set list from the subfolders of the configured template-set folder.
        /// The folders are sorted with an invariant-culture comparer, so their order does not
        /// depend on the user's culture. A folder is listed only if it reads as a template set with
        /// a non-empty name. The first entry is selected if any were found.
        /// </summary>
        private void FillTemplateBox()
        {
            this.selectTemplateFrom.Items.Clear();
            string templateSetFolder = this.m_commonData.ConfigData.TemplateSetFolder;
            string[] directories = System.IO.Directory.GetDirectories(templateSetFolder, "*");
            Array.Sort(directories, new Comparer(CultureInfo.InvariantCulture));
            for (int i = 0; i < directories.GetLength(0); i++)
            {
                FileTemplateSet set = new FileTemplateSet();
                if (set.ReadTemplateSet(templateSetFolder, Path.GetFileName(directories[i])) && (set.TemplateSet.Name != ""))
                {
                    if (this.OnlyProportionalTemplatesYN.Checked)
                    {
                        // In proportional mode, a set is kept only if its width-to-height ratio is
                        // within 0.0001 of the album's. Example: a 30x20 album (ratio 1.5) accepts
                        // a 15x10 set but not a 20x20 one.
                        if (Math.Abs((double)((set.TemplateSet.SizeX / set.TemplateSet.SizeY) - (this.m_albumData.Width / this.m_albumData.Height))) < 0.0001)
                        {
                            this.selectTemplateFrom.Items.Add(set.TemplateSet.Name);
                        }
                    }
                    else
                    {
                        this.selectTemplateFrom.Items.Add(set.TemplateSet.Name);
                    }
                }
            }
            if (this.selectTemplateFrom.Items.Count > 0)
            {
                this.selectTemplateFrom.SelectedIndex = 0;
            }
        }
    }
}
