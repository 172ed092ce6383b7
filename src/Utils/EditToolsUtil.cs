/*
 * Decides which edit, design and format menu items are enabled for the current selection and
 * clipboard, builds the right-click menus for page backgrounds and for selected elements, and runs
 * the editing dialogs for rich text, plain text, HTML text, barcodes and manual image crop. Every
 * method reads shared state through the CommonData given to the constructor: the selection and
 * copied items come from MainForm.MouseUtils, the current page from PageTemplate1, and undo
 * history from PageData1. The Should... predicates are the core. The Display... methods apply them
 * to the main menus, and the right-click builders reuse them on clones of those menus, forwarding
 * clicks to the originals with PerformClick. Editing methods push an undo step through
 * PageData1.AddUndo and call UpdateDisplayedSample so the on-screen page shows the result.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;

using TelbeLia;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Utils
{
#pragma warning disable 0414
    /// <summary>
    /// Holds no selection state of its own. Each query re-reads MouseUtils and PageTemplate1 on
    /// every call, so results always reflect the selection at the moment a menu is opened or a
    /// command runs.
    /// </summary>
    public class EditToolsUtil
    {
        /// <summary>
        /// Shared application state: the main form, the current page template and its undo data,
        /// configuration, and the lab-user flag. Every member except the constructor and the static
        /// CancelImageCrop overloads dereferences it, so it must not be null.
        /// </summary>
        protected CommonData m_commonData;
        /// <summary>
        /// Assigned only by EditClickedBarcode. It keeps the last barcode dialog reachable after
        /// that method returns.
        /// </summary>
        protected AddTextDialog m_textDlg;

        /// <summary>
        /// Native editor entry point. It receives a pointer to a UTF-16 string and returns a
        /// pointer to the edited string. EditHtmlText treats a zero result as no edit and passes
        /// any non-zero result to HtmlTextCore_FreeHtmlText once it has copied the text into a
        /// managed string.
        /// </summary>
        [DllImport("TemplateDll.dll", CharSet=CharSet.Unicode)]
        protected static extern IntPtr HtmlTextCore_EditHtmlText( IntPtr lpwzsHtmlText);

        /// <summary>
        /// Releases a string returned by HtmlTextCore_EditHtmlText. It is called only after
        /// Marshal.PtrToStringUni has copied the contents, because the pointer must not be read
        /// once it is freed.
        /// </summary>
        [DllImport("TemplateDll.dll", CharSet=CharSet.Unicode)]
        protected static extern bool HtmlTextCore_FreeHtmlText( IntPtr lpwzsHtmlText);
        
        /// <summary>
        /// Only stores the shared state. Nothing is read from it until a method runs, so CommonData
        /// may be filled in after construction.
        /// </summary>
        public EditToolsUtil(CommonData commonData)
        {
            m_commonData = commonData;
        }

        /// <summary>
        /// Returns true only when exactly one element is on the clipboard and that element is a
        /// text element. An empty clipboard or two or more copied elements give false. The copied
        /// element is cast to TmplFileElement, so any other type there would throw.
        /// </summary>
        public bool IsTextCopied()
        {
            if (m_commonData.MainForm.MouseUtils.m_copiedElements.Count != 1)
                return false;

            if (((TmplFileElement)m_commonData.MainForm.MouseUtils.m_copiedElements[0]).Type == TmplFileElement.ElTypes.TextElement)
                return true;

            return false;
        }

        /// <summary>
        /// Does nothing when no picture has been copied. ApplyFrame receives the copied frame's
        /// name, colour and border width. Its last argument is the negation of allPages, so
        /// allPages = true is passed on as false.
        /// </summary>
        public void PasteFrame(bool allPages)
        {
            if (m_commonData.MainForm.MouseUtils.CopiedPic == null)
                return;

            double border = m_commonData.MainForm.MouseUtils.CopiedPic.FrameBorder;
            AutoTrimTypes autoTrim = m_commonData.MainForm.MouseUtils.CopiedPic.FrameBorderAutoTrim;
            System.Drawing.Color color = m_commonData.MainForm.MouseUtils.CopiedPic.FrameBorderColor;
            FrameMethod borderMethod = m_commonData.MainForm.MouseUtils.CopiedPic.FrameMethod;
            string frameName = m_commonData.MainForm.MouseUtils.CopiedPic.FrameName;

            m_commonData.MainForm.ActionsManager.ApplyFrame(frameName, color, border, !allPages);
        }

        /// <summary>
        /// Follows the same pattern as PasteFrame: it returns early when no picture has been
        /// copied, and otherwise passes the copied effect with allPages negated.
        /// </summary>
        public void PasteEffect(bool allPages)
        {
            if (m_commonData.MainForm.MouseUtils.CopiedPic == null)
                return;

            m_commonData.MainForm.ActionsManager.ApplyEffect(m_commonData.MainForm.MouseUtils.CopiedPic.Effect, !allPages);
        }

        /// <summary>
        /// Passes the copied picture's BackColor together with its opacity, so the receiver gets
        /// both values that the copied element carries.
        /// </summary>
        public void PasteOpacity(bool allPages)
        {
            if (m_commonData.MainForm.MouseUtils.CopiedPic == null)
                return;

            m_commonData.MainForm.ActionsManager.ApplyOpacity(m_commonData.MainForm.MouseUtils.CopiedPic.Opacity, m_commonData.MainForm.MouseUtils.CopiedPic.BackColor, !allPages);
        }
        /// <summary>
        /// Passes the copied mask name with allPages negated. It returns without action when
        /// nothing has been copied.
        /// </summary>
        public void PasteMask(bool allPages)
        {
            if (m_commonData.MainForm.MouseUtils.CopiedPic == null)
                return;

            m_commonData.MainForm.ActionsManager.ApplyMask(m_commonData.MainForm.MouseUtils.CopiedPic.Mask, !allPages);
        }
        
        /// <summary>
        /// Removes only the first action whose type is ManualCrop and reports whether one was
        /// found. The break right after Remove is required, because continuing a foreach over a
        /// list that has just been modified would throw. A null picture returns false.
        /// </summary>
        static public bool CancelImageCrop(PicInstance picInstance)
        {
            bool result = false;

            if (picInstance != null)
            {
                foreach (string action in picInstance.Actions)
                {
                    string actionType = ImageAction.GetActionType(action);

                    if (actionType == "ManualCrop")
                    {
                        result = true;
                        picInstance.Actions.Remove(action);
                        break;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Visits every element rather than stopping at the first success, so each selected picture
        /// loses its crop. Elements that are not PicInstance are skipped. Returns true if at least
        /// one crop was removed, and false for an empty list.
        /// </summary>
        static public bool CancelImageCrop(ArrayList elements)
        {
            bool result = false;

            foreach (TmplFileElement el in elements)
            {
                if (el is PicInstance)
                    if (CancelImageCrop(el as PicInstance) == true)
                        result = true;
            }

            return result;
        }

        /// <summary>
        /// Refreshes the displayed page only when a crop was actually removed, which avoids a
        /// redraw when nothing in the selection was cropped.
        /// </summary>
        public void CancelImageCrop()
        {
            if (CancelImageCrop(m_commonData.MainForm.MouseUtils.SelectedElements))
                m_commonData.MainForm.UpdateDisplayedSample();
        }

        /// <summary>
        /// A picture counts as designed when any of four conditions holds: it has a frame name, an
        /// effect, a mask, or an opacity below 100. For example, a picture with all three names
        /// empty and opacity 100 returns false, and the same picture at opacity 99 returns true. A
        /// null picture returns false.
        /// </summary>
        public bool IsImageDesigned(PicInstance pic)
        {
            if (pic == null)
                return false;

            return pic.FrameName != "" ||
                ((FileElement)pic).Effect != "" ||
                ((TmplFileElement)pic).Mask != "" ||
                ((FileElement)pic).Opacity < 100;
        }
        /// <summary>
        /// True when the frame name is non-empty, and false for null. The other ImageHas... checks
        /// below follow the same shape, one attribute each.
        /// </summary>
        public bool ImageHasFrame(PicInstance pic)
        {
            if (pic == null)
                return false;

            return pic.FrameName != "";
        }
        public bool ImageHasMask(PicInstance pic)
        {
            if (pic == null)
                return false;

            return ((TmplFileElement)pic).Mask != "";
        }
        public bool ImageHasEffect(PicInstance pic)
        {
            if (pic == null)
                return false;

            return ((FileElement)pic).Effect != "";
        }
        /// <summary>
        /// Opacity 100 is treated as "no opacity set"; any value under 100, such as 75, counts as a
        /// change.
        /// </summary>
        public bool ImageHasOpacity(PicInstance pic)
        {
            if (pic == null)
                return false;

            return ((FileElement)pic).Opacity < 100;
        }
        /// <summary>
        /// Checks the same four conditions as IsImageDesigned, but reads them through the
        /// PicInstance members directly rather than through base-class casts. SelectedHasDesign
        /// relies on this version.
        /// </summary>
        public bool ImageHasDesign(PicInstance pic)
        {
            if (pic == null)
                return false;

            return pic.FrameName != string.Empty ||
                pic.Effect != string.Empty ||
                pic.Mask != string.Empty ||
                pic.Opacity < 100;
        }
        /// <summary>
        /// Scans the selection, skips every element whose Type is not Picture, and stops at the
        /// first picture that has a frame. An empty selection returns false. SelectedHasMask,
        /// SelectedHasEffect and SelectedHasDesign repeat this loop with a different test.
        /// </summary>
        public bool SelectedHasFrame()
        {
            for (int i = 0; i < m_commonData.MainForm.MouseUtils.SelectedElements.Count; i++)
            {
                TmplFileElement el = (TmplFileElement)m_commonData.MainForm.MouseUtils.SelectedElements[i];
                if (el.Type == TmplFileElement.ElTypes.Picture)
                {
                    PicInstance pic = (PicInstance)el;
                    if (pic.FrameName != "")
                        return true;
                }
            }
            return false;
        }
        public bool SelectedHasMask()
        {
            for (int i = 0; i < m_commonData.MainForm.MouseUtils.SelectedElements.Count; i++)
            {
                TmplFileElement el = (TmplFileElement)m_commonData.MainForm.MouseUtils.SelectedElements[i];
                if (el.Type == TmplFileElement.ElTypes.Picture)
                {
                    PicInstance pic = (PicInstance)el;
                    if (pic.Mask != "")
                        return true;
                }
            }
            return false;
        }
        public bool SelectedHasEffect()
        {
            for (int i = 0; i < m_commonData.MainForm.MouseUtils.SelectedElements.Count; i++)
            {
                TmplFileElement el = (TmplFileElement)m_commonData.MainForm.MouseUtils.SelectedElements[i];
                if (el.Type == TmplFileElement.ElTypes.Picture)
                {
                    PicInstance pic = (PicInstance)el;
                    if (pic.Effect != "")
                        return true;
                }
            }

            return false;
        }
        public bool SelectedHasDesign()
        {
            for (int i = 0; i < m_commonData.MainForm.MouseUtils.SelectedElements.Count; i++)
            {
                TmplFileElement el = (TmplFileElement)m_commonData.MainForm.MouseUtils.SelectedElements[i];
                if (el.Type == TmplFileElement.ElTypes.Picture)
                {
                    PicInstance pic = (PicInstance)el;
                    if (ImageHasDesign(pic) == true)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the position of the first ManualCrop entry in the picture's action list, or -1
        /// when there is none. The picture must not be null, because Actions is read without a
        /// check.
        /// </summary>
        public int GetCropActionIndex(PicInstance pic)
        {
            for (int i = 0; i < pic.Actions.Count; i++)
            {
                string action = (string)pic.Actions[i];
                string actionType = ImageAction.GetActionType(action);
                if (actionType == "ManualCrop")
                {
                    return i;
                }
            }

            return -1;
        }
        /// <summary>
        /// True when any selected picture has a manual crop action, as located by
        /// GetCropActionIndex. Elements that are not pictures are ignored.
        /// </summary>
        public bool SelectedHasCrop()
        {
            for (int i = 0; i < m_commonData.MainForm.MouseUtils.SelectedElements.Count; i++)
            {
                TmplFileElement el = (TmplFileElement)m_commonData.MainForm.MouseUtils.SelectedElements[i];
                if (el.Type == TmplFileElement.ElTypes.Picture)
                {
                    PicInstance pic = (PicInstance)el;
                    int ind = this.GetCropActionIndex(pic);
                    if (ind != -1)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Unlike the other Selected... checks, this one does not filter by type. Every selected
        /// element is cast to FileElement and tested, so a text element at opacity 80 also makes it
        /// return true.
        /// </summary>
        public bool SelectedHasOpacity()
        {
            for (int i = 0; i < m_commonData.MainForm.MouseUtils.SelectedElements.Count; i++)
            {
                TmplFileElement el = (TmplFileElement)m_commonData.MainForm.MouseUtils.SelectedElements[i];
                if (((FileElement)el).Opacity < 100)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// True as soon as one selected PicInstance has a file assigned. Empty placeholders and
        /// other element types leave result false, and the loop overwrites result on each pass
        /// until it first becomes true. An empty selection returns false.
        /// </summary>
        public bool SelectedHasImage()
        {
            bool result = false;

            foreach (TmplFileElement el in m_commonData.MainForm.MouseUtils.SelectedElements)
            {
                result = (el is PicInstance) ? ((el as PicInstance).FileName != string.Empty) : false;
                if (result)
                    break;
            }

            return result;
        }

        /// <summary>
        /// True only when every selected element is a PicInstance with a non-empty file name. A
        /// single placeholder without a file, or any non-picture, makes it false. An empty
        /// selection has nothing to fail, so it returns true.
        /// </summary>
        public bool OnlyImagesSelected()
        {
            bool result = true;
            foreach (TmplFileElement el in m_commonData.MainForm.MouseUtils.SelectedElements)
            {
                if (el is PicInstance)
                {
                    PicInstance pic = el as PicInstance;
                    if (string.IsNullOrEmpty(pic.FileName))
                        result = false;
                }
                else
                    result = false;

                if (!result)
                    break;
            }
            return result;
        }
        /// <summary>
        /// Uses reflection on each element's runtime type and looks for a public property with the
        /// given case-sensitive name. One element that has it is enough for true. For example, the
        /// Flip check passes "Actions", so any selected type that exposes Actions enables flipping.
        /// </summary>
        public bool SelectedHasProperty(string properyName)
        {
            bool result = false;

            for (int i = 0; i < m_commonData.MainForm.MouseUtils.SelectedElements.Count; i++)
            {
                result = m_commonData.MainForm.MouseUtils.SelectedElements[i].GetType().GetProperty(properyName) != null;
                if (result == true)
                    break;
            }
            return result;
        }
        /// <summary>
        /// True when every selected element is a text element. An empty selection also returns
        /// true.
        /// </summary>
        public bool SelectedIsText()
        {
            for (int i = 0; i < m_commonData.MainForm.MouseUtils.SelectedElements.Count; i++)
            {
                TmplFileElement el = (TmplFileElement)m_commonData.MainForm.MouseUtils.SelectedElements[i];
                if (el.Type != TmplFileElement.ElTypes.TextElement)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Fixed and ReadOnly both count as locked here. SelectedHasReadOnly below tests ReadOnly
        /// alone.
        /// </summary>
        public bool SelectedHasLocked()
        {
            for (int i = 0; i < m_commonData.MainForm.MouseUtils.SelectedElements.Count; i++)
            {
                TmplFileElement el = (TmplFileElement)m_commonData.MainForm.MouseUtils.SelectedElements[i];
                if (el.EditType == EditTypes.ReadOnly || el.EditType == EditTypes.Fixed)
                    return true;
            }
            return false;
        }
        public bool SelectedHasReadOnly()
        {
            for (int i = 0; i < m_commonData.MainForm.MouseUtils.SelectedElements.Count; i++)
            {
                TmplFileElement el = (TmplFileElement)m_commonData.MainForm.MouseUtils.SelectedElements[i];
                if (el.EditType == EditTypes.ReadOnly)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first selected element whose Type is Picture, or null when the selection has
        /// none. The selection order decides which picture is returned.
        /// </summary>
        public PicInstance FirstSelectedImage()
        {
            for (int i = 0; i < m_commonData.MainForm.MouseUtils.SelectedElements.Count; i++)
            {
                TmplFileElement el = (TmplFileElement)m_commonData.MainForm.MouseUtils.SelectedElements[i];
                if (el.Type == TmplFileElement.ElTypes.Picture)
                {
                    PicInstance pic = (PicInstance)el;
                    return pic;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares the resolved auto-trim from AlbumActionsManager.GetRealAutoTrim, while
        /// EnableFill reads the picture's stored Trim value directly.
        /// </summary>
        public bool EnableFit(PicInstance pic)
        {
            if (pic == null)
                return false;

            return AlbumActionsManager.GetRealAutoTrim(pic) == AutoTrimTypes.Fit;            
        }
        public bool EnableFill(PicInstance pic)
        {
            if (pic == null)
                return false;

            return pic.Trim == AutoTrimTypes.Fill;
        }
        /// <summary>
        /// A placeholder with an empty file name counts as having no image, and a null picture also
        /// returns false.
        /// </summary>
        public bool PicHasImage(PicInstance pic)
        {
            if (pic == null)
                return false;

            return pic.FileName != "";
        }

        /// <summary>
        /// Pushes an undo step before trying the flips, even if no element ends up flipped. The
        /// page is redrawn only when FlipTemplateElement reports success for at least one element.
        /// When there is no current page template, nothing happens.
        /// </summary>
        public void FlipSelectedElements(bool horizontalFlip)
        {
            if (m_commonData.PageTemplate1 != null)
            {
                m_commonData.PageData1.AddUndo();

                bool bRes = false;

                foreach (TmplFileElement el in m_commonData.MainForm.MouseUtils.SelectedElements)
                    if (m_commonData.MainForm.ActionsManager.FlipTemplateElement(el, horizontalFlip))
                        bRes = true;

                if (bRes)
                    m_commonData.MainForm.UpdateDisplayedSample();
            }
        }
        #region [Menu Support Functions]

        /// <summary>
        /// Assumes PageTemplate1 is not null. The remove and rotate items need at least one
        /// selected album picture. The red-eye and colour-correction items are shown only for lab
        /// users, or when the local config allows them.
        /// </summary>
        public void DisplayImagesMenu()
        {
            m_commonData.MainForm.miImageAddPlaceHolder.Enabled =
                m_commonData.PageTemplate1.EditType == EditTypes.Editable;

            int nCount = m_commonData.MainForm.GetSelectedAlbPicCount();

            m_commonData.MainForm.miImagesAlbumImagesRemoveSelected.Enabled = nCount > 0;
            m_commonData.MainForm.miImagesRotateLeft.Enabled = m_commonData.MainForm.miImagesRotateRight.Enabled = nCount > 0;

            // The chained assignment sets Visible on both miFixRedEye and its companion menuItem8
            // to the same value, and the block runs only when that value is true.
            if ((m_commonData.MainForm.miFixRedEye.Visible = m_commonData.MainForm.menuItem8.Visible =
                (m_commonData.MainForm.CommonData.IsLabUser  || m_commonData.MainForm.CommonData.LocalConfig.AllowRedEyeCorrection)) == true)
            {
                // Enabled is first set to "exactly one picture selected", and only if that holds
                // is it narrowed further by the shared-file flag. For example, two selected
                // pictures leave it disabled, and one picture whose file data is shared also ends
                // disabled.
                if ((m_commonData.MainForm.miFixRedEye.Enabled = nCount == 1) == true)
                    m_commonData.MainForm.miFixRedEye.Enabled = !m_commonData.MainForm.GetSelectedAlbPicFileData().IsSharedFile;
            }

            // Same pattern as red-eye: miColorCorrection and menuItem3 share visibility, and
            // enabling needs exactly one picture that is not a shared file.
            if ((m_commonData.MainForm.miColorCorrection.Visible = m_commonData.MainForm.menuItem3.Visible =
                (m_commonData.MainForm.CommonData.IsLabUser  || m_commonData.MainForm.CommonData.LocalConfig.AllowColorCorrection)) == true)
            {
                if ((m_commonData.MainForm.miColorCorrection.Enabled = nCount == 1) == true)
                    m_commonData.MainForm.miColorCorrection.Enabled = !m_commonData.MainForm.GetSelectedAlbPicFileData().IsSharedFile;
            }
        }
       
        /// <summary>
        /// Works on two levels. Each top-level Edit item is enabled by ShouldDisplayEditMenuItem,
        /// and only the children of enabled items are re-evaluated. Children of a disabled item
        /// keep whatever Enabled value they had before, and grandchildren are not visited.
        /// </summary>
        public void DisplayEditMenu()
        {
            int i;

            for (i = 0; i < m_commonData.MainForm.miEdit.MenuItems.Count; i++)
            {
                bool bEnabled = ShouldDisplayEditMenuItem(m_commonData.MainForm.miEdit.MenuItems[i]);

                m_commonData.MainForm.miEdit.MenuItems[i].Enabled = bEnabled;

                if (bEnabled == true)
                {
                    MenuItem mi = m_commonData.MainForm.miEdit.MenuItems[i];

                    for (int j = 0; j < mi.MenuItems.Count; j++)
                    {
                        MenuItem mj = mi.MenuItems[j];
                        mj.Enabled = ShouldDisplayEditMenuItem(mj);
                    }
                }
            }
        }

        /// <summary>
        /// Same two-level walk as DisplayEditMenu, using the design predicate over the Design menu.
        /// </summary>
        public void DisplayDesignMenu()
        {
            int i;

            for (i = 0; i < m_commonData.MainForm.miDesign.MenuItems.Count; i++)
            {
                bool bEnabled = ShouldDisplayDesignMenuItem(m_commonData.MainForm.miDesign.MenuItems[i]);

                m_commonData.MainForm.miDesign.MenuItems[i].Enabled = bEnabled;

                if (bEnabled == true)
                {
                    MenuItem mi = m_commonData.MainForm.miDesign.MenuItems[i];

                    for (int j = 0; j < mi.MenuItems.Count; j++)
                    {
                        MenuItem mj = mi.MenuItems[j];
                        mj.Enabled = ShouldDisplayDesignMenuItem(mj);
                    }
                }
            }
        }

        /// <summary>
        /// Same two-level walk over the Format menu, using ShouldDisplayFormatMenuItem.
        /// </summary>
        public void DisplayFormatMenu()
        {
            int i;

            for (i = 0; i < m_commonData.MainForm.miFormat.MenuItems.Count; i++)
            {
                bool bEnabled = ShouldDisplayFormatMenuItem(m_commonData.MainForm.miFormat.MenuItems[i]);

                m_commonData.MainForm.miFormat.MenuItems[i].Enabled = bEnabled;

                if (bEnabled == true)
                {
                    MenuItem mi = m_commonData.MainForm.miFormat.MenuItems[i];

                    for (int j = 0; j < mi.MenuItems.Count; j++)
                    {
                        MenuItem mj = mi.MenuItems[j];
                        mj.Enabled = ShouldDisplayFormatMenuItem(mj);
                    }
                }
            }
        }

        /// <summary>
        /// Identifies the item by a case-insensitive, invariant-culture comparison of its Text with
        /// the main form's items. Because of this, clones made with CloneMenu for right-click menus
        /// are recognised too, and two items with identical text are treated alike. The first
        /// matching comparison decides the result, and unknown items fall through to false at the
        /// end.
        /// </summary>
        public bool ShouldDisplayEditMenuItem(MenuItem item)
        {
            if (String.Compare(item.Text, m_commonData.MainForm.miEditSelAll.Text, true, CultureInfo.InvariantCulture) == 0)
                return true;
            if (String.Compare(item.Text, m_commonData.MainForm.miEditCopyBG.Text, true, CultureInfo.InvariantCulture) == 0)
                return true;
            // Clear needs a selected image. Delete and Copy need any selection, and Undo and Redo
            // defer to the page undo data. Paste needs copied elements and an empty selection. The
            // two background paste items need a copied background item.
            if (String.Compare(item.Text, m_commonData.MainForm.miEditClearSelected.Text, true, CultureInfo.InvariantCulture) == 0)
                return m_commonData.MainForm.IsImageSelected();
            else if (String.Compare(item.Text, m_commonData.MainForm.miEditDelete.Text, true, CultureInfo.InvariantCulture) == 0)
                return m_commonData.MainForm.MouseUtils.SelectedElements.Count > 0;
            else if (String.Compare(item.Text, m_commonData.MainForm.miEditCopy.Text, true, CultureInfo.InvariantCulture) == 0)
                return m_commonData.MainForm.MouseUtils.SelectedElements.Count > 0;
            else if (String.Compare(item.Text, m_commonData.MainForm.miEditUndo.Text, true, CultureInfo.InvariantCulture) == 0)
                return m_commonData.PageData1.CanUndo();
            else if (String.Compare(item.Text, m_commonData.MainForm.miEditRedo.Text, true, CultureInfo.InvariantCulture) == 0)
                return m_commonData.PageData1.CanRedo();
            else if (String.Compare(item.Text, m_commonData.MainForm.miEditPaste.Text, true, CultureInfo.InvariantCulture) == 0)
                return m_commonData.MainForm.MouseUtils.m_copiedElements.Count > 0 && m_commonData.MainForm.MouseUtils.SelectedElements.Count == 0;
            else if (String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllBackground.Text, true, CultureInfo.InvariantCulture) == 0)
                return m_commonData.MainForm.MouseUtils.m_copiedBgItem != null;
            else if (String.Compare(item.Text, m_commonData.MainForm.miEditPasteBG.Text, true, CultureInfo.InvariantCulture) == 0)
                return m_commonData.MainForm.MouseUtils.m_copiedBgItem != null;

            // The source for the paste-special checks is set only when the first copied element is
            // a picture. Copied text leaves it null.
            PicInstance srcPicInstance = null;
            if (m_commonData.MainForm.MouseUtils.m_copiedElements.Count > 0
                && ((TmplFileElement)m_commonData.MainForm.MouseUtils.m_copiedElements[0]).Type == TmplFileElement.ElTypes.Picture)
            {
                srcPicInstance = (PicInstance)m_commonData.MainForm.MouseUtils.m_copiedElements[0];
            }

            TxtInstance srcTxtInstance = null;

            // Combines the current selection with the copied source. A picture must be selected,
            // and the copied picture must carry a frame, effect, mask or reduced opacity.
            bool isSelPicDesigned = m_commonData.MainForm.MouseUtils.IsImageSelected() && IsImageDesigned(srcPicInstance);
            bool isSelTextDesigned = m_commonData.MainForm.MouseUtils.IsTextSelected() && srcTxtInstance != null;

            bool isBgDesigned = m_commonData.MainForm.MouseUtils.m_copiedBgItem != null;

            // isValid requires a source instance and exactly one copied element. Below,
            // PasteSpecialAll is also enabled whenever a background item is on the clipboard, even
            // without a valid element.
            bool isValid = srcPicInstance != null || srcTxtInstance != null;
            isValid = isValid && m_commonData.MainForm.MouseUtils.m_copiedElements.Count == 1;


            // Paste Special is enabled only when a designed picture is selected and exactly one
            // element was copied.
            if (String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecial.Text, true, CultureInfo.InvariantCulture) == 0)
                return (isSelPicDesigned || isSelTextDesigned) && m_commonData.MainForm.MouseUtils.m_copiedElements.Count == 1;
            else if (String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAll.Text, true, CultureInfo.InvariantCulture) == 0)
            {
                if (isBgDesigned == true)
                    return true;

                return isValid;
            }
            else if (String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialDesign.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllDesign.Text, true, CultureInfo.InvariantCulture) == 0)
                return srcPicInstance != null || srcTxtInstance != null;


            // Everything past this point is a per-attribute paste item. Without a copied picture
            // none of them apply, so all return false.
            if (srcPicInstance == null)
                return false;

            // Each single-page and all-pages pair is enabled when the copied picture actually
            // carries that attribute. For example, a copied picture at opacity 100 with a frame
            // enables the frame pair but not the opacity pair.
            if (String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialFrame.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllFrame.Text, true, CultureInfo.InvariantCulture) == 0)
                return srcPicInstance.FrameName != "";
            else if (String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialMask.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllMask.Text, true, CultureInfo.InvariantCulture) == 0)
                return srcPicInstance.Mask != "";
            else if (String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialEffect.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllEffect.Text, true, CultureInfo.InvariantCulture) == 0)
                return srcPicInstance.Effect != "";
            else if (String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialOpacity.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return srcPicInstance.Opacity < 100;


            // Items matched by none of the comparisons above are disabled.
            return false;
        }

        /// <summary>
        /// Menu headers and always-available commands are matched by reference and always enabled.
        /// Remove commands require the selection to carry the attribute. Set commands require a
        /// selected image and the corresponding tool-box check (HasFrame, HasMask or
        /// HasColorEffect). Set-opacity needs any selection, text options need selected text, and
        /// background opacity needs a current page template.
        /// </summary>
        public bool ShouldDisplayDesignMenuItem(MenuItem item)
        {
            int selectedElementsCount = m_commonData.MainForm.MouseUtils.SelectedElements.Count;
            if (item == m_commonData.MainForm.miDesign ||
                item == m_commonData.MainForm.miDesignFrames ||
                item == m_commonData.MainForm.miDesignMasks ||
                item == m_commonData.MainForm.miDesignEffects ||
                item == m_commonData.MainForm.miDesignText ||
                item == m_commonData.MainForm.miDesignBG ||
                item == m_commonData.MainForm.miDesignBGReset ||
                item == m_commonData.MainForm.miDesignBGSetColor ||
                item == m_commonData.MainForm.miDesignTextAdd ||
                item == m_commonData.MainForm.miDesignClipArt ||
                item == m_commonData.MainForm.miDesignAddClipArt)
                return true;
            else if (String.Compare(item.Text, m_commonData.MainForm.miDesignFramesRemove.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return SelectedHasFrame();
            else if (String.Compare(item.Text, m_commonData.MainForm.miDesignFramesSet.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return SelectedHasImage() && m_commonData.MainForm.m_toolBoxUtil.HasFrame();
            else if (String.Compare(item.Text, m_commonData.MainForm.miDesignMasksRemove.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return SelectedHasMask();
            else if (String.Compare(item.Text, m_commonData.MainForm.miDesignMasksSet.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return SelectedHasImage() && m_commonData.MainForm.m_toolBoxUtil.HasMask();
            else if (String.Compare(item.Text, m_commonData.MainForm.miDesignEffectsRemove.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return SelectedHasEffect();
            else if (String.Compare(item.Text, m_commonData.MainForm.miDesignEffectsSet.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return SelectedHasImage() && m_commonData.MainForm.m_toolBoxUtil.HasColorEffect();
            else if (String.Compare(item.Text, m_commonData.MainForm.miDesignEffectsSetOpacity.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return selectedElementsCount > 0;
            else if (String.Compare(item.Text, m_commonData.MainForm.miDesignEffectsRemoveOpacity.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return SelectedHasOpacity();
            else if (String.Compare(item.Text, m_commonData.MainForm.miDesignTextSetOptions.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return m_commonData.MainForm.IsTextSelected();
            else if (String.Compare(item.Text, m_commonData.MainForm.miDesignBGSetOpacity.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return m_commonData.PageTemplate1 != null;
            else if (String.Compare(item.Text, m_commonData.MainForm.miDesignAdvanced.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return true;
            else if (String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return SelectedHasImage() && m_commonData.MainForm.MouseUtils.SelectedElements.Count == 1;
            else if (String.Compare(item.Text, m_commonData.MainForm.miColorCorrection.Text, true, CultureInfo.InvariantCulture) == 0)
            {
                // Colour correction is allowed for lab users, or for others when the local config
                // permits it, and in both cases exactly one element must be selected and it must
                // have an image file.
                bool bRes = false;
                if ((bRes = m_commonData.IsLabUser) == false)
                    bRes = m_commonData.LocalConfig.AllowColorCorrection;

                return bRes && SelectedHasImage() && m_commonData.MainForm.MouseUtils.SelectedElements.Count == 1;
            }

            // Items not recognised in this method are disabled.
            return false;
        }
        
        /// <summary>
        /// Unlike the edit and design predicates, unrecognised items default to enabled here. Most
        /// commands require that no selected element is locked, that the page template is editable,
        /// and a minimum selection size.
        /// </summary>
        public bool ShouldDisplayFormatMenuItem(MenuItem item)
        {
            bool bEditableTemplate = m_commonData.MainForm.CommonData.PageTemplate1.EditType == EditTypes.Editable;

            // Image size applies to a single selected element that has an image.
            if (String.Compare(item.Text, m_commonData.MainForm.miFormatImageSize.Text, true, CultureInfo.InvariantCulture) == 0)
                return SelectedHasImage() && m_commonData.MainForm.MouseUtils.SelectedElements.Count == 1;
            // Flip is blocked by any read-only element, and it needs at least one selected type
            // that exposes an Actions property. On a non-editable template it is further limited
            // to selections made up only of pictures with files.
            if (String.Compare(item.Text, m_commonData.MainForm.miFormatFlip.Text, true, CultureInfo.InvariantCulture) == 0)
            {
                bool bRes = false;

                if ((bRes = !SelectedHasReadOnly()) == true)
                {
                    bRes = SelectedHasProperty("Actions");

                    if (bRes && !bEditableTemplate)
                        bRes = OnlyImagesSelected(); 
                  }

                return bRes;
            }
            if (String.Compare(item.Text, m_commonData.MainForm.miFormatCenter.Text, true, CultureInfo.InvariantCulture) == 0)
                return !SelectedHasLocked() && m_commonData.MainForm.MouseUtils.SelectedElements.Count > 0 && bEditableTemplate;
            // The double-page centring commands need the Coveral binding method and a background
            // layout in the matching direction: Horizontal for this item, Vertical for the next.
            if (String.Compare(item.Text, m_commonData.MainForm.miFormatCenterHDoublePage.Text, true, CultureInfo.InvariantCulture) == 0)
                return !SelectedHasLocked() && m_commonData.AlbumData.AlbumTypeData.BindingMethod == BindingMethodTypes.Coveral &&
                    m_commonData.PageTemplate1.BgElement.Layout == BgFileElement.BackgroundLayout.Horizontal && bEditableTemplate;
            if (String.Compare(item.Text, m_commonData.MainForm.miFormatCenterVDoublePage.Text, true, CultureInfo.InvariantCulture) == 0)
                return !SelectedHasLocked() && m_commonData.AlbumData.AlbumTypeData.BindingMethod == BindingMethodTypes.Coveral &&
                    m_commonData.PageTemplate1.BgElement.Layout == BgFileElement.BackgroundLayout.Vertical && bEditableTemplate;
            // Plain spacing needs at least two elements. Equal spacing needs more than two, so
            // three is the smallest selection that enables it, while the remove-spacing items
            // accept two.
            if (String.Compare(item.Text, m_commonData.MainForm.miFormatSpacing.Text, true, CultureInfo.InvariantCulture) == 0)
                return !SelectedHasLocked() && m_commonData.MainForm.MouseUtils.SelectedElements.Count >= 2 && bEditableTemplate;
            if (String.Compare(item.Text, m_commonData.MainForm.miFormatSpacingHEqual.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miFormatSpacingVEqual.Text, true, CultureInfo.InvariantCulture) == 0)
                return !SelectedHasLocked() && m_commonData.MainForm.MouseUtils.SelectedElements.Count > 2 && bEditableTemplate;
            if (String.Compare(item.Text, m_commonData.MainForm.miFormatSpacingRemoveH.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miFormatSpacingRemoveV.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miFormatSpacingRemoveH.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miFormatSpacingRemoveV.Text, true, CultureInfo.InvariantCulture) == 0)
                return !SelectedHasLocked() && m_commonData.MainForm.MouseUtils.SelectedElements.Count >= 2 && bEditableTemplate;
            // Ordering needs an editable template, more than one element on the page and exactly
            // one selected element. Only non-lab users are additionally blocked by locked
            // elements, so lab users can reorder locked ones.
            if (String.Compare(item.Text, m_commonData.MainForm.miFormatOrder.Text, true, CultureInfo.InvariantCulture) == 0)
            {
                bool bRes = false;

                if ((bRes = bEditableTemplate) == true)
                {
                    if ((bRes = m_commonData.PageTemplate1.Elements.Count > 1) == true)
                    {
                        if ((bRes = m_commonData.MainForm.MouseUtils.SelectedElements.Count == 1) == true
                            && !m_commonData.IsLabUser)
                            bRes = !SelectedHasLocked();
                    }
                }

                return bRes;
            }
            if (String.Compare(item.Text, m_commonData.MainForm.miFormatSameSize.Text, true, CultureInfo.InvariantCulture) == 0
                || String.Compare(item.Text, m_commonData.MainForm.miEditPasteSpecialAllOpacity.Text, true, CultureInfo.InvariantCulture) == 0)
                return !SelectedHasLocked() && m_commonData.MainForm.MouseUtils.SelectedElements.Count > 1 && bEditableTemplate;
            if (String.Compare(item.Text, m_commonData.MainForm.miFormatRotate.Text, true, CultureInfo.InvariantCulture) == 0)
                return !SelectedHasLocked() && m_commonData.MainForm.MouseUtils.SelectedElements.Count > 0 && bEditableTemplate;
            if (String.Compare(item.Text, m_commonData.MainForm.miFormatAlign.Text, true, CultureInfo.InvariantCulture) == 0)
                return !SelectedHasLocked() && m_commonData.MainForm.MouseUtils.SelectedElements.Count >= 2 && bEditableTemplate;
            // Using an image as background needs exactly one unlocked selected element with an
            // image on an editable template.
            if (String.Compare(item.Text, m_commonData.MainForm.miFormatImageSizeSetAsBG.Text, true, CultureInfo.InvariantCulture) == 0)
                return !SelectedHasLocked() && m_commonData.MainForm.MouseUtils.SelectedElements.Count == 1 && SelectedHasImage() && bEditableTemplate;

            return true;
        }

        /// <summary>
        /// Recursively applies ShouldDisplayFormatMenuItem at every depth and sets Visible and
        /// Enabled to the same result, descending only into items that stay shown. Returns true
        /// when at least one direct child is shown. It is run on a CloneMenu copy, so the main
        /// Format menu is left unchanged.
        /// </summary>
        private bool EnableDisplayFormatMenuItems(MenuItem item)
        {
            bool bRes = false;
            foreach (MenuItem mi in item.MenuItems)
                if (mi.Visible = mi.Enabled = ShouldDisplayFormatMenuItem(mi))
                {
                    EnableDisplayFormatMenuItems(mi);
                    bRes = true;
                }

            return bRes;
        }

        #endregion

        #region [Right Click Menus]
        /// <summary>
        /// Builds the menu in sections: multi-part layout, paste entries, copy and paste
        /// background, add text, background options, crop and flip, and finally a properties entry
        /// for the background picture. Each entry forwards to an existing main-menu item or
        /// ActionsManager call, so behaviour stays defined in one place.
        /// </summary>
        public ContextMenu BuildRightClickOnBackgroundMenu(BgFileElement.MultipleBgItem bgItem)
        {
            ContextMenu cm = new ContextMenu();

            bool bEditableTemplate = false;
            // bEditableTemplate is reused. It first holds the background check for the current
            // page, then becomes true only if bgItem is non-null and
            // GetBackgroundImageToManipulations succeeds. Its final value gates the crop and flip
            // entries further down.
            if ((bEditableTemplate = m_commonData.MainForm.ActionsManager.VerifyPageBackgrond(m_commonData.MainForm.CommonData.Page1)) == true)
            {
                if (GeneralUtils.AllowMultiPartLayout(m_commonData))
                {
                    cm.MenuItems.Add(ApplicationTexts.Global.Text(56021), delegate(object sender, EventArgs e)
                    {
                        m_commonData.MainForm.SetMultiPartLayoutOnCurrentAlbumPage();
                    });
                    cm.MenuItems.Add(@"-");
                }

                string imageId = string.Empty;
                if ((bEditableTemplate = (bgItem != null)) == true)
                    bEditableTemplate = m_commonData.MainForm.ActionsManager.GetBackgroundImageToManipulations(bgItem, ref imageId);
            }

            // Tracks whether any paste entry was added, so that a separator follows only when that
            // section is not empty.
            bool bAddSeparator = false;
            if (m_commonData.MainForm.CommonData.PageTemplate1.EditType == EditTypes.Editable &&
                ShouldDisplayEditMenuItem(m_commonData.MainForm.miEditPaste))
            {
                cm.MenuItems.Add(m_commonData.MainForm.miEditPaste.Text, delegate(object sender, EventArgs e)
                {
                    m_commonData.MainForm.miEditPaste.PerformClick();
                });
                bAddSeparator = true;
            }
            // Clones the Paste Special All submenu and shows or hides each child by the edit
            // rules, so the main menu's own items are left untouched. The parent is forced enabled
            // because at least one rule for it already passed.
            if (ShouldDisplayEditMenuItem(m_commonData.MainForm.miEditPasteSpecialAll))
            {
                MenuItem mSub = m_commonData.MainForm.miEditPasteSpecialAll.CloneMenu();
                foreach (MenuItem m in mSub.MenuItems)
                    m.Enabled = m.Visible= ShouldDisplayEditMenuItem(m);
                mSub.Enabled = true;
                cm.MenuItems.Add(mSub);
                bAddSeparator = true;
            }
            if (bAddSeparator)
                cm.MenuItems.Add(@"-");

            cm.MenuItems.Add(
                m_commonData.MainForm.miEditCopyBG.Text, delegate(object sender, EventArgs e)
                {
                    m_commonData.MainForm.miEditCopyBG.PerformClick();
                });

            // Pasting the background, adding text, the background submenu and the crop and flip
            // entries are offered only on an editable page template.
            if (m_commonData.MainForm.CommonData.PageTemplate1.EditType == EditTypes.Editable)
            {
                if (ShouldDisplayEditMenuItem(m_commonData.MainForm.miEditPasteBG))
                {
                    cm.MenuItems.Add(m_commonData.MainForm.miEditPasteBG.Text, delegate(object sender, EventArgs e)
                    {
                        m_commonData.MainForm.miEditPasteBG.PerformClick();
                    });
                }

                cm.MenuItems.Add(@"-");
                // Add Text To Page
                cm.MenuItems.Add(m_commonData.MainForm.miDesignTextAdd.Text, delegate(object sender, EventArgs e)
                {
                    m_commonData.MainForm.miDesignTextAdd.PerformClick();
                });
                cm.MenuItems.Add(@"-");

                // The items built by BuildBackgroundMenu are added under a temporary item and then
                // merged into the context menu with MergeMenu.
                MenuItem itemBg = new MenuItem(ApplicationTexts.Global.Text(61144));
                itemBg.MenuItems.AddRange(m_commonData.MainForm.BuildBackgroundMenu(bgItem));
                cm.MergeMenu((Menu)itemBg);

                // Crop
                if (bEditableTemplate == true)
                {
                    // The crop and flip handlers capture bgItem, so they act on the background
                    // part that was right-clicked, whatever is selected when the entry is clicked.
                    cm.MenuItems.Add(@"-");

                    cm.MenuItems.Add(m_commonData.MainForm.miFormatImageSizeCrop.Text, delegate(object sender, EventArgs e)
                    {
                        m_commonData.MainForm.ActionsManager.SetCropOnBackground(bgItem);
                    });

                    MenuItem itemFlip = cm.MenuItems.Add(m_commonData.MainForm.miFormatFlip.Text);

                    itemFlip.MenuItems.Add(m_commonData.MainForm.miFormatFlipHorisontal.Text, delegate(object sender, EventArgs e)
                    {
                        m_commonData.MainForm.ActionsManager.SetFlipOnBackground(bgItem, true);
                    });

                    itemFlip.MenuItems.Add(m_commonData.MainForm.miFormatFlipVertical.Text, delegate(object sender, EventArgs e)
                    {
                        m_commonData.MainForm.ActionsManager.SetFlipOnBackground(bgItem, false);
                    });
                }
            }

            // Get image\s' properties
            if ((object)bgItem != null && bgItem.Template != null && bgItem.Template is PicInstance)
            {
                // Works on a clone so that setting page-level geometry for the properties dialog
                // does not change the template's own picture.
                PicInstance picInst = (PicInstance)((bgItem.Template as PicInstance).Clone());

                if (string.IsNullOrEmpty(picInst.FileName) == false)
                {
                    TemplateFileSingle template = m_commonData.PageTemplate1;

                    // The offset of a background part is the sum of the shares of the parts before
                    // it. IndexOf returns -1 for a part that is not found, which leaves the offset
                    // at 0.
                    int nItemIndex = template.BgElement.Items.IndexOf(bgItem);

                    if (template.BgElement.Layout == BgFileElement.BackgroundLayout.Horizontal)
                    {
                        // Calculate the new left position
                        double width = 0.0;


                        // Example: shares 0.3, 0.3, 0.4 and nItemIndex 2 give width 0.6. With
                        // SizeX 20 the left edge is 12, the width is 0.4 × 20 = 8, and the height
                        // is the full SizeY.
                        for (int i = 0; i < nItemIndex; i++)
                        { 
                            width += template.BgElement.Items[i].RelativeWidth;
                        }

                        // Set left and dimension
                        picInst.LeftReal = width * template.SizeX ;
                        picInst.TopReal = 0;
                        picInst.WidthReal = bgItem.RelativeWidth * template.SizeX;
                        picInst.HeightReal = template.SizeY;
                    }
                    else if (template.BgElement.Layout == BgFileElement.BackgroundLayout.Vertical)
                    {
                        // Calculate the new top position
                        double height = 0.0;


                        // Vertical layouts apply the same sum along the Y axis, and each part's
                        // RelativeWidth is used as its share of the page height.
                        for (int i = 0; i < nItemIndex; i++)
                        {
                            height += template.BgElement.Items[i].RelativeWidth;
                        }

                        // Set top and dimension
                        picInst.LeftReal = 0;
                        picInst.TopReal = height * template.SizeY ;
                        picInst.WidthReal = template.SizeX;
                        picInst.HeightReal = bgItem.RelativeWidth * template.SizeY;
                    }

                    // A separator entry with an empty click handler, placed before the properties
                    // item.
                    cm.MenuItems.Add(@"-", delegate(object sender, EventArgs e)
                    {
                    });

                    cm.MenuItems.Add(CreateicturePropertiesMenuItem(picInst));
                }
            }

            return cm;
        }

        /// <summary>
        /// The item starts checked only when every element already has the given edit type. The
        /// loop stops at the first mismatch, and an empty list leaves it unchecked. On click, only
        /// elements that differ are changed. When anything changed, read-only elements are brought
        /// to the front and the page sample is re-rendered. The handler captures the list itself,
        /// so later changes to that list affect what the click changes.
        /// </summary>
        private MenuItem CreateSetEditTypeMenuItem(ArrayList elements, string text, EditTypes editType)
        {
            MenuItem menuItem = new MenuItem();
            menuItem.Text = text;

            bool bChecked = false;

            foreach (TmplFileElement element in elements)
            {
                if (!(bChecked = element.EditType == editType))
                    break;
            }

            menuItem.Checked = bChecked;

            menuItem.Click += delegate(object sender, EventArgs e)
            {
                bool bApply = false;
                if (sender is MenuItem)
                {
                    foreach (TmplFileElement element in elements)
                    {
                        if (element.EditType != editType)
                        {
                            element.EditType = editType;
                            bApply = true;
                        }
                    }

                    if (bApply)
                    {
                        GeneralUtils.BringToFrontReadonlyElemets(m_commonData.PageTemplate1);
                        m_commonData.MainForm.UpdatePageSample(m_commonData.Page1);
                    }
                }
            };

            return menuItem;
        }

        /// <summary>
        /// The entry's text is the picture's file name. Clicking it selects and scrolls to the
        /// thumbnail keyed by that file name, clearing any previous thumbnail selection. Any
        /// exception during this lookup is swallowed, so a missing list entry simply does nothing.
        /// </summary>
        private MenuItem CreatePictureMenuItem(PicInstance picInstance)
        {
            MenuItem menuItem = new MenuItem();
            menuItem.Text = picInstance.FileName;

            menuItem.Click += delegate(object sender, EventArgs e)
            {
                if (sender is MenuItem)
                {
                    try
                    {
                        if (m_commonData.MainForm.ltvAlbPicThumbnails.Items.ContainsKey(picInstance.FileName))
                        {
                            ListViewItem itemFound = m_commonData.MainForm.ltvAlbPicThumbnails.Items[picInstance.FileName];
                            if (itemFound != null)
                            {
                                m_commonData.MainForm.ltvAlbPicThumbnails.SelectedItems.Clear();
                                itemFound.Selected = true;
                                itemFound.EnsureVisible();
                            }
                        }
                    }
                    catch (Exception) {}
                }
            };

            return menuItem;
        }

        /// <summary>
        /// Finds the album file entry whose name matches the picture's file name without regard to
        /// case, and opens the properties dialog modally in the configured unit, with the main
        /// form's colours. When no entry matches, apfData is passed as null. Exceptions inside the
        /// handler are swallowed.
        /// </summary>
        private MenuItem CreateicturePropertiesMenuItem(PicInstance picInstance)
        {
            MenuItem menuItem = new MenuItem();
            menuItem.Text = ApplicationTexts.Global.Text(61113);

            menuItem.Click += delegate(object sender, EventArgs e)
            {
                if (sender is MenuItem)
                {
                    try
                    {
                        AlbumPicFileData apfData = null;

                        foreach (AlbumPicFileData a in m_commonData.AlbumData.Files)
                        {
                            if (string.Compare(picInstance.FileName, a.Name, true, CultureInfo.InvariantCulture) == 0)
                            {
                                apfData = a;
                                break;
                            }
                        }

                        PicElementProperitesDlg dlg = new PicElementProperitesDlg(picInstance, apfData, m_commonData.ConfigData.Unit);
                        dlg.ForeColor = m_commonData.MainForm.ForeColor;
                        dlg.BackColor = m_commonData.MainForm.BackColor;

                        dlg.ShowDialog();

                    }
                    catch (Exception) {}
                }
            };

            return menuItem;
        }

        /// <summary>
        /// Builds its sections in order: copy, paste and the remove commands on editable pages,
        /// then paste special, the cloned Format menu with opacity and red-eye entries, colour
        /// correction, and the lab-only edit-mode submenu. When a single picture with a file is
        /// selected, a file-name entry and properties entry are added at the start and the end.
        /// </summary>
        public ContextMenu BuildRightClickOnElementMenu(ArrayList elements)
        {
            ContextMenu cm = new ContextMenu();

            if (ShouldDisplayEditMenuItem(m_commonData.MainForm.miEditCopy))
                cm.MenuItems.Add(m_commonData.MainForm.miEditCopy.Text, delegate(object sender, EventArgs e)
                {
                    m_commonData.MainForm.miEditCopy.PerformClick();
                });

            if (m_commonData.MainForm.CommonData.PageTemplate1.EditType == EditTypes.Editable
                )
            {
                if (ShouldDisplayEditMenuItem(m_commonData.MainForm.miEditPaste))
                    cm.MenuItems.Add(m_commonData.MainForm.miEditPaste.Text, delegate(object sender, EventArgs e)
                    {
                        m_commonData.MainForm.miEditPaste.PerformClick();
                    });

                if (ShouldDisplayEditMenuItem(m_commonData.MainForm.miEditClearSelected))
                    cm.MenuItems.Add(m_commonData.MainForm.miEditClearSelected.Text, delegate(object sender, EventArgs e)
                    {
                        m_commonData.MainForm.miEditClearSelected.PerformClick();
                    });

                if (ShouldDisplayDesignMenuItem(m_commonData.MainForm.miDesignFramesRemove))
                    cm.MenuItems.Add(m_commonData.MainForm.miDesignFramesRemove.Text, delegate(object sender, EventArgs e)
                    {
                        m_commonData.MainForm.miDesignFramesRemove.PerformClick();
                    }); 

                if (ShouldDisplayDesignMenuItem(m_commonData.MainForm.miDesignMasksRemove))
                    cm.MenuItems.Add(m_commonData.MainForm.miDesignMasksRemove.Text, delegate(object sender, EventArgs e)
                    {
                        m_commonData.MainForm.miDesignMasksRemove.PerformClick();
                    }); 

                if (ShouldDisplayDesignMenuItem(m_commonData.MainForm.miDesignEffectsRemove))
                    cm.MenuItems.Add(m_commonData.MainForm.miDesignEffectsRemove.Text, delegate(object sender, EventArgs e)
                    {
                        m_commonData.MainForm.miDesignEffectsRemove.PerformClick();
                    }); 

                if (ShouldDisplayDesignMenuItem(m_commonData.MainForm.miDesignEffectsRemoveOpacity))
                    cm.MenuItems.Add(m_commonData.MainForm.miDesignEffectsRemoveOpacity.Text, delegate(object sender, EventArgs e)
                    {
                        m_commonData.MainForm.miDesignEffectsRemoveOpacity.PerformClick();
                    });

                // The Paste Special clone is added only when at least one of its children survives
                // the edit rules. Otherwise no empty submenu or separator is shown.
                if (m_commonData.MainForm.MouseUtils.m_copiedElements.Count > 0)
                {
                    bool bVisible = false;
                    MenuItem menu = m_commonData.MainForm.miEditPasteSpecial.CloneMenu();
                    foreach (MenuItem m in menu.MenuItems)
                        if (m.Visible = m.Enabled = ShouldDisplayEditMenuItem(m))
                            bVisible = true;

                    if (bVisible)
                    {
                        cm.MenuItems.Add(@"-");
                        menu.Enabled = true;
                        cm.MenuItems.Add(menu);
                    }
                }
            }

            if (m_commonData.MainForm.MouseUtils.SelectedElements.Count > 0)
            {
                // Red-eye is allowed for lab users, or for others when the local config permits
                // it.
                bool bRedEyeCorrection = false;
                if ((bRedEyeCorrection = m_commonData.IsLabUser) == false)
                    bRedEyeCorrection = m_commonData.LocalConfig.AllowRedEyeCorrection;

                // The Format menu is cloned and filtered recursively, and the whole block is
                // skipped when no format item applies.
                MenuItem menuFormat = m_commonData.MainForm.miFormat.CloneMenu();

                if (EnableDisplayFormatMenuItems(menuFormat))
                {
                    cm.MenuItems.Add(@"-", delegate(object sender, EventArgs e)
                {
                });
                        menuFormat.Enabled = true;
                        cm.MergeMenu(menuFormat);

                    // On editable pages a Special submenu offers opacity, plus red-eye for a
                    // single selected image, unless any element is read-only. On other pages only
                    // the red-eye entry can appear, placed directly in the menu.
                    if (m_commonData.MainForm.CommonData.PageTemplate1.EditType == EditTypes.Editable)
                    {
                        if (!SelectedHasReadOnly())
                        {                            
                            cm.MenuItems.Add(@"-", delegate(object sender, EventArgs e)
                                {
                                });
                            MenuItem menu = new MenuItem(EffectUtils.SPECIAL);
                            menu.MenuItems.Add(EffectUtils.SPECIAL_OPACITY, delegate(object sender, EventArgs e)
                            {
                                m_commonData.MainForm.ShowElementOpacityDialog();
                            });

                            if (bRedEyeCorrection && m_commonData.MainForm.IsImageSelected() && m_commonData.MainForm.MouseUtils.SelectedElements.Count == 1)
                                menu.MenuItems.Add(EffectUtils.SPECIAL_RED_EYE, delegate(object sender, EventArgs e)
                                {
                                    m_commonData.MainForm.FixRedEye();
                                });

                            cm.MenuItems.Add(menu);
                        }                        
                    }
                    else
                    {
                        if (bRedEyeCorrection && m_commonData.MainForm.IsImageSelected() && m_commonData.MainForm.MouseUtils.SelectedElements.Count == 1)
                        {
                            cm.MenuItems.Add(@"-", delegate(object sender, EventArgs e)
                                {
                                });
                            cm.MenuItems.Add(EffectUtils.SPECIAL_RED_EYE, delegate(object sender, EventArgs e)
                            {
                                m_commonData.MainForm.FixRedEye();
                            });
                        }
                    }
                }
            }

            if (ShouldDisplayDesignMenuItem(m_commonData.MainForm.miColorCorrection))
            {
                if (cm.MenuItems.Count > 0)
                    cm.MenuItems.Add(@"-");

                cm.MenuItems.Add(m_commonData.MainForm.miColorCorrection.Text, delegate(object sender, EventArgs e)
                {
                    m_commonData.MainForm.CorrectImageColors();
                });
            }

            // The edit-mode choices depend on what every element has in common, tested in this
            // order. If all are pictures, Editable and Fixed are offered. If all are bitmaps or
            // stamps, Editable and ReadOnly. If all are text kinds, all three. A mixed selection
            // gets Editable only. For example, two BmpInstance elements give Editable and
            // ReadOnly.
            if (m_commonData.IsLabUser)
            {
                bool bVec = true;
                bool bRes = true;
                bool bText = true;
                foreach (TmplFileElement el in elements)
                {
                    if (!(el is PicInstance))
                        bVec = false;

                    if (!(el is BmpInstance) && !(el is StampInstance))
                        bRes = false;

                    if (!(el is RTFTextInstance) && !(el is TxtInstance) && !(el is HtmlTextInstance) && !(el is BarcodeInstance))
                        bText = false;
                }

                MenuItem miEditMode = new MenuItem();
                miEditMode.Text = ApplicationTexts.Global.Text(61145);

                if (bVec)
                {
                    miEditMode.MenuItems.Add(CreateSetEditTypeMenuItem(elements, ApplicationTexts.Global.Text(61146), EditTypes.Editable));
                    miEditMode.MenuItems.Add(CreateSetEditTypeMenuItem(elements, ApplicationTexts.Global.Text(61147), EditTypes.Fixed));
                }
                else if (bRes)
                {
                    miEditMode.MenuItems.Add(CreateSetEditTypeMenuItem(elements, ApplicationTexts.Global.Text(61146), EditTypes.Editable));
                    miEditMode.MenuItems.Add(CreateSetEditTypeMenuItem(elements, ApplicationTexts.Global.Text(61148), EditTypes.ReadOnly));
                }
                else if (bText)
                {
                    miEditMode.MenuItems.Add(CreateSetEditTypeMenuItem(elements, ApplicationTexts.Global.Text(61146), EditTypes.Editable));
                    miEditMode.MenuItems.Add(CreateSetEditTypeMenuItem(elements, ApplicationTexts.Global.Text(61147), EditTypes.Fixed));
                    miEditMode.MenuItems.Add(CreateSetEditTypeMenuItem(elements, ApplicationTexts.Global.Text(61148), EditTypes.ReadOnly));
                }
                else
                    miEditMode.MenuItems.Add(CreateSetEditTypeMenuItem(elements, ApplicationTexts.Global.Text(61146), EditTypes.Editable));

                cm.MenuItems.Add(@"-");
                cm.MenuItems.Add(miEditMode);
            }

            PicInstance detalisePicInstance = null;

            // The count test uses the elements argument, while the picture itself is read from the
            // current selection, so this relies on both describing the same click.
            if (elements.Count == 1 && m_commonData.MainForm.MouseUtils.SelectedElements[0] is PicInstance &&
                !string.IsNullOrEmpty((m_commonData.MainForm.MouseUtils.SelectedElements[0] as PicInstance).FileName))
            {
                detalisePicInstance = m_commonData.MainForm.MouseUtils.SelectedElements[0] as PicInstance;
            }

            if (detalisePicInstance != null)
            {
                // Inserting at index 0 and then 1 places the file-name entry and a separator ahead
                // of everything already built.
                cm.MenuItems.Add(0, this.CreatePictureMenuItem(detalisePicInstance));
                cm.MenuItems.Add(1, new MenuItem(@"-"));

                cm.MenuItems.Add(@"-", delegate(object sender, EventArgs e)
                    {
                    });

                cm.MenuItems.Add(CreateicturePropertiesMenuItem(detalisePicInstance));
            }

            return cm;
        }
        #endregion

        #region [Edit Text]
        /// <summary>
        /// Converts RTF to plain text through a temporary RichTextBox. The Rtf setter throws
        /// ArgumentException for input that is not valid RTF.
        /// </summary>
        private string GetPaintText(string rtfText)
        {
            RichTextBox rtb = new RichTextBox();
            rtb.Rtf = rtfText;

            return rtb.Text;
        }

        /// <summary>
        /// Lab users always receive the dialog's RTF. For other users editing stub text, the RTF is
        /// written back only when the trimmed plain text is non-empty and is not itself stub text,
        /// so an untouched or cleared placeholder keeps its original content.
        /// </summary>
        private void GetTextFromDlg(TextFormatDlgEx textDlgEx, RTFTextInstance element, bool bIsDefaultText)
        {
            if (m_commonData.IsLabUser)
            {
                element.Text = textDlgEx.RTFTextBlock_CPP;
            }
            else
            {
                string txt = textDlgEx.TextBlock.Trim();

                if (bIsDefaultText)
                {
                    if (!string.IsNullOrEmpty(txt) &&
                        !m_commonData.MainForm.AlbumIO.StubTexts.IsStubText(txt))
                        element.Text = textDlgEx.RTFTextBlock_CPP;
                }
                else
                    element.Text = textDlgEx.RTFTextBlock_CPP;
            }
        }

        /// <summary>
        /// Assumes the selected element is an RTFTextInstance. Any other type makes the cast throw.
        /// </summary>
        public void EditClickedRTFText()
        {
            RTFTextInstance rtfInstance = (RTFTextInstance)m_commonData.MainForm.MouseUtils.SelectedElement;
            EditRTFText(rtfInstance);
        }

        /// <summary>
        /// Keeps the preview delegate so that the same instance can be unsubscribed after the
        /// dialog closes.
        /// </summary>
        private System.EventHandler m_eventHandler;
        
        /// <summary>
        /// Takes a clone first so that a cancel can undo live previews. The Preview handler writes
        /// the dialog's text into the element and redraws on every preview. OK applies the final
        /// text. Cancel copies the clone back, but only when the element differs from it. Returns
        /// true only on OK.
        /// </summary>
        public bool EditRTFText(RTFTextInstance element)
        {
            bool bResult = false;

            RTFTextInstance clone = ((TmplFileElement)element).Clone() as RTFTextInstance;

            TextFormatDlgEx textDlgEx = TextFormatDlgEx.CreateDialog();
            textDlgEx.Database = m_commonData.DataBase;

            textDlgEx.AutoFontSize = element.AutoFont;

            bool bIsDefaultText = false;
            if (m_commonData.IsLabUser)
            {
                textDlgEx.RTFTextBlock_CPP = element.Text;
            }
            else
            {
                // For non-lab users, stub text is not loaded into the dialog, so the dialog opens
                // empty. The flag records this for GetTextFromDlg.
                if (!(bIsDefaultText = m_commonData.MainForm.AlbumIO.StubTexts.IsStubText(GetPaintText(element.Text))))
                   textDlgEx.RTFTextBlock_CPP = element.Text;
            }

            textDlgEx.ShowDynamicText = m_commonData.IsLabUser;
            textDlgEx.SegmentName = string.Empty;

            textDlgEx.IsAlbumEnvOnly = true;

            textDlgEx.Preview += m_eventHandler = delegate(object sender, EventArgs e)
            {
                element.AutoFont = textDlgEx.AutoFontSize;
                GetTextFromDlg(textDlgEx, element, bIsDefaultText);

                // Clears the cached preview bitmap so the next redraw renders the new text instead
                // of the old image.
                element.PreviweBitmap = null;
                m_commonData.MainForm.UpdateDisplayedSample();
            };

            // The undo step is pushed before the dialog opens, so it captures the state from
            // before any live preview.
            m_commonData.PageData1.AddUndo();
            if ((bResult = textDlgEx.ShowDialog() == DialogResult.OK))
            {
                element.AutoFont = textDlgEx.AutoFontSize;
                GetTextFromDlg(textDlgEx, element, bIsDefaultText);
                m_commonData.MainForm.UpdateDisplayedSample();
            }
            else
            {
                if (clone.CompareTo(element) == false)
                {
                    element.Copy(clone);
                    m_commonData.MainForm.UpdateDisplayedSample();
                }
            }
             
            textDlgEx.Preview -= m_eventHandler;
            return bResult;
        }

        /// <summary>
        /// Maps the template alignment to the WinForms value used for RichTextBox selections. Any
        /// value other than Left, Center or Right falls back to Center.
        /// </summary>
        private HorizontalAlignment A2A(TextAlignTypes alignment)
        {
            if (alignment == TextAlignTypes.TextAlignType_Left)
                return HorizontalAlignment.Left;
            else if (alignment == TextAlignTypes.TextAlignType_Center)
                return HorizontalAlignment.Center;
            else if (alignment == TextAlignTypes.TextAlignType_Right)
                return HorizontalAlignment.Right;

            return HorizontalAlignment.Center;
        }

        /// <summary>
        /// Stored texts use the two characters backslash and n as a line break. ToVisibleText
        /// replaces each with CRLF, so the stored text a\nb becomes two lines.
        /// </summary>
        private string m_standart_delim = "\r\n";
        private string m_delim = @"\n";

        private string ToVisibleText(string source)
        {
            return source.Replace(m_delim, m_standart_delim);
        }
        /// <summary>
        /// Only acts on barcode text. The undo step is pushed before the dialog opens, so a
        /// cancelled dialog still adds one. The page is refreshed only on OK.
        /// </summary>
        private void EditBarcodeElement(TxtInstance txtInstance)
        {
            if (txtInstance.Barcode)
            {
                AddTextDialog md = new AddTextDialog(m_commonData.DataBase, false, false, false, "");

                md.AllowEmptyText = true;

                md.Fonts = m_commonData.Fonts;
                md.EnableBarcode = true;
                m_commonData.PageData1.AddUndo();
                md.m_textEl = txtInstance;
                m_commonData.MainForm.picDisplayedPage1.Invalidate();

                if (md.ShowDialog() == DialogResult.OK)
                    m_commonData.MainForm.UpdateDisplayedSample();
            }
        }

        /// <summary>
        /// The font, alignment and colour are set as selection formatting before Text is assigned,
        /// and background colour is skipped when it is Empty or Transparent. SelectAll is called
        /// before the Rtf is read.
        /// </summary>
        private string TxtToRtf(TxtInstance txtElement)
        {
            RichTextBox rb = new RichTextBox();

            rb.Font = txtElement.Font;
            rb.SelectionFont = txtElement.Font;
            rb.SelectionAlignment = A2A(txtElement.Alignment);
            rb.SelectionColor = txtElement.ForeColor;
            if (txtElement.BackColor != Color.Empty && txtElement.BackColor != Color.Transparent)
                rb.SelectionBackColor = txtElement.BackColor;
            
            rb.Text = ToVisibleText(txtElement.Text);

            rb.SelectAll();
            return rb.Rtf;
        }

        /// <summary>
        /// Barcode text is sent to the barcode dialog. Other plain text is converted into an
        /// RTFTextInstance that copies the geometry in both pixel and real units, plus opacity,
        /// rotation, edit type and order.
        /// </summary>
        public void EditClickedText()
        {
            TxtInstance txtElement = (TxtInstance)m_commonData.MainForm.MouseUtils.SelectedElement;
            if (txtElement.Barcode)
            {
                EditBarcodeElement(txtElement);
                return;
            }

            RTFTextInstance element = new RTFTextInstance();
            element.Text = TxtToRtf(txtElement);
            element.AutoFont = txtElement.AutoFontSize;

            element.Left = txtElement.Left;
            element.Top = txtElement.Top;
            element.Width = txtElement.Width;
            element.Height = txtElement.Height;
            element.LeftReal = txtElement.LeftReal;
            element.TopReal = txtElement.TopReal;
            element.WidthReal = txtElement.WidthReal;
            element.HeightReal = txtElement.HeightReal;
            element.Opacity = txtElement.Opacity;
            element.Rotate = txtElement.Rotate;
            element.EditType = txtElement.EditType;
            element.Order = txtElement.Order;

            // The page element is replaced before the dialog opens, so the conversion to RTF stays
            // even if the edit is cancelled. A cancel restores only the RTF clone's content.
            m_commonData.PageTemplate1.Elements.Remove(txtElement);
            m_commonData.PageTemplate1.Elements.Add(element);

            EditRTFText(element);
        }

        #endregion

        #region [HTML Text Support]
        /// <summary>
        /// Read-only HTML elements are not edited. An undo step and a redraw happen only when the
        /// editor returns text that differs from the current text.
        /// </summary>
        public void EditClickedHtmlText()
        {
            HtmlTextInstance element = (HtmlTextInstance)m_commonData.MainForm.MouseUtils.SelectedElement;
            
            if (((TmplFileElement)element).EditType == EditTypes.ReadOnly)
                return;
            
            string oldText = element.Text;

            if (EditHtmlText(ref oldText))
            {
                if (oldText.CompareTo(element.Text) != 0)
                {
                    m_commonData.PageData1.AddUndo();
                    element.Text = oldText;
                    m_commonData.MainForm.UpdateDisplayedSample();
                }
            }
        }

        /// <summary>
        /// Starts the editor with empty text and adds an element only if it returns something. The
        /// element goes at the top-left of the page. Its width is a quarter of the page width,
        /// computed with integer division after truncating SizeX: 30.5 gives 30 / 4 = 7. Its height
        /// is width divided by 1.33, about 5.26.
        /// </summary>
        public void AddClickedHtmlText()
        {
            TemplateFileSingle _page = m_commonData.PageTemplate1;

            string htmlText = string.Empty;

            if (EditHtmlText(ref htmlText))
            {
                HtmlTextInstance element = new HtmlTextInstance();
                element.Text = htmlText;
                double ratio = 1.33;

                element.LeftReal = 0;
                element.TopReal = 0;
                element.WidthReal = (int)_page.SizeX / 4;
                element.HeightReal = element.WidthReal / ratio;

                element.Left = m_commonData.MainForm.AlbumIO.ToPixelW(element.LeftReal, _page.SizeX, false);
                element.Top = m_commonData.MainForm.AlbumIO.ToPixelH(element.TopReal, _page.SizeY, false);
                element.Width = m_commonData.MainForm.AlbumIO.ToPixelW(element.WidthReal, _page.SizeX, false);
                element.Height = m_commonData.MainForm.AlbumIO.ToPixelH(element.HeightReal, _page.SizeY, false);
                // Order equal to the current element count puts the new element last.
                // BringToFrontReadonlyElemets then re-orders read-only elements ahead of it.
                element.Order = _page.Elements.Count;

                m_commonData.PageData1.AddUndo();
                _page.Elements.Add(element);

                GeneralUtils.BringToFrontReadonlyElemets(_page);
                m_commonData.MainForm.UpdateDisplayedSample();
            }
        }
        
        /// <summary>
        /// Copies the text to unmanaged UTF-16 memory and calls the native editor. A zero result
        /// returns false and leaves htmlText unchanged. Otherwise the result is copied into
        /// htmlText and released through the native free function. Exceptions are reported via
        /// GeneralUtils.OnException and give false.
        /// </summary>
        private bool EditHtmlText(ref string htmlText)
        {
            bool bSuccess = false;
            IntPtr lpzsText =  IntPtr.Zero;
            
            try
            {
                IntPtr ptrInput =  IntPtr.Zero;
                ptrInput = Marshal.StringToHGlobalUni(htmlText);
                
                
                if ((bSuccess = (lpzsText = HtmlTextCore_EditHtmlText(ptrInput)) != IntPtr.Zero) == true)
                {
                    Marshal.FreeHGlobal(ptrInput);
                    
                    htmlText = Marshal.PtrToStringUni(lpzsText);
                                       
                    HtmlTextCore_FreeHtmlText(lpzsText);
                }
            }
            catch (Exception ex)
            {
                GeneralUtils.OnException(ex);
                bSuccess = false;
            }

            return bSuccess;
        }

        #endregion
        
        #region [BarCode Support]

        /// <summary>
        /// Edits a temporary TxtInstance built from the barcode's settings, so cancelling leaves
        /// the element untouched. Unlike EditBarcodeElement, the undo step is pushed only on OK,
        /// right before the values are copied back.
        /// </summary>
        public void EditClickedBarcode()
        {
            BarcodeInstance element = (BarcodeInstance)m_commonData.MainForm.MouseUtils.SelectedElement;

            if (((TmplFileElement)element).EditType == EditTypes.ReadOnly)
                return;

            TxtInstance txtElement = new TxtInstance();
            txtElement.Barcode = true;
            txtElement.Text = element.Value;
            txtElement.BarcodeType = element.BarcodeType;
            txtElement.ForeColor = element.BarcodeForeColor;
            txtElement.BackColor = element.BarcodeBackColor;
            txtElement.BarcodeAutoWidth = element.AutoWidth;
            txtElement.BarcodeAutoWidthZoom = element.ZoomFactor;
            txtElement.Rotate = element.Rotate;

            m_textDlg = new AddTextDialog(m_commonData.DataBase, false, false, false, "");
            m_textDlg.AllowEmptyText = true;
            m_textDlg.Fonts = m_commonData.Fonts;
            m_textDlg.EnableBarcode = true;
            m_textDlg.m_textEl = txtElement;
            m_commonData.MainForm.picDisplayedPage1.Invalidate();

            if (m_textDlg.ShowDialog() == DialogResult.OK)
            {
                m_commonData.PageData1.AddUndo();
                element.Value = txtElement.Text;
                element.BarcodeType = txtElement.BarcodeType;
                element.BarcodeForeColor = txtElement.ForeColor;
                element.BarcodeBackColor = txtElement.BackColor;
                element.AutoWidth  = txtElement.BarcodeAutoWidth;
                element.ZoomFactor = txtElement.BarcodeAutoWidthZoom;
                element.Rotate = txtElement.Rotate;

                m_commonData.MainForm.UpdateDisplayedSample();
            }
        }
        #endregion

        #region [Image]
        /// <summary>
        /// Copies the decoded image into a new Bitmap before closing the stream, because an Image
        /// read with FromStream needs its stream kept open. A missing path or any load failure
        /// gives null. The caller owns the returned bitmap.
        /// </summary>
        private System.Drawing.Image LoadImage(string imagePath)
        {
            System.Drawing.Image img = null;

            if (!string.IsNullOrEmpty(imagePath) && File.Exists(imagePath))
            {
                FileStream stream = null;
                try
                {
                    stream = new FileStream(imagePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    using (Image loaded = Image.FromStream(stream))
                        img = new Bitmap(loaded);
                }
                catch
                {
                    img = null;
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Close(); stream.Dispose();
                    }
                }
            }            
            return img;
        }
        /// <summary>
        /// Opens the manual crop dialog on the selected picture's thumbnail file. It stops when the
        /// element is not a picture, has no file, or the thumbnail is missing or cannot be loaded.
        /// </summary>
        public void CropClickedImage()
        {
            if (m_commonData.MainForm.MouseUtils.SelectedElement is PicInstance)
            {
                PicInstance pi = m_commonData.MainForm.MouseUtils.SelectedElement as PicInstance;

                if (pi.FileName != string.Empty)
                {
                    // The crop is edited against the thumbnail in the order's thumbs folder, not
                    // against the original image file.
                    string imagePath = Path.Combine(FileAlbumOrder.GetAlbumThumbsFolder(m_commonData.LocalConfig.BaseFolder, m_commonData.AlbumOrderData.OrderData.Number), pi.FileName);
                    if (File.Exists(imagePath))
                    {
                        // The resolved auto-trim is stored back into the picture before cropping,
                        // so this change remains even if the dialog is cancelled.
                        pi.Trim = AlbumActionsManager.GetRealAutoTrim(pi);

                        double cropLeft = 0.0;
                        double cropTop = 0.0;
                        double cropRight = 0.0;
                        double cropBottom = 0.0;
                        bool bHF = false;
                        bool bVF = false;

                        int index = -1;

                        // Stored crop values are percentages and are divided by 100 into
                        // fractions. If several crop actions exist, the last one wins. Flip flags
                        // are collected from every action.
                        for (int i = 0; i < pi.Actions.Count; i++)
                        {
                            if (ImageAction.GetCropParams(pi.Actions[i], ref cropLeft, ref cropTop, ref cropRight, ref cropBottom))
                            {
                                index = i;
                                cropLeft /= 100.0;
                                cropTop /= 100.0;
                                cropRight /= 100.0;
                                cropBottom /= 100.0;
                            }
                            ImageAction.GetFlipParam(pi.Actions[i], ref bHF, ref bVF);
                        }
                        // A crop found after position 0 is moved to the front with its values
                        // re-rounded to two decimals, and index becomes 0 so that later removal
                        // targets that entry.
                        if (index > 0)
                        {
                            pi.Actions.RemoveAt(index);
                            pi.Actions.Insert(index = 0, ImageAction.GetManualCropStr(Math.Round(100.0 * cropLeft, 2), Math.Round(100.0 * cropTop, 2), Math.Round(100.0 * cropRight, 2), Math.Round(100.0 * cropBottom, 2)));
                        }

                        System.Drawing.Image img = LoadImage(imagePath);
                        if (img == null)
                            return;
                        // For Fit, the crop is widened so that the visible part matches the
                        // placeholder's aspect ratio. Example: a 1000×800 image with no crop in a
                        // 10×5 placeholder has 0.8 > 0.5, so Y becomes 500, delta is 150, and top
                        // and bottom each grow by 150/800 = 0.1875.
                        if (pi.Trim == AutoTrimTypes.Fit)
                        {
                            int _imgValidPart_X = (int)(img.Width * (1 - cropLeft - cropRight));
                            int _imgValidPart_Y = (int)(img.Height * (1 - cropTop - cropBottom));

                            if ((double)_imgValidPart_Y / (double)_imgValidPart_X > pi.HeightReal / pi.WidthReal)
                            {
                                int _tmp_imgValidPart_Y = _imgValidPart_Y;
                                _imgValidPart_Y = (int)(_imgValidPart_X * (pi.HeightReal / pi.WidthReal));
                                int y_delta = (_tmp_imgValidPart_Y - _imgValidPart_Y) / 2;
                                cropTop += (double)y_delta / (double)(img.Height);
                                cropBottom += (double)y_delta / (double)(img.Height);
                            }
                            else
                            {
                                int _tmp_imgValidPart_X = _imgValidPart_X;
                                _imgValidPart_X = (int)(_imgValidPart_Y / (pi.HeightReal / pi.WidthReal));
                                int x_delta = (_tmp_imgValidPart_X - _imgValidPart_X) / 2;
                                cropLeft += (double)x_delta / (double)(img.Width);
                                cropRight += (double)x_delta / (double)(img.Width);
                            }
                        }
                        ManualCropDlg dlg = new ManualCropDlg(img, (float)cropLeft, (float)cropTop, (float)cropRight, (float)cropBottom, bHF, bVF);

                        dlg.PicturePlaceHolderSize = new SizeF((float)(pi.WidthReal), (float)(pi.HeightReal));
                        dlg.PictureAutoTrim = pi.Trim;

                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // The undo step is pushed on any OK, even when no crop value changed
                            // enough to be saved.
                            m_commonData.PageData1.AddUndo();

                            // A new crop is saved only when at least one side moved by more than
                            // 0.01, which is one percent of the image. It replaces the old entry
                            // and is inserted at the front in percent, rounded to two decimals,
                            // and then the print-quality warning check runs.
                            if (Math.Abs(dlg.CropLeft - cropLeft) > 0.01 ||
                                Math.Abs(dlg.CropTop - cropTop) > 0.01 ||
                                Math.Abs(dlg.CropRight - cropRight) > 0.01 ||
                                Math.Abs(dlg.CropBottom - cropBottom) > 0.01)
                            {
                                if (index != -1)
                                    pi.Actions.RemoveAt(index);

                                pi.Actions.Insert(0, ImageAction.GetManualCropStr(Math.Round(100 * dlg.CropLeft, 2), Math.Round(100 * dlg.CropTop, 2), Math.Round(100 * dlg.CropRight, 2), Math.Round(100 * dlg.CropBottom, 2)));

                                m_commonData.PaintUtils.CheckIfShouldWarnForPrint(m_commonData.PageTemplate1, m_commonData, pi);
                                m_commonData.MainForm.UpdateDisplayedSample();
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
