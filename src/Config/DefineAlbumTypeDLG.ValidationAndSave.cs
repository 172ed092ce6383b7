/*
 * Backs a dialog that defines an album type, covering the background and category lists, the cover
 * preview, page-count and print checks, copying the form into the album data, and the
 * external-cover list. `CheckData` runs the general, print and template-set checks in order and
 * stops at the first failure; each check colours the faulty field red, switches to its tab and
 * focuses it. `SaveGeneralData` copies control values into `m_albumData` and assumes the page and
 * quantity boxes already hold integers. The cover list rows and the `m_albumData.AlbumCovers` list
 * share positions, and `btnDeleteExternalCover_Click` depends on that. Sub-dialogs for margins,
 * cover sizes and multi-part covers edit the same `m_albumData`, which the dialog then reads back.
 */
namespace AlbumMaker.Config
{
    using AlbumMaker.Utils;
    using TelbeLia.Files;
    using TelbeLia.Objects;
    using TelbeLia.Utilities;
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class DefineAlbumTypeDLG : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills the background combo with two fixed entries, a localized text and the solid-colour
        /// label, and then one entry per subfolder of the hi-res background folder. It then selects
        /// the entry matching the stored `BackgroundFolder`, using the same mapping that
        /// `SaveGeneralData` applies in reverse.
        /// </summary>
        private void LoadBackgroundCombo()
        {
            this.backGroundFolderCtl.Items.Add(ApplicationTexts.Global.Text(106).Trim());
            this.backGroundFolderCtl.Items.Add(BackgroundUtils.SOLID_COLOR.Trim());
            string item = string.Empty;
            // The low-resolution folder sits beside the others under the hi-res folder but is not
            // a choice, so it is skipped by a case-insensitive name compare.
            foreach (string folder in Directory.GetDirectories(this.m_commonData.BackgroundHiresFolder))
            {
                item = Path.GetFileName(folder);
                if (string.Compare(item, CommonConfigData.BG_LOWRES_FOLDER, true, CultureInfo.InvariantCulture) != 0)
                {
                    this.backGroundFolderCtl.Items.Add(item);
                }
            }
            // An empty stored folder maps to the localized first entry, and the stored
            // `SOLID_COLOR_STR` token maps to the `SOLID_COLOR` label. Any other value must match
            // a listed folder name exactly.
            int index = -1;
            if (string.IsNullOrEmpty(this.m_albumData.BackgroundFolder))
            {
                index = this.backGroundFolderCtl.Items.IndexOf(ApplicationTexts.Global.Text(106).Trim());
            }
            else if (string.Compare(this.m_albumData.BackgroundFolder, BackgroundUtils.SOLID_COLOR_STR, true, CultureInfo.InvariantCulture) == 0)
            {
                index = this.backGroundFolderCtl.Items.IndexOf(BackgroundUtils.SOLID_COLOR.Trim());
            }
            else
            {
                index = this.backGroundFolderCtl.Items.IndexOf(this.m_albumData.BackgroundFolder);
            }
            if (index != -1)
            {
                this.backGroundFolderCtl.SelectedIndex = index;
            }
            else
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10310), ApplicationTexts.Global.Text(2));
            }
        }

        /// <summary>
        /// Collects the non-empty categories of every physical album type into the category combo.
        /// `FindStringExact` ignores case, so "Wedding" and "wedding" produce a single entry, the
        /// first one met.
        /// </summary>
        private void LoadCategoriesCombo()
        {
            for (int i = 0; i < this.m_commonData.PhysAlbums.Count; i++)
            {
                TelbeLia.Files.TemplateFileAlbumType type = (TelbeLia.Files.TemplateFileAlbumType) this.m_commonData.PhysAlbums[i];
                AlbumTypeData albumTypeData = type.AlbumTypeData;
                if ((albumTypeData.Category != "") && (this.categoryCtl.FindStringExact(albumTypeData.Category) == -1))
                {
                    this.categoryCtl.Items.Add(albumTypeData.Category);
                }
            }
        }

        /// <summary>
        /// Shows a sample cover picture from embedded resources. The dynamic-spine option wins over
        /// the spiral option, and with neither checked the picture is cleared.
        /// </summary>
        private void UpdateCoverImage()
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string name = "";
            if (this.dynamicSpineYN.Checked)
            {
                name = "AlbumMaker.Resources.cover.jpg";
            }
            else if (this.spiralCoverYN.Checked)
            {
                name = "AlbumMaker.Resources.cover_spirala.jpg";
            }
            else
            {
                this.dynamicSpinePic.Image = null;
                return;
            }
            Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(name);
            // If the resource stream cannot be read into a bitmap, the error is swallowed and the
            // previous image stays on screen.
            try
            {
                this.dynamicSpinePic.Image = new Bitmap(manifestResourceStream);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates the Back and Next buttons when the tab changes.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // `&&` binds tighter than `||`, so Next is disabled on the third tab only when editing
            // an existing album, and always on the last tab.
            if ((this.tabControl1.SelectedIndex == 2) && (!this.m_newAlbum) || (this.tabControl1.SelectedIndex == (this.tabControl1.TabCount - 1)))
            {
                this.btnNext.Enabled = false;
            }
            else
            {
                this.btnNext.Enabled = true;
            }
            this.btnBack.Enabled = this.tabControl1.SelectedIndex != 0;
            // The template box is only filled when the last tab is reached, so its contents
            // reflect the settings made on the earlier tabs.
            if (this.tabControl1.SelectedIndex == (this.tabControl1.TabCount - 1))
            {
                this.FillTemplateBox();
            }
        }

        /// <summary>
        /// Validates print settings. A zero page width or height always fails. The printed-cover
        /// checks run only when the non-printable cover option is unchecked.
        /// </summary>
        private bool CheckPrintTab()
        {
            // Resets the highlight from an earlier failed check before testing again.
            this.printPageSize.BackColor = Color.FromKnownColor(KnownColor.Control);
            if ((this.m_albumData.Width == 0.0) || (this.m_albumData.Height == 0.0))
            {
                this.tabControl1.SelectedIndex = 1;
                this.printPageSize.BackColor = Color.Red;
                this.printPageSize.Focus();
                return false;
            }
            if (!this.NonPrintableCoverYN.Checked && !this.CheckPrintedCover())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates the printed-cover settings on tab 1. The cover text must be non-empty. With a
        /// dynamic spine or spiral cover, it must also differ from zero formatted as "0.000" in the
        /// current culture.
        /// </summary>
        private bool CheckPrintedCover()
        {
            if (this.printCover.Text == "")
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10312), ApplicationTexts.Global.Text(2));
                this.tabControl1.SelectedIndex = 1;
                this.btnSelectCover.Focus();
                return false;
            }
            if ((this.dynamicSpineYN.Checked || this.spiralCoverYN.Checked) && ((this.printCover.Text == "") || (this.printCover.Text == 0.ToString("0.000"))))
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10261), ApplicationTexts.Global.Text(2));
                this.tabControl1.SelectedIndex = 1;
                this.printCover.Focus();
                return false;
            }
            // For spiral binding, the printed cover width plus both left margins must match the
            // cover paper width within 0.5. For example, 30 + 2 × 0.5 = 31 against a width of 31
            // gives a difference of 0 and passes. Against a width of 32 the difference is -1,
            // which fails.
            if (this.GetSelectedPrintableCover() == TelbeLia.Objects.EditableCoverTypes.SpiralBinding)
            {
                double coverWidthDiff = ((this.m_albumData.PrintedCoverSizeX + (this.m_albumData.PrintData.CoverLeftMargin * 2.0)) - this.m_albumData.PrintData.CoverWidth);
                if (Math.Abs(coverWidthDiff) > 0.5)
                {
                    this.tabControl1.SelectedIndex = 1;
                    this.coverSizeWidth.BackColor = Color.Red;
                    this.coverSizeWidth.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reports whether any order refers to this album type, matching by exact, case-sensitive
        /// name. Each entry of `m_orders` is cast to `AlbumOrderData`.
        /// </summary>
        private bool AlbumIsUsed()
        {
            for (int i = 0; i < this.m_orders.Count; i++)
            {
                if (((TelbeLia.Objects.AlbumOrderData) this.m_orders[i]).PhysicalAlbumName == this.m_albumData.Name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Short-circuits, so only the first failing tab is highlighted. The print and template
        /// checks are skipped while the general tab fails.
        /// </summary>
        private bool CheckData()
        {
            return (((this.CheckGeneralTab() && this.CheckPrintTab()) && this.CheckTemplateSet()));
        }

        /// <summary>
        /// An empty box is rewritten to "0", so empty counts as zero. Text that cannot be parsed
        /// as a whole number, and negative values, are marked red and rejected.
        /// </summary>
        private bool CheckControl(TextBox control)
        {
            if (control.Text == "")
            {
                control.Text = "0";
            }
            double value = 0.0;
            try
            {
                // `Convert.ToInt32` rejects decimals such as "2.5" and values outside the int
                // range by throwing, so both end up in the catch and fail the check.
                value = Convert.ToInt32(control.Text);
            }
            catch
            {
                control.BackColor = Color.Red;
                control.Focus();
                return false;
            }
            if (value < 0.0)
            {
                control.BackColor = Color.Red;
                control.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates the general tab from top to bottom and stops at the first problem. Along the
        /// way it may rewrite fields: empty counts become "0", and the minimum page count is raised
        /// for some binding options. On success it also sets `BindingMethod` and `AlbumProductType`
        /// on `m_albumData`.
        /// </summary>
        private bool CheckGeneralTab()
        {
            // Clears red marks from an earlier attempt so only the current failure is shown.
            this.albumNameCtl.BackColor = Color.White;
            this.minNumPagesCtl.BackColor = Color.White;
            this.maxNumPagesCtl.BackColor = Color.White;
            this.pagesPerSheetCtl.BackColor = Color.White;
            this.textBox1.BackColor = Color.White;
            this.textBox2.BackColor = Color.White;
            if (!this.CheckControl(this.minNumPagesCtl))
            {
                return false;
            }
            // Saddle-stitch albums need page counts in multiples of 4. For example, 10 % 4 = 2 is
            // rejected, while 12 and 0 pass. The message box result is compared with `None`, which
            // an OK result never equals, so showing the message and failing happen together.
            if (((this.IsSaddleStitch || this.IsVerticalSaddleStitch) && ((Convert.ToInt32(this.minNumPagesCtl.Text) % 4) > 0)) && (MessageBox.Show(ApplicationTexts.Global.Text(56010), ApplicationTexts.Global.Text(2), MessageBoxButtons.OK, MessageBoxIcon.Hand) != DialogResult.None))
            {
                this.minNumPagesCtl.Focus();
                return false;
            }
            if (!this.CheckControl(this.maxNumPagesCtl))
            {
                return false;
            }
            if (((this.IsSaddleStitch || this.IsVerticalSaddleStitch) && ((Convert.ToInt32(this.maxNumPagesCtl.Text) % 4) > 0)) && (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(56010), ApplicationTexts.Global.Text(2), MessageBoxButtons.OK, MessageBoxIcon.Hand) != DialogResult.None))
            {
                this.maxNumPagesCtl.Focus();
                return false;
            }
            if (!this.CheckControl(this.pagesPerSheetCtl))
            {
                return false;
            }
            if (((this.IsSaddleStitch || this.IsVerticalSaddleStitch) && ((Convert.ToInt32(this.pagesPerSheetCtl.Text) % 4) > 0)) && (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(56010), ApplicationTexts.Global.Text(2), MessageBoxButtons.OK, MessageBoxIcon.Hand) != DialogResult.None))
            {
                this.pagesPerSheetCtl.Focus();
                return false;
            }
            // The trimmed name is written back, so the saved name never has surrounding spaces.
            this.albumNameCtl.Text = this.albumNameCtl.Text.Trim();
            if ((this.albumNameCtl.Text == null) || (this.albumNameCtl.Text == ""))
            {
                this.tabControl1.SelectedIndex = 0;
                this.albumNameCtl.BackColor = Color.Red;
                this.albumNameCtl.Focus();
                return false;
            }
            // A new album, or an existing one whose name changed, fails if a folder with that name
            // already exists under the album folder. Keeping the original name is allowed even
            // though its folder exists.
            if ((this.m_newAlbum || (!this.m_newAlbum && (this.m_originalAlbumData.Name != this.albumNameCtl.Text))) && Directory.Exists(this.m_commonData.ConfigData.AlbumFolder + @"\" + this.albumNameCtl.Text))
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10248), ApplicationTexts.Global.Text(2));
                this.tabControl1.SelectedIndex = 0;
                this.albumNameCtl.BackColor = Color.Red;
                this.albumNameCtl.Focus();
                return false;
            }
            // The name is used as a folder name under the album folder, so path separators and
            // these other characters are rejected.
            char[] anyOf = new char[] { '\\', '/', ':', '*', '"', '<', '>', '|' };
            if (this.albumNameCtl.Text.IndexOfAny(anyOf) != -1)
            {
                this.tabControl1.SelectedIndex = 0;
                this.albumNameCtl.BackColor = Color.Red;
                this.albumNameCtl.Focus();
                return false;
            }
            // For fresco albums, the minimum page count is raised silently rather than rejected:
            // to 1 for single pages without back, and to 2 for double pages with back.
            if (this.SelectedProductType == TelbeLia.Objects.AlbumProductTypes.FrescoAlbumType)
            {
                if (this.singlePageWithoutBack.Checked && (Convert.ToInt32(this.minNumPagesCtl.Text) < 1))
                {
                    this.minNumPagesCtl.Text = "1";
                }
                else if (this.doublePageWithBack.Checked && (Convert.ToInt32(this.minNumPagesCtl.Text) < 2))
                {
                    this.minNumPagesCtl.Text = "2";
                }
            }
            // For every product type, the double-page options also raise the minimum: to 4 without
            // back and to 2 with back. A minimum of 0 therefore becomes 4 or 2 here.
            if (this.doublePageWithoutBack.Checked && (Convert.ToInt32(this.minNumPagesCtl.Text) < 4))
            {
                this.minNumPagesCtl.Text = "4";
            }
            else if (this.doublePageWithBack.Checked && (Convert.ToInt32(this.minNumPagesCtl.Text) < 2))
            {
                this.minNumPagesCtl.Text = "2";
            }
            int maxPages;
            // The maximum page count must be an integer from 1 to 1000 (0x3e8). Otherwise only the
            // maximum field is marked, with no message.
            if (int.TryParse(this.maxNumPagesCtl.Text, out maxPages) && (maxPages > 0) && (maxPages <= 0x3e8))
            {
                // The minimum must lie between 1 and the maximum. For example, min 0 with no
                // double-page option, or min 40 with max 30, leads to message 10028.
                if ((Convert.ToInt32(this.minNumPagesCtl.Text) > 0) && (Convert.ToInt32(this.minNumPagesCtl.Text) <= Convert.ToInt32(this.maxNumPagesCtl.Text)))
                {
                    int minQuantity;
                    // The minimum order quantity and the quantity increment must both be positive
                    // integers, and each has its own message.
                    if (!int.TryParse(this.textBox1.Text, out minQuantity) || (minQuantity <= 0))
                    {
                        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(56011), ApplicationTexts.Global.Text(2));
                        this.tabControl1.SelectedIndex = 0;
                        this.textBox1.BackColor = Color.Red;
                        this.textBox1.Focus();
                        return false;
                    }
                    int quantityIncrement;
                    if (!int.TryParse(this.textBox2.Text, out quantityIncrement) || (quantityIncrement <= 0))
                    {
                        CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(56012), ApplicationTexts.Global.Text(2));
                        this.tabControl1.SelectedIndex = 0;
                        this.textBox2.BackColor = Color.Red;
                        this.textBox2.Focus();
                        return false;
                    }
                    // If options from both groups were checked, the double-page branch runs last
                    // and wins.
                    if (this.singlePageWithoutBack.Checked || this.singlePageWithBack.Checked)
                    {
                        this.m_albumData.BindingMethod = TelbeLia.Objects.BindingMethodTypes.BindingMethodBySinglePage;
                    }
                    if (this.doublePageWithoutBack.Checked || this.doublePageWithBack.Checked)
                    {
                        this.m_albumData.BindingMethod = TelbeLia.Objects.BindingMethodTypes.BindingMethodByCouple;
                    }
                    this.m_albumData.AlbumProductType = this.SelectedProductType;
                    return true;
                }
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10028), ApplicationTexts.Global.Text(2));
                this.tabControl1.SelectedIndex = 0;
                this.minNumPagesCtl.BackColor = Color.Red;
                this.minNumPagesCtl.Focus();
                return false;
            }
            this.tabControl1.SelectedIndex = 0;
            this.maxNumPagesCtl.BackColor = Color.Red;
            this.maxNumPagesCtl.Focus();
            return false;
        }

        /// <summary>
        /// Saving writes only the general data here.
        /// </summary>
        private void SaveData()
        {
            this.SaveGeneralData();
        }

        /// <summary>
        /// Copies the form into `m_albumData`. The `Convert.ToInt32` calls throw on non-numeric
        /// text, so the page and quantity boxes must already hold integers; `CheckGeneralTab` is
        /// what normalizes and verifies them.
        /// </summary>
        private void SaveGeneralData()
        {
            this.m_albumData.AlbumProductType = this.SelectedProductType;
            this.m_albumData.Name = this.albumNameCtl.Text;
            this.m_albumData.Description = this.albumDescCtl.Text;
            this.m_albumData.Category = this.categoryCtl.Text;
            this.m_albumData.MinPageCount = Convert.ToInt32(this.minNumPagesCtl.Text);
            this.m_albumData.MaxPageCount = Convert.ToInt32(this.maxNumPagesCtl.Text);
            this.m_albumData.PrintData.PageNumPerSheet = Convert.ToInt32(this.pagesPerSheetCtl.Text);
            this.m_albumData.RightToLeft = this.rightLeftCtl.Checked;
            // The remove-cover checkbox works in reverse: unchecked sets `AllowRemovingCover` and
            // checked clears it.
            if (this.checkBox1.Checked)
            {
                this.m_albumData.Features |= TelbeLia.Objects.AlbumTypeFeatures.AllowAddingPages;
            }
            else
            {
                this.m_albumData.Features &= ~TelbeLia.Objects.AlbumTypeFeatures.AllowAddingPages;
            }
            if (!this.checkBox2.Checked)
            {
                this.m_albumData.Features |= TelbeLia.Objects.AlbumTypeFeatures.AllowRemovingCover;
            }
            else
            {
                this.m_albumData.Features &= ~TelbeLia.Objects.AlbumTypeFeatures.AllowRemovingCover;
            }
            this.m_albumData.PrintData.HotFolder = this.hotFolderCtl.Text;
            this.m_albumData.PrintData.HotFolderCover = this.hotFolderCoverCtl.Text;
            this.m_albumData.PrintData.HotFolderBackCover = this.hotFolderbackCoverCtl.Text;
            this.m_albumData.PrintData.SeparateBackCoverPDF = this.separateBackCoverPdfCtl.Checked;
            // The separate saddle-stitch cover flag is kept only for horizontal saddle-stitch
            // albums and is forced off for every other product type.
            this.m_albumData.PrintData.SaddleStitchSeparateCover = (this.m_albumData.AlbumProductType == TelbeLia.Objects.AlbumProductTypes.SaddleStitchAlbum) ? this.chkSaddleStitchSeparateCover.Checked : false;
            this.m_albumData.OrderQuantityMin = Convert.ToInt32(this.textBox1.Text);
            this.m_albumData.OrderQuantityIncrement = Convert.ToInt32(this.textBox2.Text);
            if (this.singlePageWithoutBack.Checked || this.singlePageWithBack.Checked)
            {
                this.m_albumData.BindingMethod = TelbeLia.Objects.BindingMethodTypes.BindingMethodBySinglePage;
            }
            if (this.doublePageWithoutBack.Checked || this.doublePageWithBack.Checked)
            {
                this.m_albumData.BindingMethod = TelbeLia.Objects.BindingMethodTypes.BindingMethodByCouple;
            }
            // The inside cover is editable for double pages without back and single pages with
            // back, and not editable for the other two options.
            if (this.singlePageWithoutBack.Checked)
            {
                this.m_albumData.EditableInsideCover = false;
            }
            if (this.doublePageWithoutBack.Checked)
            {
                this.m_albumData.EditableInsideCover = true;
            }
            if (this.singlePageWithBack.Checked)
            {
                this.m_albumData.EditableInsideCover = true;
            }
            if (this.doublePageWithBack.Checked)
            {
                this.m_albumData.EditableInsideCover = false;
            }
            // Saddle-stitch covers share the page paper, so the cover paper and printed cover
            // sizes are copied from the page and album sizes.
            if (this.m_albumData.AlbumProductType == TelbeLia.Objects.AlbumProductTypes.SaddleStitchAlbum)
            {
                this.m_albumData.EditableCoverType = TelbeLia.Objects.EditableCoverTypes.EditableSaddleStitchCover;
                this.m_albumData.EditableCover = true;
                this.m_albumData.PrintData.CoverWidth = this.m_albumData.PrintData.PageWidth;
                this.m_albumData.PrintData.CoverHeight = this.m_albumData.PrintData.PageHeight;
                this.m_albumData.PrintedCoverSizeX = this.m_albumData.Width;
                this.m_albumData.PrintedCoverSizeY = this.m_albumData.Height;
            }
            else if (this.m_albumData.AlbumProductType == TelbeLia.Objects.AlbumProductTypes.VerticalSaddleStitchAlbum)
            {
                this.m_albumData.EditableCoverType = TelbeLia.Objects.EditableCoverTypes.EditableSaddleStitchCover;
                this.m_albumData.EditableCover = true;
                this.m_albumData.PrintData.CoverWidth = this.m_albumData.PrintData.PageWidth;
                this.m_albumData.PrintData.CoverHeight = this.m_albumData.PrintData.PageHeight;
                this.m_albumData.PrintedCoverSizeX = this.m_albumData.Width;
                this.m_albumData.PrintedCoverSizeY = this.m_albumData.Height;
            }
            else
            {
                // The cover options are tested in sequence and each overwrites the previous one.
                // If several were checked, the last true test decides; if none is checked, the
                // cover type is left unchanged.
                if (this.NonPrintableCoverYN.Checked)
                {
                    this.m_albumData.EditableCoverType = TelbeLia.Objects.EditableCoverTypes.NONEDITABLE;
                    this.m_albumData.EditableCover = false;
                }
                if (this.spiralCoverYN.Checked)
                {
                    this.m_albumData.EditableCoverType = TelbeLia.Objects.EditableCoverTypes.SpiralBinding;
                    this.m_albumData.EditableCover = true;
                }
                if (this.dynamicSpineYN.Checked)
                {
                    this.m_albumData.EditableCoverType = TelbeLia.Objects.EditableCoverTypes.CoverWithDynamicSpine;
                    this.m_albumData.EditableCover = true;
                }
                if (this.radioButton1.Checked)
                {
                    this.m_albumData.EditableCoverType = TelbeLia.Objects.EditableCoverTypes.EditableMultiCover;
                    this.m_albumData.EditableCover = true;
                }
                this.m_albumData.PrintData.PrintMethod = this.CutToHalfYN.Checked ? TelbeLia.Objects.PrintMethodTypes.PrintMethodCutTemplate : TelbeLia.Objects.PrintMethodTypes.PrintMethodPrintTemplate;
            }
            // Reverses the mapping used by `LoadBackgroundCombo`. The localized "none" entry is
            // stored as an empty string, the solid-colour label as `SOLID_COLOR_STR`, and anything
            // else as the folder name. No selection yields an empty string, which only matches the
            // first case if the localized text trims to empty.
            string backgroundFolder = (this.backGroundFolderCtl.SelectedItem != null) ? this.backGroundFolderCtl.SelectedItem.ToString().Trim() : string.Empty;
            if (string.Compare(backgroundFolder, ApplicationTexts.Global.Text(106).Trim(), true, CultureInfo.InvariantCulture) == 0)
            {
                this.m_albumData.BackgroundFolder = string.Empty;
            }
            else if (string.Compare(backgroundFolder, BackgroundUtils.SOLID_COLOR.Trim(), true, CultureInfo.InvariantCulture) == 0)
            {
                this.m_albumData.BackgroundFolder = BackgroundUtils.SOLID_COLOR_STR;
            }
            else
            {
                this.m_albumData.BackgroundFolder = backgroundFolder;
            }
        }

        /// <summary>
        /// Builds a thumbnail of `size` on a WhiteSmoke background and returns null only when
        /// `data` is null. A missing or unreadable picture still yields the plain background.
        /// </summary>
        private Image GetImage(AlbumCoverData data, Size size)
        {
            Image image = null;
            if (data != null)
            {
                image = new Bitmap(size.Width, size.Height);
                Graphics graphics = Graphics.FromImage(image);
                graphics.Clear(Color.WhiteSmoke);
                // Picks the picture path. An empty file name uses DefaultAlbum.jpg from the
                // resources folder, a rooted path is used as is, and a relative path is taken
                // under the album's own folder inside the album folder.
                string picturePath = string.IsNullOrEmpty(data.PictureFileName) ? Path.Combine(this.m_commonData.ResourcesFolder, "DefaultAlbum.jpg") : (Path.IsPathRooted(data.PictureFileName) ? data.PictureFileName : Path.Combine(Path.Combine(this.m_commonData.ConfigData.AlbumFolder, this.m_albumData.Name), data.PictureFileName));
                if (File.Exists(picturePath))
                {
                    Image picture = null;
                    try
                    {
                        picture = Image.FromFile(picturePath);
                        int width = 0;
                        int height = 0;
                        // Fits the picture by width first, then by height if it would be too tall,
                        // and centres it. For a 16×16 thumbnail, a 400×200 picture (ratio 2) gives
                        // 16×8 drawn at (0,4). A 200×400 picture (ratio 0.5) first gives height
                        // 32, which is over 16, so it becomes 8×16 drawn at (4,0).
                        double aspectRatio = ((double) picture.Width) / ((double) picture.Height);
                        width = size.Width;
                        height = (int) ((width) / aspectRatio + 0.5);
                        if (height > image.Height)
                        {
                            width = Math.Min((int) (((height = image.Height)) * aspectRatio + 0.5), image.Width);
                        }
                        graphics.DrawImage(picture, (int) ((image.Width - width) / 2), (int) ((image.Height - height) / 2), width, height);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        if (picture != null)
                        {
                            picture.Dispose();
                        }
                    }
                }
                graphics.Dispose();
            }
            return image;
        }

        /// <summary>
        /// Ensures the row has three cells. The first cell stays blank because the row shows its
        /// image there, and the others hold material and colour. The cover data is kept in `Tag`,
        /// which the double-click handler reads back.
        /// </summary>
        private ListViewItem SetListViewItemData(ListViewItem item, AlbumCoverData data)
        {
            while (item.SubItems.Count < 3)
            {
                item.SubItems.Add(string.Empty);
            }
            item.SubItems[0].Text = string.Empty;
            item.SubItems[1].Text = data.Material;
            item.SubItems[2].Text = data.Color;
            item.Tag = data;
            return item;
        }

        /// <summary>
        /// Appends the thumbnail and the row together. The row's image index is the last image, so
        /// image list order follows the row order.
        /// </summary>
        private void AddCoverToView(AlbumCoverData data)
        {
            this.externalCoverList.SmallImageList.Images.Add(this.GetImage(data, this.externalCoverList.SmallImageList.ImageSize));
            ListViewItem item = new ListViewItem();
            this.SetListViewItemData(item, data);
            item.ImageIndex = this.externalCoverList.SmallImageList.Images.Count - 1;
            this.externalCoverList.Items.Add(item);
        }

        /// <summary>
        /// Replaces the thumbnail in the slot the row already uses, so other rows' images keep
        /// their indices.
        /// </summary>
        private void EditCoverView(ListViewItem item, AlbumCoverData data)
        {
            this.externalCoverList.SmallImageList.Images[item.ImageIndex] = this.GetImage(data, this.externalCoverList.SmallImageList.ImageSize);
            this.SetListViewItemData(item, data);
        }

        /// <summary>
        /// The new cover is added to the album and the list only when the dialog returns OK,
        /// keeping both lists at the same positions.
        /// </summary>
        private void btnAddExternalCover_Click(object sender, EventArgs e)
        {
            AlbumCoverData data = new AlbumCoverData();
            if (new AlbumCoverDlg(data, this.m_commonData, this.m_albumData.Name, true).ShowDialog() == DialogResult.OK)
            {
                this.m_albumData.AlbumCovers.Add(data);
                this.AddCoverToView(data);
            }
        }

        /// <summary>
        /// Editing needs exactly one selected row carrying `AlbumCoverData`. The dialog receives
        /// that same object, and on OK the row is refreshed from it.
        /// </summary>
        private void externalCoverList_DoubleClick(object sender, EventArgs e)
        {
            if ((this.externalCoverList.SelectedItems.Count == 1) && (this.externalCoverList.SelectedItems[0].Tag != null))
            {
                if (this.externalCoverList.SelectedItems[0].Tag is AlbumCoverData)
                {
                    AlbumCoverData tag = this.externalCoverList.SelectedItems[0].Tag as AlbumCoverData;
                    if (new AlbumCoverDlg(tag, this.m_commonData, this.m_albumData.Name, false).ShowDialog() == DialogResult.OK)
                    {
                        this.EditCoverView(this.externalCoverList.SelectedItems[0], tag);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from `m_albumData.AlbumCovers` in order, so row i shows cover i.
        /// </summary>
        private void loadCoverView()
        {
            this.externalCoverList.Items.Clear();

            this.externalCoverImageList.Images.Clear();
            if (this.m_albumData.AlbumCovers.Count != 0)
            {
                for (int i = 0; i < this.m_albumData.AlbumCovers.Count; i++)
                {
                    this.AddCoverToView((AlbumCoverData) this.m_albumData.AlbumCovers[i]);
                }
            }
        }

        /// <summary>
        /// Opens the margins dialog, which needs a page width. Saddle-stitch albums keep mirrored
        /// margins: the left margin is zeroed before the dialog and set to the right margin
        /// afterwards. Vertical saddle-stitch also zeroes the bottom margin and sets it to the top
        /// margin afterwards. For example, right 1.2 and top 0.8 give left 1.2 and bottom 0.8.
        /// </summary>
        private void btnMarginsSettings_Click(object sender, EventArgs e)
        {
            if (this.m_albumData.PrintData.PageWidth == 0.0)
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10025), ApplicationTexts.Global.Text(2));
            }
            else
            {
                if (this.SelectedProductType == TelbeLia.Objects.AlbumProductTypes.SaddleStitchAlbum)
                {
                    this.m_albumData.PrintData.LeftMargin = 0.0;
                }
                else if (this.SelectedProductType == TelbeLia.Objects.AlbumProductTypes.VerticalSaddleStitchAlbum)
                {
                    this.m_albumData.PrintData.LeftMargin = 0.0;
                    this.m_albumData.PrintData.BottomMargin = 0.0;
                }
                MarginsSettingsDlg dlg = new MarginsSettingsDlg(this, this.m_commonData, this.m_albumData, this.m_newAlbum, this.m_albumIsUsed);
                dlg.ShowDialog(this);
                // The `m_*Margin` fields cache the dialog's result for the preview controls
                // refreshed below.
                this.m_rightMargin = this.m_albumData.PrintData.RightMargin;
                this.m_topMargin = this.m_albumData.PrintData.TopMargin;
                this.m_bottomMargin = this.m_albumData.PrintData.BottomMargin;
                if (this.SelectedProductType == TelbeLia.Objects.AlbumProductTypes.SaddleStitchAlbum)
                {
                    this.m_albumData.PrintData.LeftMargin = this.m_albumData.PrintData.RightMargin;
                    this.m_leftMargin = this.m_albumData.PrintData.RightMargin;
                }
                else if (this.SelectedProductType == TelbeLia.Objects.AlbumProductTypes.VerticalSaddleStitchAlbum)
                {
                    this.m_albumData.PrintData.LeftMargin = this.m_albumData.PrintData.RightMargin;
                    this.m_leftMargin = this.m_albumData.PrintData.RightMargin;
                    this.m_albumData.PrintData.BottomMargin = this.m_albumData.PrintData.TopMargin;
                    this.m_topMargin = this.m_albumData.PrintData.TopMargin;
                }
                else
                {
                    this.m_leftMargin = this.m_albumData.PrintData.LeftMargin;
                }
                this.previewCtl.Refresh();
                this.previewLeftCtl.Refresh();
                this.previewRightCtl.Refresh();
            }
        }

        /// <summary>
        /// Any configured unit other than centimetres is treated as inches.
        /// </summary>
        private double CmToCurrentSytemUnit(double value)
        {
            if (this.m_commonData.ConfigData.Unit != TelbeLia.Objects.UnitTypes.Centimeters)
            {
                return TelbeLia.Objects.MeasureUnit.CmToInch(value);
            }
            return value;
        }

        private double CurrentSytemUnitToCm(double value)
        {
            if (this.m_commonData.ConfigData.Unit != TelbeLia.Objects.UnitTypes.Centimeters)
            {
                return TelbeLia.Objects.MeasureUnit.InchToCm(value);
            }
            return value;
        }

        /// <summary>
        /// Loads the current cover settings into the multi-part cover dialog and writes them back
        /// only on OK.
        /// </summary>
        private void HandleMultiPartCover()
        {
            MultiPartCoverDlg dlg = new MultiPartCoverDlg();
            dlg.Metric = this.m_commonData.ConfigData.Unit == TelbeLia.Objects.UnitTypes.Centimeters;
            dlg.Rtl = this.rightLeftCtl.Checked;
            dlg.AlbumCoverPaperWidth = this.m_albumData.PrintData.CoverWidth;
            dlg.AlbumCoverPaperHeight = this.m_albumData.PrintData.CoverHeight;
            dlg.AlbumMinPageNumber = int.Parse(this.minNumPagesCtl.Text.Trim());
            dlg.AlbumMaxPageNumber = int.Parse(this.maxNumPagesCtl.Text.Trim());
            dlg.CoverPhisicalWidth = this.m_albumData.CoverMarks.CoverPhisicalWidth;
            dlg.CoverPhisicalHeight = this.m_albumData.CoverMarks.CoverPhisicalHeight;
            dlg.CoverFoldingWidth = this.m_albumData.CoverMarks.FoldingSpace;
            dlg.CoverMarginLeft = this.m_albumData.PrintData.CoverLeftMargin;
            dlg.CoverMarginRight = this.m_albumData.PrintData.CoverRightMargin;
            dlg.CoverMarginTop = this.m_albumData.PrintData.CoverTopMargin;
            dlg.CoverMarginBottom = this.m_albumData.PrintData.CoverBottomMargin;
            // A page thickness of at least 0.001 means a dynamic spine. The dialog's minimum spine
            // width and fixed spine width both start from the same stored `MinSplineWidth`.
            dlg.DynamicSpine = this.m_albumData.PrintData.PageThickness >= 1E-03;
            if (dlg.DynamicSpine)
            {
                dlg.DynamicSpinePageThickness = this.m_albumData.PrintData.PageThickness;
            }
            else
            {
                dlg.DynamicSpinePageThickness = 0.0;
            }
            dlg.CoverThickness = this.m_albumData.PrintData.CoverThickness;
            dlg.DynamicSpineMinWidth = dlg.SpineWidth = this.m_albumData.PrintData.MinSplineWidth;
            dlg.CreateAutotextOnSpine = this.m_albumData.SpineAutoText;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.m_albumData.CoverMarks.CoverPhisicalWidth = dlg.CoverPhisicalWidth;
                this.m_albumData.CoverMarks.CoverPhisicalHeight = dlg.CoverPhisicalHeight;
                this.m_albumData.CoverMarks.FoldingSpace = dlg.CoverFoldingWidth;
                this.m_albumData.PrintedCoverSizeY = dlg.CoverPhisicalHeight;
                // Printed width is two cover panels plus two folds. For example, panels of 21 with
                // folds of 1.5 give 2×21 + 2×1.5 = 45.
                this.m_albumData.PrintedCoverSizeX = (dlg.CoverPhisicalWidth * 2.0) + (dlg.CoverFoldingWidth * 2.0);
                this.m_albumData.PrintData.CoverLeftMargin = dlg.CoverMarginLeft;
                this.m_albumData.PrintData.CoverRightMargin = dlg.CoverMarginRight;
                this.m_albumData.PrintData.CoverTopMargin = dlg.CoverMarginTop;
                this.m_albumData.PrintData.CoverBottomMargin = dlg.CoverMarginBottom;
                // Without a dynamic spine, the thickness is stored as 0 so the next opening reads
                // it as a fixed spine, and the fixed spine width is stored in `MinSplineWidth`.
                if (dlg.DynamicSpine)
                {
                    this.m_albumData.PrintData.PageThickness = dlg.DynamicSpinePageThickness;
                    this.m_albumData.PrintData.MinSplineWidth = dlg.DynamicSpineMinWidth;
                }
                else
                {
                    this.m_albumData.PrintData.PageThickness = 0.0;
                    this.m_albumData.PrintData.MinSplineWidth = dlg.SpineWidth;
                }
                this.m_albumData.PrintData.CoverThickness = dlg.CoverThickness;
                this.m_albumData.SpineAutoText = dlg.CreateAutotextOnSpine;
            }
        }

        /// <summary>
        /// Multi-part covers use their own dialog. Other cover types use the cover size dialog, and
        /// the size display refreshes for any result except Cancel.
        /// </summary>
        private void coverMarginBtn_Click(object sender, EventArgs e)
        {
            if (this.GetSelectedPrintableCover() == TelbeLia.Objects.EditableCoverTypes.EditableMultiCover)
            {
                this.HandleMultiPartCover();
            }
            else
            {
                CoverSizeSettingDlg dlg = new CoverSizeSettingDlg(this.m_commonData, this, this.m_albumData, this.m_albumIsUsed);
                if (dlg.ShowDialog(this) != DialogResult.Cancel)
                {
                    this.UpdateCoverSizeDisplay();
                }
            }
        }

        private void albumImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.RestoreDirectory = true;
            dialog.Multiselect = false;
            dialog.Filter = "*.jpg;*.jpeg|*.jpg;*.jpeg";
            // Cancelling `FileOk` keeps the file dialog open with a message whenever the chosen
            // file's extension is neither .jpg nor .jpeg, compared without regard to case.
            dialog.FileOk += delegate (object sndr, System.ComponentModel.CancelEventArgs cancelEventArgs) {
                string extension = Path.GetExtension(dialog.FileName);
                if (cancelEventArgs.Cancel = (string.Compare(extension, ".jpg", true, CultureInfo.InvariantCulture) != 0) && (string.Compare(extension, ".jpeg", true, CultureInfo.InvariantCulture) != 0))
                {
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(9014), ApplicationTexts.Global.Text(2));
                }
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The picture box loads the file first, so if loading fails the error is shown and
                // the preview list is left untouched.
                try
                {
                    this.albumImageCtl.Load(dialog.FileName);
                    this.AddPreviewPictures(dialog.FileName);
                }
                catch (Exception exception)
                {
                    CultureSupport.ShowMessageBox(exception.Message, ApplicationTexts.Global.Text(2));
                }
            }
        }

        /// <summary>
        /// Clears the preview list first, so the album keeps exactly one format preview picture.
        /// </summary>
        private void AddPreviewPictures(string fileName)
        {
            this.m_albumData.PreviewPictures.Clear();
            PreviewPictureData item = new PreviewPictureData();
            item.Type = TelbeLia.Objects.PreviewPictureData.PreviewPictureType.TypeFormat;
            item.PictureFileName = fileName;
            this.m_albumData.PreviewPictures.Add(item);
        }

        /// <summary>
        /// Deletes the selected covers unless the user answers No.
        /// </summary>
        private void btnDeleteExternalCover_Click(object sender, EventArgs e)
        {
            if (CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10322), ApplicationTexts.Global.Text(3), MessageBoxButtons.YesNo) != DialogResult.No)
            {
                // Walks the selection from last to first so that, with indices in ascending order,
                // removing a higher row leaves the lower indices still valid. The cover list and
                // the rows are removed at the same position to keep them aligned.
                for (int i = this.externalCoverList.SelectedIndices.Count - 1; i >= 0; i--)
                {
                    int index = this.externalCoverList.SelectedIndices[i];
                    this.m_albumData.AlbumCovers.RemoveAt(index);
                    this.externalCoverList.Items.RemoveAt(index);
                }
            }
        }
    }
}
