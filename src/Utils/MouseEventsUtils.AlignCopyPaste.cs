/*
 * Implements the page-editing commands that turn a picture, image file or colour into a page
 * background. It also aligns and spaces groups of selected elements, copies and pastes elements,
 * picture designs and background pieces, and inserts new picture elements. Background setters
 * record undo on the page, switch it to a split scheme through ActionsManager, fill one piece of
 * that scheme, and then refresh print warnings and the page sample. Group actions clone each
 * editable selected element and place it relative to the previous placed clone; the originals are
 * changed only when every clone still intersects the display. Element copy keeps duplicated
 * elements plus the bytes of their mask and image files, while background copy keeps one item, its
 * index and the source scheme for PasteBackround. The commands share m_selectedElements,
 * m_downPoint, m_pastePoint and the paste shift counters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;




using TelbeLia;
using TelbeLia.Objects;
using TelbeLia.Files;
using TelbeLia.Utilities;
using TelbeLia.Controls;
using static TelbeLia.Files.BgFileElement;


namespace AlbumMaker.Utils
{
    public partial class MouseEventsUtils
    {
        /// <summary>
        /// Fills one piece of a page background from a MultipleBgItem. Undo is recorded before
        /// anything changes, then the page is switched to the given scheme. A picture template
        /// needs a non-empty file name and goes through SetMultipleBgItemImage; any other item is
        /// applied by its BackColor. On success the target piece takes all item settings by Copy
        /// except RelativeWidth.
        /// </summary>
        public bool SetAsPageBackgrond(TemplateFileSingle templateFileSingle, int pageIndex, double[] scheme, int bgItemIndex, MultipleBgItem item)
        {
            bool bRes = false;

            ((PageData)m_commonData.PagesData[pageIndex]).AddUndo();

            if (bRes = m_commonData.MainForm.ActionsManager.SetMultipleBackgrond(templateFileSingle, pageIndex, scheme))
            {
                if (item.Template != null && item.Template is PicInstance)
                {
                    PicInstance pic = item.Template as PicInstance;

                    if (bRes = (!string.IsNullOrEmpty(pic.FileName)))
                    {
                        bRes = m_commonData.MainForm.ActionsManager.SetMultipleBgItemImage(templateFileSingle.BgElement.Items[bgItemIndex], templateFileSingle, pageIndex, pic.FileName);
                    }
                }
                else
                {
                    m_commonData.MainForm.ActionsManager.SetMultipleBgItemColor(templateFileSingle.BgElement.Items[bgItemIndex], templateFileSingle, pageIndex, item.BackColor);
                }

                if (bRes)
                {
                    // Copy would bring over the width the item had in its source layout; saving
                    // and restoring it keeps the width the new scheme gave this piece.
                    double width = templateFileSingle.BgElement.Items[bgItemIndex].RelativeWidth;
                    templateFileSingle.BgElement.Items[bgItemIndex].Copy(item);
                    templateFileSingle.BgElement.Items[bgItemIndex].RelativeWidth = width;
                }

                if (bRes)
                {
                    m_commonData.MainForm.AlbumIO.CheckIfShouldWarnForPrint(templateFileSingle, pageIndex);
                    m_commonData.MainForm.UpdatePageSample(pageIndex);
                }
            }
            return bRes;
        }

        /// <summary>
        /// Overload that fills the chosen piece with the image file at path; the print warning
        /// check and the sample refresh run only when both the scheme step and the image step
        /// succeed.
        /// </summary>
        public bool SetAsPageBackgrond(TemplateFileSingle templateFileSingle, int pageIndex, double[] scheme, int bgItemIndex, string path)
        {
            bool bRes = false;

            ((PageData)m_commonData.PagesData[pageIndex]).AddUndo();

            if (bRes = m_commonData.MainForm.ActionsManager.SetMultipleBackgrond(templateFileSingle, pageIndex, scheme))
            {
                if (bRes = m_commonData.MainForm.ActionsManager.SetMultipleBgItemImage(templateFileSingle.BgElement.Items[bgItemIndex], templateFileSingle, pageIndex, path))
                {
                    m_commonData.MainForm.AlbumIO.CheckIfShouldWarnForPrint(templateFileSingle, pageIndex);
                    m_commonData.MainForm.UpdatePageSample(pageIndex);
                }
            }
            return bRes;
        }

        /// <summary>
        /// Overload that fills the chosen piece with a plain colour; it follows the same undo,
        /// scheme, then piece order as the image overload.
        /// </summary>
        public bool SetAsPageBackgrond(TemplateFileSingle templateFileSingle, int pageIndex, double[] scheme, int bgItemIndex, System.Drawing.Color color)
        {
            bool bRes = false;

            ((PageData)m_commonData.PagesData[pageIndex]).AddUndo();

            if (bRes = m_commonData.MainForm.ActionsManager.SetMultipleBackgrond(templateFileSingle, pageIndex, scheme))
            {
                if (bRes = m_commonData.MainForm.ActionsManager.SetMultipleBgItemColor(templateFileSingle.BgElement.Items[bgItemIndex], templateFileSingle, pageIndex, color))
                {
                    m_commonData.MainForm.AlbumIO.CheckIfShouldWarnForPrint(templateFileSingle, pageIndex);
                    m_commonData.MainForm.UpdatePageSample(pageIndex);
                }
            }
            return bRes;
        }

        /// <summary>
        /// Turns the single selected picture into the background of the current page. Each guard
        /// stores its outcome in bRes, so the result is false as soon as there is not exactly one
        /// selected PicInstance, it has no file, it is ReadOnly or DontEdit, the page has no
        /// template, the template lacks Full_access, the page type forbids left/right layout, or
        /// the layout dialog is cancelled.
        /// </summary>
        public bool SetSelectedElementsAsPageBg()
        {
            bool bRes = false;
            if (bRes = (m_selectedElements.Count == 1 && m_selectedElements[0] is PicInstance))
            {
                PicInstance pic = m_selectedElements[0] as PicInstance;

                if (bRes = (!string.IsNullOrEmpty(pic.FileName)))
                {
                    if (bRes = ((pic.EditType != EditTypes.ReadOnly) && (pic.EditType != EditTypes.DontEdit)))
                    {
                        TemplateFileSingle tfs = m_commonData.PageTemplate(m_commonData.Page1);

                        if (bRes = (tfs != null))
                        {
                            if (bRes = (tfs.EditType == EditTypes.Full_access))
                            {
                                double[] scheme = null;
                                int selectedItemIndex = 0;

                                AlbumPageType pageType = GeneralUtils.GetAlbumPageType(m_commonData, m_commonData.Page1);
                                // Only page types that allow a left/right layout open the layout
                                // dialog; on other pages the command does nothing and returns
                                // false.
                                if (GeneralUtils.AllowLeftRightLayout(m_commonData.AlbumData.AlbumTypeData, pageType))
                                {
                                    bRes = SelectMultipleBgLayout(tfs, ref scheme, ref selectedItemIndex);
                                }
                                else
                                {
                                    bRes = false;
                                }

                                if (bRes)
                                {
                                    // The selection is cleared first; pic is still handed on below
                                    // as the source of the new background piece.
                                    m_selectedElements.Clear();
                                    bRes = SetAsPageBackgrond(tfs, m_commonData.Page1, scheme, selectedItemIndex, pic);
                                }
                            }
                        }
                    }
                }
            }

            return bRes;
        }

        /// <summary>
        /// Asks the user through SelectMultipleBgItemDlg which part of the page the background
        /// covers. Whole page gives a one-piece flat scheme with index 0; left side and right side
        /// both give a two-piece flat scheme, with index 0 or 1. If the dialog returns OK with none
        /// of the three options set, the ref values stay as passed in.
        /// </summary>
        public bool SelectMultipleBgLayout(TemplateFileSingle templateFileSingle, ref double[] scheme, ref int selectedItemIndex)
        {
            bool bRes = true;

            SelectMultipleBgItemDlg dlg = new SelectMultipleBgItemDlg(templateFileSingle);
            dlg.ForeColor = m_commonData.MainForm.ForeColor;
            dlg.BackColor = m_commonData.MainForm.BackColor;
        
            if(bRes = (dlg.ShowDialog() == DialogResult.OK))
            {
                if (dlg.WholePageBackground)
                {
                    scheme = TemplateFile.GetFlatScheme(1);
                    selectedItemIndex = 0;
                }
                else if (dlg.LeftSideBackground)
                {
                    scheme = TemplateFile.GetFlatScheme(2);
                    selectedItemIndex = 0;
                }
                else if (dlg.RightSideBackground)
                {
                    scheme = TemplateFile.GetFlatScheme(2);
                    selectedItemIndex=1;
                }
            }

            return bRes;
        }

        #region processing group of elements

        /// <summary>
        /// Runs an alignment or spacing action on the selected elements as one all-or-nothing step.
        /// Only editable elements take part, and nothing happens with fewer than two of them. The
        /// action sorts them and the first stays as the anchor. Each following element is cloned
        /// and placed by ApplyByPattern against the previous placed clone, so gaps accumulate along
        /// the chain.
        /// </summary>
        protected void ApplyActionOnSelectedElements(IElementAction action)
        {
            List<TmplFileElement> copyElements = new List<TmplFileElement>();

            foreach (TmplFileElement e in m_selectedElements)
            {
                if (e.EditType != EditTypes.ReadOnly && e.EditType != EditTypes.DontEdit)
                {
                    copyElements.Add(e);
                }
            }

            if (copyElements.Count > 1)
            {
                action.Sort(copyElements);

                List<TmplFileElement> badList = new List<TmplFileElement>();
                Dictionary<TmplFileElement, TmplFileElement> goodDictionary = new Dictionary<TmplFileElement, TmplFileElement>();

                // Intersect needs a Graphics from the display control for its measuring; it is
                // disposed right after the loop.
                Graphics graphics = m_commonData.MainForm.picDisplayedPage1.CreateGraphics();
                TmplFileElement prev = copyElements[0];
                for (int i = 1; i < copyElements.Count; i++)
                {
                    TmplFileElement element = copyElements[i].Clone();

                    action.ApplyByPattern(element, prev);
                    // A clone that would fall outside the page display stops the loop; one such
                    // element cancels the whole action with a message.
                    if (!Intersect(element, m_commonData.MainForm.picDisplayedPage1.ClientRectangle, graphics))
                    {
                        badList.Add(copyElements[i]);
                        break;
                    }

                    goodDictionary.Add(copyElements[i], element);
                    prev = element;
                }

                graphics.Dispose();

                if (badList.Count > 0)
                {
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10301), ApplicationTexts.Global.Text(13));
                    return;
                }


                // Undo is recorded only once the changes are certain, so a cancelled action leaves
                // no undo step behind.
                m_commonData.PageData1.AddUndo();

                foreach (KeyValuePair<TmplFileElement, TmplFileElement> elements in goodDictionary)
                {
                    // Copying each clone back into its original keeps the same element objects in
                    // the template and in the selection.
                    elements.Key.Copy(elements.Value);
                }

                m_commonData.MainForm.UpdateDisplayedSample();
            }
        }

        /// <summary>
        /// Sets a fixed vertical gap between the selected elements; a single element has nothing to
        /// space against.
        /// </summary>
        public void MakeVSpacing(double space)
        {
            if (m_selectedElements.Count < 2)
                return;

            ApplyActionOnSelectedElements(new MakeVerticalSpacing(m_commonData, space));
        }

        /// <summary>
        /// Horizontal counterpart of MakeVSpacing, with the same two-element minimum.
        /// </summary>
        public void MakeHSpacing(double space)
        {
            if (m_selectedElements.Count < 2)
                return;

            ApplyActionOnSelectedElements(new MakeHorizontalSpacing(m_commonData, space));
        }

        /// <summary>
        /// Spreads the selected elements so that the horizontal gaps are equal and the outer edges
        /// stay in place. The free space is the span from the leftmost left edge to the rightmost
        /// right edge, minus the summed widths, divided over count minus one gaps. Example:
        /// elements at 0–10, 30–40 and 90–100 give a span of 100 and widths of 30, so each gap
        /// becomes 35.
        /// </summary>
        public void MakeSpacingHEqual()
        {
            if (m_selectedElements.Count < 3)
                return;

            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double sumW = 0;
            foreach (TmplFileElement element in m_selectedElements)
            {
                if (element.EditType != EditTypes.ReadOnly && element.EditType != EditTypes.DontEdit)
                {
                    minX = Math.Min(minX, element.LeftReal);
                    maxX = Math.Max(maxX, element.LeftReal + element.WidthReal);
                    sumW += element.WidthReal;
                }
            }

            double space = (maxX - minX - sumW) / (m_selectedElements.Count - 1);

            MakeHSpacing(space);
        }

        /// <summary>
        /// Vertical counterpart of MakeSpacingHEqual, using tops and heights. Example: elements at
        /// 0–20, 50–60 and 80–100 give (100 − 50) / 2 = 25 per gap.
        /// </summary>
        public void MakeSpacingVEqual()
        {
            if (m_selectedElements.Count < 3)
                return;

            double minY = double.MaxValue;
            double maxY = double.MinValue;
            double sumH = 0;
            foreach (TmplFileElement element in m_selectedElements)
            {
                if (element.EditType != EditTypes.ReadOnly && element.EditType != EditTypes.DontEdit)
                {
                    minY = Math.Min(minY, element.TopReal);
                    maxY = Math.Max(maxY, element.TopReal + element.HeightReal);
                    sumH += element.HeightReal;
                }
            }

            double space = (maxY - minY - sumH) / (m_selectedElements.Count - 1);

            MakeVSpacing(space);
        }

        /// <summary>
        /// Removing spacing passes a gap of zero to the same spacing action.
        /// </summary>
        public void MakeRemoveHSpacing()
        {
            MakeHSpacing(0);
        }

        public void MakeRemoveVSpacing()
        {
            MakeVSpacing(0);
        }

        /// <summary>
        /// Each align command wraps one IElementAction: the action supplies the sorting and
        /// placement rule, and ApplyActionOnSelectedElements supplies the cloning, bounds check and
        /// undo.
        /// </summary>
        public void AlignLefts()
        {
            ApplyActionOnSelectedElements(new AlignLeftsAction(m_commonData));
        }

        public void AlignRights()
        {
            ApplyActionOnSelectedElements(new AlignRightsAction(m_commonData));
        }

        public void AlignCenters()
        {
            ApplyActionOnSelectedElements(new AlignCentersAction(m_commonData));
        }

        public void AlignTops()
        {
            ApplyActionOnSelectedElements(new AlignTopsAction(m_commonData));
        }

        public void AlignMiddles()
        {
            ApplyActionOnSelectedElements(new AlignMiddlesAction(m_commonData));
        }

        public void AlignBottoms()
        {
            ApplyActionOnSelectedElements(new AlignBottomsAction(m_commonData));
        }

        #endregion
        /// <summary>
        /// Adds the full paths of the files an element depends on to files: its mask, and for
        /// bitmap and stamp elements its image path, both resolved against the template folder. A
        /// path already in the collection is not added again, so a shared mask is read once. The
        /// same collection is returned.
        /// </summary>
        private System.Collections.Specialized.StringCollection CollectElementFiles(System.Collections.Specialized.StringCollection files, TmplFileElement element, string templateFolder)
        {
            string path = string.Empty;

            if (element.Mask != string.Empty)
            {
                path = Path.Combine(templateFolder, element.Mask);
                if (!files.Contains(path))
                {
                    files.Add(path);
                }
            }

            if (element is BmpInstance || element is StampInstance)
            {
                path = Path.Combine(templateFolder, ((element as BmpInstance).Path));
                if (!files.Contains(path))
                {
                    files.Add(path);
                }
            }

            return files;
        }

        /// <summary>
        /// Puts duplicates of all selected elements into the element clipboard and caches the bytes
        /// of their mask and image files, keyed by file name, so a paste can still supply those
        /// files. Starting a new copy resets the paste offsets and remembers the source page.
        /// </summary>
        public void CopySelected()
        {
            m_pasteShiftX = 0;
            m_pasteShiftY = 0;

            m_copiedElements.Clear();
            m_copiedElementsData.Clear();

            System.Collections.Specialized.StringCollection files = new System.Collections.Specialized.StringCollection();

            m_copyPageIndex = m_commonData.Page1;
            string locationTemplateFolder = GeneralUtils.GetPageFolder(m_commonData, m_copyPageIndex);
            for (int i = 0; i < m_selectedElements.Count; ++i)
            {
                // DuplicateElement may return null; such elements are left out of the copy.
                TmplFileElement element = DuplicateElement((TmplFileElement)m_selectedElements[i]);
                if (element != null)
                {
                    CollectElementFiles(files, element, locationTemplateFolder);
                    m_copiedElements.Add(element);
                }
            }

            string fileName = string.Empty;
            for (int i = 0; i < files.Count; ++i)
            {
                fileName = Path.GetFileName(files[i]);
                // The cache is keyed by bare file name, so when two paths share a name in
                // different folders, only the first file's bytes are kept.
                if (!m_copiedElementsData.Contains(fileName))
                {
                    // A file that cannot be read is skipped without notice; the copied elements
                    // themselves stay in the clipboard.
                    try
                    {
                        m_copiedElementsData.Add(fileName, System.IO.File.ReadAllBytes(files[i]));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Empties the whole element clipboard, elements and file bytes, when any copied picture
        /// uses the image being removed. The match is on the file-name part of imagePath, so
        /// removing a path ending in a.jpg clears the clipboard if a copied picture's FileName is
        /// a.jpg.
        /// </summary>
        public void RemoveFromCopiedItems(string imagePath)
        {
            if (m_copiedElements.Count == 0)
            {
                return;
            }

            bool removeAll = false;
            for (int i = 0; i < m_copiedElements.Count; ++i)
            {
                TmplFileElement element = (TmplFileElement)m_copiedElements[i];
                if (element.Type == TmplFileElement.ElTypes.Picture)
                {
                    PicInstance pic = (PicInstance)element;
                    if (pic.FileName == Path.GetFileName(imagePath))
                    {
                        removeAll = true;
                        break;
                    }
                }
            }

            if (removeAll)
            {
                m_copiedElements.Clear();
                m_copiedElementsData.Clear();
            }
        }

        /// <summary>
        /// Forwards the copied text to ActionsManager.CopyTextDesign. For the current page, one
        /// text element must be selected; with allPages that check is skipped.
        /// </summary>
        public void PasteTextDesign(bool allPages, bool designOnly)
        {
            if (!m_commonData.MainForm.MouseUtils.OneTxtSelected && !allPages) return;

            m_commonData.MainForm.ActionsManager.CopyTextDesign(m_commonData.MainForm.MouseUtils.CopiedTxt, allPages, designOnly);            
        }

        /// <summary>
        /// Copies a picture's visual settings (frame, effect, opacity, back colour, mask and trim)
        /// onto another picture without touching its image file.
        /// </summary>
        private void PastePictureDesign(PicInstance pattern, PicInstance picInstance)
        {
            picInstance.FrameBorder = pattern.FrameBorder;
            picInstance.FrameBorderAutoTrim = pattern.FrameBorderAutoTrim;
            picInstance.FrameBorderColor = pattern.FrameBorderColor;
            picInstance.FrameMethod = pattern.FrameMethod;
            picInstance.FrameName = pattern.FrameName;
            picInstance.Effect = pattern.Effect;
            picInstance.Opacity = pattern.Opacity;
            picInstance.BackColor = pattern.BackColor;

            picInstance.Mask = pattern.Mask;
            picInstance.Trim = pattern.Trim;
        }

        /// <summary>
        /// Records undo for the page, then applies the pattern's design to every picture in
        /// selectedElements; other element types are skipped. With replaceImage, the old image's
        /// usage is released and the pattern's image is registered, so usage counts follow the file
        /// change; empty names are not counted.
        /// </summary>
        private void PastePictureDesign(int pageIndex, PicInstance pattern, System.Collections.ArrayList selectedElements, bool replaceImage)
        {
            PageData pageData = (PageData)m_commonData.PagesData[pageIndex];
            pageData.AddUndo();

            foreach (TmplFileElement element in selectedElements)
            {
                if (element is PicInstance)
                {
                    PicInstance picInst = element as PicInstance;
                    PastePictureDesign(pattern, picInst);

                    if (replaceImage)
                    {
                        if (!string.IsNullOrEmpty(picInst.FileName))
                        {
                            m_commonData.MainForm.RemoveImageUsage(picInst.FileName, (int)GeneralUtils.AlbumImageType.Image, pageIndex);
                        }

                        picInst.FileName = pattern.FileName;

                        if (!string.IsNullOrEmpty(picInst.FileName))
                        {
                            m_commonData.MainForm.AddImageUsage(picInst.FileName, (int)GeneralUtils.AlbumImageType.Image, pageIndex);
                        }
                    }
                }                
            }

            m_commonData.MainForm.UpdatePageSample(pageIndex);
        }
                
        /// <summary>
        /// Pastes from the clipboard onto the current page. When a picture design is copied and
        /// only pictures are selected, their design and image are replaced instead of new elements
        /// being added. Otherwise the copied elements are moved so that the first one centres on
        /// the last paste point, or they are shifted by a growing step so repeated pastes do not
        /// stack exactly.
        /// </summary>
        public void PasteSelected()
        {
            if (CopiedPic != null && this.OnlyImagesSelected)
            {
                PastePictureDesign(m_commonData.Page1, CopiedPic, m_selectedElements, true);
                return;
            }

            int deltaX = 0;
            int deltaY = 0;

            if (m_commonData.MainForm.picDisplayedPage1.ClientRectangle.Contains(m_pastePoint))
            {
                //paste at last MouseDownPoint
                Point downPoint = m_pastePoint;
                TmplFileElement ff = (TmplFileElement)m_copiedElements[0];
                // Example: paste point (300, 200) and a first element at left 100, top 50, size
                // 80×40 give a delta of (160, 130). That puts this element's centre on the point,
                // and the others keep their relative positions.
                deltaX = downPoint.X - ff.Left - ff.Width/2;
                deltaY = downPoint.Y - ff.Top - ff.Height/2;
            }
            else
            {
                if (m_copiedBgPageIndex == m_commonData.Page1)
                {
                    m_pasteShiftX += 20;
                    m_pasteShiftY += 20;
                }
                // Because CopySelected resets the shift to zero, the first paste of this kind
                // lands 20 pixels right and down, and each later shift is at least 20 more.
                deltaX = 20 + m_pasteShiftX;
                deltaY = 20 + m_pasteShiftY;
                m_pasteShiftX += 20;
                m_pasteShiftY += 20;
            }

            // Pasting in ascending Order keeps the stacking order of the copied elements among
            // themselves.
            List<TmplFileElement> elementsToPaste = new List<TmplFileElement>((TmplFileElement[])m_copiedElements.ToArray(typeof(TmplFileElement)));
            elementsToPaste.Sort(delegate(TmplFileElement a, TmplFileElement b)
            {
                return a.Order - b.Order;
            }
            );

            for (int i = 0; i < elementsToPaste.Count; ++i)
            {
                TmplFileElement element = (TmplFileElement)elementsToPaste[i];
                PasteElement(element, element.Left + deltaX, element.Top + deltaY);
            }
            ClearSelected();

            m_commonData.MainForm.picDisplayedPage1.Invalidate();
        }

        /// <summary>
        /// Applies the copied picture design to every picture on the given page while keeping each
        /// picture's own image; pages without a template are skipped.
        /// </summary>
        private void PastePictureDesign(int pageIndex)
        {
            PageData pageData = (PageData)m_commonData.PagesData[pageIndex];

            if (pageData.TemplateFileSingle != null)
            {
                PastePictureDesign(pageIndex, CopiedPic, pageData.TemplateFileSingle.Elements, false);
            }
        }

        public void PastePictureDesign()
        {
            if (CopiedPic != null)
            {
                PastePictureDesign(m_commonData.Page1);
            }
        }

        /// <summary>
        /// Applies the copied picture design to all pages in turn, showing a progress display only
        /// when there is more than one page.
        /// </summary>
        public void PastePictureDesignForAllPages()
        {
            if (CopiedPic != null)
            {
                ProgressManager _prgs = null;
                
                if(m_commonData.PagesData.Count > 1)
                {
                    _prgs = new ProgressManager();
                    _prgs.InitProgressDisplay(m_commonData.MainForm, 0, m_commonData.PagesData.Count, 1, ApplicationTexts.Global.Text(10251), !ApplicationTexts.Global.RightToLeft);
                }

                for (int i = 0; i < m_commonData.PagesData.Count; i++)
                {
                    if (_prgs != null)
                        _prgs.UpdateProgress();

                    PastePictureDesign(i);
                }

                if (_prgs != null)
                    _prgs.CleanProgressDisplay();
            }
        }

        /// <summary>
        /// Stores one piece of a multiple-image background, its index and the page's whole scheme,
        /// so that a paste can rebuild the same layout. Any failure clears all three fields, so the
        /// clipboard never holds part of a background. Failures are a null template, a background
        /// that is not multiple-image, or an exception while copying, such as an out-of-range
        /// index.
        /// </summary>
        public bool CopyBG(TemplateFileSingle templateFileSingle, int itemIndex)
        {
            bool bRes = false;

            if (bRes = (templateFileSingle != null))
            {
                if (bRes = (templateFileSingle.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages))
                {
                    try
                    {
                        m_copiedBgItem = new MultipleBgItem();
                        m_copiedBgItem.Copy(templateFileSingle.BgElement.Items[itemIndex]);
                        m_copiedBgItemIndex = itemIndex;
                        m_copiedBgScheme = TemplateFile.GetScheme(templateFileSingle);
                    }
                    catch (Exception exc)
                    {
                        GeneralUtils.OnException(exc);
                        bRes = false;
                    }
                }
            }

            if (!bRes)
            {
                m_copiedBgItem = null;
                m_copiedBgItemIndex = -1;
                m_copiedBgScheme = null;
            }

            return bRes;
        }

        /// <summary>
        /// Copies the background piece under the last mouse-down point on the current page, after
        /// verifying the template's background. The return value only says whether the page has a
        /// template, not whether a piece was found.
        /// </summary>
        public bool CopyBG()
        {
            bool bRes = false;

            TemplateFileSingle tfs = m_commonData.PageTemplate(m_commonData.Page1);

            if (bRes = (tfs != null))
            {
                TemplateFile.VerifyTemplateBackgrond(tfs);

                int selectedBgItemIndex = -1;
                if (SelectBgItemByMousePosition(tfs, m_commonData.MainForm.picDisplayedPage1.ClientRectangle, m_downPoint, ref selectedBgItemIndex))
                {
                    CopyBG(tfs, selectedBgItemIndex);
                }
            }

            return bRes;
        }

        /// <summary>
        /// Pastes the copied background piece onto the page piece under mousePosition. It gives up
        /// when the page is not fully editable, nothing is copied, or the stored index lies outside
        /// the scheme. A scheme whose piece count differs from the page's is accepted only if the
        /// page type allows multiple backgrounds, allows left/right for two pieces, and the scheme
        /// has at most two pieces.
        /// </summary>
        public bool PasteBackround(int pageIndex, Point mousePosition)
        {
            TemplateFileSingle tfs = m_commonData.PageTemplate(pageIndex);

            if(tfs == null || tfs.EditType != EditTypes.Full_access)
            {
                return false;
            }

            if(m_copiedBgItem == null)
            {
                return false;
            }

            if(m_copiedBgScheme == null)
            {
                return false;
            }

            if(m_copiedBgItemIndex < 0 || m_copiedBgItemIndex >= m_copiedBgScheme.Length)
            {
                return false;
            }

            if(m_copiedBgScheme.Length != tfs.BgElement.Items.Count)
            {
                if (m_copiedBgScheme.Length > 1 && !GeneralUtils.AllowMultipleBackground(m_commonData.AlbumData.AlbumTypeData, GeneralUtils.GetAlbumPageType(m_commonData, pageIndex)))
                {
                    return false;
                }

                if (m_copiedBgScheme.Length == 2 && !GeneralUtils.AllowLeftRightLayout(m_commonData.AlbumData.AlbumTypeData, GeneralUtils.GetAlbumPageType(m_commonData, pageIndex)))
                {
                    return false;
                }

                if(m_copiedBgScheme.Length > 2)
                {
                    return false;
                }
            }

            bool bRes = false;
            // The copied layout is tried on a copy of the template, so hit-testing the new piece
            // positions leaves the real page untouched; only SetAsPageBackgrond changes the real
            // page, with its own undo step.
            TemplateFileSingle tfsTarget = new TemplateFileSingle();
            tfsTarget.Copy(tfs);

            if(bRes = TemplateFile.SetMultipleBackgrond(tfsTarget, m_copiedBgScheme))
            {
                int nTargetPieceIndex = -1;
                if(bRes = SelectBgItemByMousePosition(tfsTarget, m_commonData.MainForm.picDisplayedPage1.ClientRectangle, mousePosition, ref nTargetPieceIndex))
                {
                    bRes = SetAsPageBackgrond(tfs, pageIndex, m_copiedBgScheme, nTargetPieceIndex, m_copiedBgItem);
                    return bRes;
                }
            }

            return bRes;
        }

        /// <summary>
        /// Uses the last mouse-down point as the target position.
        /// </summary>
        public bool PasteBackround(int pageIndex)
        {
            return PasteBackround(pageIndex, m_downPoint);
        }

        /// <summary>
        /// For a single page, records undo and pastes under the last mouse-down point. For all
        /// pages, it first stores the background as album-order defaults: the picture file, opacity
        /// and opacity colour, or no image with opacity 100 and white, plus the item colour. It
        /// then pastes on every page except the customer outside and inside covers.
        /// </summary>
        public void PasteBG(bool allPages)
        {
            if(!allPages)
            {
                //single page
                if (m_copiedBgItem != null)
                {//singleitem
                    m_commonData.PageData1.AddUndo();
                    if (PasteBackround(m_commonData.Page1, m_downPoint))
                    {
                        m_commonData.MainForm.UpdateDisplayedSample();
                    }
                }
            }
            else
            {
                //all pages
                if (m_copiedBgItem != null)
                {
                    if(m_copiedBgItem.Template != null && m_copiedBgItem.Template is PicInstance)
                    {
                        PicInstance pic = m_copiedBgItem.Template as PicInstance;
                        m_commonData.AlbumOrderData.BGImage = pic.FileName;
                        m_commonData.AlbumOrderData.BGOpacity = pic.Opacity;
                        m_commonData.AlbumOrderData.BGOpacityColor = pic.BackColor;
                    }
                    else
                    {
                        m_commonData.AlbumOrderData.BGImage = string.Empty;
                        m_commonData.AlbumOrderData.BGOpacity = 100;
                        m_commonData.AlbumOrderData.BGOpacityColor = Color.White;
                    }

                    m_commonData.AlbumOrderData.BGColor = m_copiedBgItem.BackColor;

                    ProgressManager _prgs = new ProgressManager();
                    _prgs.InitProgressDisplay(m_commonData.MainForm, 0, m_commonData.PagesData.Count, 1, ApplicationTexts.Global.Text(10251), !ApplicationTexts.Global.RightToLeft);

                    for (int i = 0; i < m_commonData.PagesData.Count; i++)
                    {
                        _prgs.UpdateProgress();

                        AlbumPageType type = GeneralUtils.GetAlbumPageType(m_commonData, i);
                        if (type == AlbumPageType.CustomerOutSideCover || type == AlbumPageType.CustomerInsideCover)
                        {
                            continue;
                        }

                        ((PageData)m_commonData.PagesData[i]).AddUndo();
                        // Every page is hit-tested at the same point in the display, so the piece
                        // chosen on each page follows the position clicked on the current one.
                        PasteBackround(i, m_downPoint);
                    }

                    _prgs.CleanProgressDisplay();
                }
            }
        }

        #region Dragging
        /// <summary>
        /// Shows a drag cursor that carries the given text, then updates the controls' cursors.
        /// </summary>
        private void CreateTextCursor(string text)
        {
            m_commonData.MainForm.Cursor = CreateDragCursor(text, Cursors.Default);
            UpdateControlCursors();
        }

        /// <summary>
        /// Starts the add-text drag only on fully editable templates; m_dragType records it so that
        /// ExitTextDragMode knows a text drag is in progress.
        /// </summary>
        public void AddTextMouseDown()
        {
            if (m_commonData.PageTemplate1.EditType == EditTypes.Full_access)
            {
                m_dragType = DragType.AddElement;
                CreateTextCursor(ApplicationTexts.Global.Text(10440));
            }
        }

        public void ExitTextDragMode()
        {
            if (m_commonData.PageTemplate1.EditType == EditTypes.Full_access && m_dragType == DragType.AddElement)
            {
                // The text element is added only when the mouse is over the page display at the
                // moment the drag ends.
                if (m_commonData.MainForm.picDisplayedPage1.DisplayRectangle.Contains(m_commonData.MainForm.picDisplayedPage1.PointToClient(Control.MousePosition)))
                {
                    AddTextElementEx(true);
                }
            }
        }
        #endregion

        /// <summary>
        /// Adds a new picture element for an album image to the current page and selects it. The
        /// longer side is a quarter of the template width, and the other side follows the image's
        /// width-to-height proportion: 1.33 without data, 1 when the height is 0. Example: SizeX
        /// 400 and a 1200×800 image give proportion 1.5, width 100 and height about 66.7; a 600×900
        /// image gives height 100 and width about 66.7.
        /// </summary>
        public void AddTemplateElement(AlbumPicFileData data, bool onClickPoint)
        {
            m_commonData.PageData1.AddUndo();

            PicInstance pic = new PicInstance();

            AlbumPageType pageType = GeneralUtils.GetAlbumPageType(m_commonData.AlbumOrderData, m_commonData.AlbumData.AlbumTypeData, m_commonData.Page1);

            TemplateFileSingle tfs = m_commonData.PageTemplate1;
            bool isCover = GeneralUtils.IsAlbumCover(pageType);
            double propotion = 1.33;
            if(data != null)
            {
                if(data.RealHeight == 0)
                {
                    propotion = 1;
                }
                else
                {
                    propotion = ((double)data.RealWidth) / data.RealHeight;
                }
            }
            if (propotion > 1)
            {
                pic.WidthReal = (double)(((int)tfs.SizeX)/4);
                pic.HeightReal = pic.WidthReal / propotion;
            }
            else
            {
                pic.HeightReal = (double)(((int)tfs.SizeX)/4);
                pic.WidthReal = pic.HeightReal * propotion;
            }

            // Pixel sizes are derived from the real sizes through AlbumIO, passing the page's
            // cover flag.
            pic.Width = m_commonData.MainForm.AlbumIO.ToPixelW(pic.WidthReal, tfs.SizeX, isCover);
            pic.Height = m_commonData.MainForm.AlbumIO.ToPixelH(pic.HeightReal, tfs.SizeY, isCover);

            Point downPoint = m_commonData.MainForm.picDisplayedPage1.PointToClient(Control.MousePosition);
            // Without onClickPoint the picture is centred in the display; otherwise its top-left
            // corner sits at the current mouse position.
            if(!onClickPoint)
            {
                downPoint = new Point(m_commonData.MainForm.picDisplayedPage1.Width/2 - pic.Width/2, m_commonData.MainForm.picDisplayedPage1.Height/2 - pic.Height/2);
            }
            int realX = downPoint.X;
            int realY = downPoint.Y;

            // The position goes from pixels to real units and back, so Left and Top match exactly
            // what the stored real position maps to.
            pic.LeftReal = m_commonData.MainForm.AlbumIO.ToRealW(realX, tfs.SizeX, isCover);
            pic.TopReal = m_commonData.MainForm.AlbumIO.ToRealH(realY, tfs.SizeY, isCover);
            pic.Left = m_commonData.MainForm.AlbumIO.ToPixelW(pic.LeftReal, tfs.SizeX, isCover);
            pic.Top = m_commonData.MainForm.AlbumIO.ToPixelH(pic.TopReal, tfs.SizeY, isCover);
            
            pic.FileName = (data != null ? data.Name :string.Empty);
            m_controlMode = ControlMode.Select;
            pic.Order = tfs.Elements.Count;

            pic.Order = tfs.Elements.Count;
            tfs.Elements.Add(pic);

            GeneralUtils.BringToFrontReadonlyElemets(tfs);

            ElementsListAddElement(pic, m_selectedElements);

            m_commonData.MainForm.UpdateDisplayedSample();

            m_dragType = DragType.None;
            m_controlMode = ControlMode.Select;
            SelectElement(pic, true);

            m_commonData.PaintUtils.CheckIfShouldWarnForPrint(m_commonData.PageTemplate1, m_commonData, pic);
            
            // Image usage is registered only for a named picture, matching the empty-name rule in
            // PastePictureDesign.
            if (!string.IsNullOrEmpty(pic.FileName))
            {
                m_commonData.MainForm.AddImageUsage(pic.FileName, (int)GeneralUtils.AlbumImageType.Image, m_commonData.Page1);
            }
            m_commonData.MainForm.Cursor = Cursors.Default;
            m_commonData.MainForm.Invalidate();
            UpdateControlCursors();
        }
    }
}
