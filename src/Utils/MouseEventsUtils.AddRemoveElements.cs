/*
 * Adds, removes, pastes, restacks and describes elements on the page shown in picDisplayedPage1,
 * as one part of the partial MouseEventsUtils class. Clipart goes through a file dialog whose
 * FileOk handler checks the image. CopyClipart then stores the file in the page folder, reusing an
 * identical copy if one is there, and AddClipartByScreenPosition sizes and places it. Text
 * elements come from one of two dialogs. Each path that changes a page records undo through
 * PageData1.AddUndo before or as it edits, appends the element with Order equal to the element
 * count, reorders read-only elements and then selects the new element. Removal and paste keep the
 * main form's image-usage counts in step for PicInstance elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.IO;
using System.Globalization;

using TelbeLia.Utilities;
using TelbeLia.Files;
using TelbeLia.Objects;

namespace AlbumMaker.Utils
{
    public partial class MouseEventsUtils
    {
        #region Element Add

        #region Add Image Element
        /// <summary>
        /// Opens a picture picker and adds the chosen file as clipart. The FileOk handler can veto
        /// the choice, so the dialog only returns OK for a file that passed the checks below.
        /// </summary>
        public void AddClipArt()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.RestoreDirectory = true;
            dlg.Filter = ApplicationTexts.Global.Text(55035) + " (*.JPG;*.JPEG;*.BMP;*.PNG)|*.JPG;*.JPEG;*.BMP;*.PNG";
            dlg.Multiselect = false;
            dlg.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
            // Setting e.Cancel in FileOk keeps the dialog open rather than closing it, so the user
            // can pick another file after the error message.
            dlg.FileOk += delegate(object sender, System.ComponentModel.CancelEventArgs e)
            {
                string ext = Path.GetExtension(dlg.FileName);
                if (0 == string.Compare(ext, ".jpg", true, CultureInfo.InvariantCulture) ||
                    0 == string.Compare(ext, ".jpeg", true, CultureInfo.InvariantCulture) ||
                    0 == string.Compare(ext, ".bmp", true, CultureInfo.InvariantCulture))
                {
                    int iFormat = 0;
                    bool hasA = false;
                    // The assignment inside the condition cancels at once when IsImageFile fails;
                    // the format checks below run only when it succeeds.
                    if (!(e.Cancel = !IsImageFile(dlg.FileName,
                        ref iFormat, ref hasA)))
                    {
                        // JPEG and BMP files pass only when IsImageFile reports format code 3 or
                        // 1; any other code keeps the dialog open.
                        e.Cancel = iFormat != 3 && 1 != iFormat;
                    }
                }
                else if (0 == string.Compare(ext, ".png", true, CultureInfo.InvariantCulture))
                {
                    int iFormat = 0;
                    bool hasA = false;
                    if (!(e.Cancel = !IsImageFile(dlg.FileName,
                        ref iFormat, ref hasA)))
                    {
                        // A PNG must report format code 4 and also have hasA set; if either fails,
                        // the choice is cancelled.
                        if (!(e.Cancel = 4 != iFormat))
                        {
                            e.Cancel = !hasA;
                        }
                    }
                }
                else
                {
                    e.Cancel = true;
                }

                // One shared message covers every rejection: a wrong extension, an unreadable file
                // or a format that fails the checks.
                if (e.Cancel)
                {
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(9014),
                        ApplicationTexts.Global.Text(2));
                }
            };

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                AddClipArt(dlg.FileName);
            }
        }

        /// <summary>
        /// Compares two files first by length and then byte by byte, stopping at the first
        /// difference. Any exception, such as a missing file, gives false.
        /// </summary>
        bool IsSameFile(string x, string y)
        {
            bool ret = false;

            try
            {
                FileInfo fiLeft = new FileInfo(x);
                FileInfo fiRight = new FileInfo(y);
                if (ret = fiLeft.Length == fiRight.Length)
                {
                    FileStream streamLeft = fiLeft.OpenRead();
                    FileStream streamRight = fiRight.OpenRead();
                    if (ret = streamLeft.Length == streamRight.Length)
                    {
                        while (true)
                        {
                            // The loop only tests the left stream for its end; this holds for both
                            // because the lengths were checked as equal just before.
                            if (streamLeft.Length == streamLeft.Position)
                            {
                                break;
                            }
                            if (ret = streamLeft.ReadByte() == streamRight.ReadByte())
                            {
                                continue;
                            }
                            break;
                        }
                    }
                    streamLeft.Close();
                    streamRight.Close();
                }
            }
            catch
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Gives true only for arrays of equal length with equal bytes at every index; two empty
        /// arrays compare equal. A null argument throws inside the try and yields false.
        /// </summary>
        bool IsSameData(byte[] left, byte[] right)
        {
            bool ret = false;
            try
            {
                if (ret = left.Length == right.Length)
                {
                    for (int index = 0, count = left.Length; index < count; index++)
                    {
                        if (!(ret = left[index] == right[index]))
                        {
                            break;
                        }
                    }
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Puts the source image in the page folder under a numbered "mpClipart" name and returns
        /// that path through dstClipatrPath. If a file with the same extension and identical bytes
        /// is already there, its path is reused and nothing is copied. Returns false only when the
        /// copy itself fails; reading the source is outside any try, so that exception reaches the
        /// caller.
        /// </summary>
        bool CopyClipart(string srcClipatrPath, string albumPageFolder, ref string dstClipatrPath)
        {
            bool ret = true;

            const string clipartBaseName = "mpClipart";
            byte[] leftClipart = File.ReadAllBytes(srcClipatrPath);
            string extClipart = Path.GetExtension(srcClipatrPath);
            int maxClipartNumber = 0;
            bool needToCopy = true;
            string[] delimiters = new string[] { "_" };

            // Each match is used twice: to find the highest number in use and to look for an
            // identical file to reuse.
            string[] clipartFiles = Directory.GetFiles(albumPageFolder, clipartBaseName + "*.*");
            for (int clipartIndex = 0; clipartIndex < clipartFiles.Length; clipartIndex++)
            {
                try
                {
                    // The number is the last underscore-separated part of the name:
                    // "mpClipart_0007" splits into "mpClipart" and "0007", giving 7. Names whose
                    // last part does not parse are skipped, and Max with the starting 0 ignores
                    // negative numbers.
                    string[] modifiers = Path.GetFileNameWithoutExtension(clipartFiles[clipartIndex]).Split(
                        delimiters, System.StringSplitOptions.RemoveEmptyEntries);
                    int number = int.MinValue;
                    if(int.TryParse(modifiers[modifiers.Length - 1], out number))
                    {
                        maxClipartNumber = System.Math.Max(maxClipartNumber, number);
                    }
                }
                catch (Exception)
                { }
                // Contents are compared only when the extensions match, ignoring case, so
                // identical bytes under another extension still lead to a new copy.
                if (0 == string.Compare(extClipart, Path.GetExtension(clipartFiles[clipartIndex]), true, System.Globalization.CultureInfo.InvariantCulture))
                {
                    byte[] rightClipart = File.ReadAllBytes(clipartFiles[clipartIndex]);
                    if (IsSameData(leftClipart, rightClipart))
                    {
                        dstClipatrPath = clipartFiles[clipartIndex];
                        needToCopy = false;
                        break;
                    }
                }
            }

            if (needToCopy)
            {
                // Builds the next name from the highest number plus one, padded to four digits:
                // after "mpClipart_0004.png" comes "mpClipart_0005.png". The loop keeps counting
                // if that name already exists.
                do {
                    string newClipatrName = string.Format("{0}{1}{2:0000}",
                        clipartBaseName, delimiters[0], ++maxClipartNumber);
                    newClipatrName = Path.ChangeExtension(newClipatrName, extClipart);
                    dstClipatrPath = Path.Combine(albumPageFolder, newClipatrName);
                } 
                while (File.Exists(dstClipatrPath));
            }

            if (needToCopy)
            {
                try
                {
                    // Overwrite is allowed but should not occur, since the loop above only stops
                    // on a name that does not exist.
                    File.Copy(srcClipatrPath, dstClipatrPath, true);
                    // Sets the attributes to Archive alone, which clears any read-only or hidden
                    // flag carried over from the source.
                    File.SetAttributes(dstClipatrPath, System.IO.FileAttributes.Archive);
                }
                catch (Exception ex)
                {
                    GeneralUtils.OnException(ex);
                    ret = false;
                }
            }

            return ret;
        }
        /// <summary>
        /// Reads the pixel width and height of an image file. Returns false on any load error,
        /// leaving width and height unchanged. The stream is opened read-only with FileShare.Read
        /// and is always closed in finally.
        /// </summary>
        private bool ReadImagePixelSize(string clipatrName, ref int width, ref int height)
        {
            bool ret = true;
            FileStream imageFileStream = null;
            try
            {
                //see this: http://msdn.microsoft.com/en-us/library/system.drawing.image.fromstream.aspx
                //reading from the following stream may be very slow
                Image image = Image.FromStream(imageFileStream = new FileStream(
                    clipatrName, FileMode.Open, FileAccess.Read, FileShare.Read));
                width = image.Width;
                height = image.Height;
            }
            catch (Exception)
            {
                ret = false;
            }
            finally
            {
                if (imageFileStream != null)
                {
                    imageFileStream.Close();
                }
            }
            return ret;
        }
        /// <summary>
        /// Creates a StampInstance for a clipart file already in the page folder, sized from the
        /// image's aspect ratio and centred on the pixel point cX, cY. It is then added to the
        /// template on top of the existing order and selected. Returns false without changing
        /// anything when the image cannot be read.
        /// </summary>
        private bool AddClipartByScreenPosition(string clipatrName, TemplateFileSingle templateFileSingle,
            AlbumPageType pageType, int cX, int cY)
        {
            bool ret = true;
            int width = 0;
            int height = 0;
            if (ret = ReadImagePixelSize(clipatrName, ref width, ref height))
            {
                bool isCover = GeneralUtils.IsAlbumCover(pageType);
                StampInstance image = new StampInstance();
                // Only the file name is stored, because CopyClipart has already put the file in
                // the page folder.
                image.Path = Path.GetFileName(clipatrName);
                double ratio = (double)width / (double)height;
                // The image is first sized to the page width times m_clipartSizeFraction. If the resulting
                // height is larger than the page height times the same factor, it is fitted to the
                // height instead. For example, with SizeX 20, SizeY 15 and factor 0.5, a 400x800
                // image (ratio 0.5) would be 10 wide and 20 high; 20 is more than 7.5, so it
                // becomes 7.5 high and 3.75 wide.
                double sideReal = templateFileSingle.SizeX * m_clipartSizeFraction;
                // Real sizes are rounded to four decimals, and the pixel sizes below are derived
                // from these rounded values, so both stay consistent.
                image.WidthReal = Math.Round(sideReal, 4);
                image.HeightReal = Math.Round(image.WidthReal / ratio, 4);

                if (image.HeightReal > templateFileSingle.SizeY * m_clipartSizeFraction)
                {
                    sideReal = templateFileSingle.SizeY * m_clipartSizeFraction;
                    image.HeightReal = Math.Round(sideReal, 4);
                    image.WidthReal = Math.Round(image.HeightReal * ratio, 4);
                }

                image.Width = m_commonData.MainForm.AlbumIO.ToPixelW(image.WidthReal, templateFileSingle.SizeX, isCover);
                image.Height = m_commonData.MainForm.AlbumIO.ToPixelH(image.HeightReal, templateFileSingle.SizeY, isCover);

                // Converts the requested centre to a left edge by subtracting half the pixel
                // width. The clamp then keeps LeftReal between 0 and SizeX minus WidthReal, so the
                // image cannot start left of the page or run past its right edge. TopReal is
                // clamped the same way.
                image.LeftReal = Math.Min(Math.Max(m_commonData.MainForm.AlbumIO.ToRealW(
                    cX - image.Width / 2, templateFileSingle.SizeX, isCover), 0),
                    templateFileSingle.SizeX - image.WidthReal);
                image.TopReal = Math.Min(Math.Max(m_commonData.MainForm.AlbumIO.ToRealH(cY - image.Height / 2,
                    templateFileSingle.SizeY, isCover), 0), templateFileSingle.SizeY - image.HeightReal);

                // Pixel positions are derived again from the clamped real values so that they
                // match what was stored.
                image.Left = m_commonData.MainForm.AlbumIO.ToPixelW(image.LeftReal, templateFileSingle.SizeX, isCover);
                image.Top = m_commonData.MainForm.AlbumIO.ToPixelH(image.TopReal, templateFileSingle.SizeY, isCover);

                m_controlMode = ControlMode.Select;
                // The undo snapshot is taken before the element is appended, so undo returns the
                // page to its state without it.
                m_commonData.PageData1.AddUndo();
                // Order equal to the current count places the new element above all others.
                // BringToFrontReadonlyElemets then reorders the template's read-only elements.
                image.Order = templateFileSingle.Elements.Count;
                templateFileSingle.Elements.Add(image);
                GeneralUtils.BringToFrontReadonlyElemets(templateFileSingle);
                ElementsListAddElement(image, m_selectedElements);
                m_dragType = DragType.None;
                m_controlMode = ControlMode.Select;
                SelectElement(image, true);
                m_commonData.MainForm.picDisplayedPage1.Invalidate();
                m_commonData.MainForm.UpdateDisplayedSample();
                UpdateControlCursors();
            }
            return ret;
        }
        /// <summary>
        /// Copies the file into the current page's folder and places it with
        /// AddClipartByScreenPosition at pixel point 0, 0, where the clamp keeps it within the
        /// page. Returns false if the file does not exist or the copy fails. Once the copy succeeds
        /// it returns true, whatever AddClipartByScreenPosition returns.
        /// </summary>
        public bool AddClipArt(string filePaht)
        {
            bool ret = false;
            if (ret = File.Exists(filePaht))
            {
                string albumPageFolder = GeneralUtils.GetPageFolder(m_commonData, m_commonData.Page1);
                string dstClipatrPath = string.Empty;
                if (ret = CopyClipart(filePaht, albumPageFolder, ref dstClipatrPath))
                {
                    AddClipartByScreenPosition(dstClipatrPath, m_commonData.PageData1.TemplateFileSingle,
                        GeneralUtils.GetAlbumPageType(m_commonData.AlbumOrderData, m_commonData.AlbumData.AlbumTypeData,
                        m_commonData.Page1), 0, 0);
                }
            }
            return ret;
        }
        #endregion
        
        #region Text Elements Add

        /// <summary>
        /// Divides by the number of inches in one centimetre to convert inches to centimetres,
        /// rounded to four decimals: 1 inch gives 2.54.
        /// </summary>
        static private float InchToCm(float x)
        {
            return (float)System.Math.Round(x / 0.39370078f, 4);
        }
        static private float ScreenPixelXToInch(int x)
        {
            // Pixels divided by the horizontal DPI give inches: 96 pixels at 96 DPI is 1 inch,
            // which ScreenPixelToCm turns into 2.54 cm.
            return (float)System.Math.Round(x / PaintUtils.DpiX, 4);
        }
        static private float ScreenPixelYToInch(int y)
        {
            return (float)System.Math.Round(y / PaintUtils.DpiY, 4);
        }
        /// <summary>
        /// Rounding happens at each step, to inches and then to centimetres, so the result can
        /// differ slightly from a single exact conversion.
        /// </summary>
        static private SizeF ScreenPixelToCm(Size size)
        {
            return new SizeF(InchToCm(ScreenPixelXToInch(size.Width)),
                InchToCm(ScreenPixelYToInch(size.Height)));
        }

        /// <summary>
        /// Adds a rich-text element through TextFormatDlgEx. The element is put on the page as soon
        /// as the dialog first previews, and it is resized on every preview so the user sees it
        /// live. On OK it is finalised and selected. On cancel or error, any previewed copy is
        /// taken off the page again.
        /// </summary>
        public void AddTextElementEx(bool onMousePoint)
        {
            m_controlMode = ControlMode.Select;
            m_dragType = DragType.None;
            m_controlMode = ControlMode.Select;
            SetCustorForAll(System.Windows.Forms.Cursors.Default);

            AlbumPageType pageType = GeneralUtils.GetAlbumPageType(m_commonData.AlbumOrderData,
                m_commonData.AlbumData.AlbumTypeData, m_commonData.Page1);

            TemplateFileSingle tmpl = m_commonData.PageTemplate1;
            bool isCover = GeneralUtils.IsAlbumCover(pageType);
            RTFTextInstance element = new RTFTextInstance();

            //get the right position
            int xCoord = 0;
            int yCoord = 0;

            if (onMousePoint)
            {
                Point point = m_commonData.MainForm.picDisplayedPage1.PointToClient(Control.MousePosition);
                xCoord = point.X;
                yCoord = point.Y;
            }
            else
            {
                // With no mouse point, the text starts three-eighths of the way across and halfway
                // down: for an 800 by 600 display that is 400 - 100 = 300 and 300.
                xCoord = m_commonData.MainForm.picDisplayedPage1.Width / 2 - 
                    m_commonData.MainForm.picDisplayedPage1.Width / 8;
                yCoord = m_commonData.MainForm.picDisplayedPage1.Height / 2;
            }

            element.LeftReal = m_commonData.MainForm.AlbumIO.ToRealW(
                xCoord, tmpl.SizeX, isCover);
            element.TopReal = m_commonData.MainForm.AlbumIO.ToRealH(
                yCoord, tmpl.SizeY, isCover);
            element.Left = m_commonData.MainForm.AlbumIO.ToPixelW(element.LeftReal, tmpl.SizeX, isCover);
            element.Top = m_commonData.MainForm.AlbumIO.ToPixelH(element.TopReal, tmpl.SizeY, isCover);

            //the dialog itself
            TextFormatDlgEx textDlgEx = TextFormatDlgEx.CreateDialog();
            textDlgEx.Database = m_commonData.DataBase;
            textDlgEx.ShowDynamicText = m_commonData.IsLabUser;
            textDlgEx.IsAlbumEnvOnly = true;
            textDlgEx.SegmentName = string.Empty;
            textDlgEx.SetText(string.Empty, new Font("Arial", 12F), System.Drawing.Color.Black, System.Drawing.Color.Empty,
                System.Windows.Forms.HorizontalAlignment.Center);
            // The handler is kept in m_eventHandler so that finally can unsubscribe this exact
            // delegate once the dialog closes.
            textDlgEx.Preview += m_eventHandler = delegate(System.Object sender, System.EventArgs e)
            {
                SizeF szRealF = ScreenPixelToCm(textDlgEx.TextAreaPixelSize);
                element.Width = m_commonData.MainForm.AlbumIO.ToPixelW(
                    element.WidthReal = szRealF.Width, tmpl.SizeX, isCover);
                element.Height = m_commonData.MainForm.AlbumIO.ToPixelH(
                    element.HeightReal = 1.2 * szRealF.Height, tmpl.SizeY, isCover);
                element.Text = textDlgEx.RTFTextBlock_CPP;
                element.AutoFont = textDlgEx.AutoFontSize;
                element.Selected = false;
                // Only the first preview inserts the element; later previews update the same
                // instance in place.
                if (tmpl.Elements.IndexOf(element) < 0)
                {
                    element.Order = tmpl.Elements.Count;
                    tmpl.Elements.Add(element);
                    GeneralUtils.BringToFrontReadonlyElemets(tmpl);
                }
                m_commonData.MainForm.UpdateDisplayedSample();
            };

            bool result = false;
            try
            {
                // result is set only when the dialog returns OK. An exception thrown by the dialog
                // leaves it false, which triggers the cleanup below.
                if (result = (textDlgEx.ShowDialog() == DialogResult.OK))
                {
                    element.Text = textDlgEx.RTFTextBlock_CPP;
                    element.AutoFont = textDlgEx.AutoFontSize;
                    element.Selected = true;
                    SizeF szRealF = ScreenPixelToCm(textDlgEx.TextAreaPixelSize);
                    element.Width = m_commonData.MainForm.AlbumIO.ToPixelW(
                        element.WidthReal = szRealF.Width, tmpl.SizeX, isCover);
                    element.Height = m_commonData.MainForm.AlbumIO.ToPixelH(
                        element.HeightReal = 1.2 * szRealF.Height, tmpl.SizeY, isCover);
                    m_commonData.PageData1.AddUndo();
                    // If a preview already inserted the element it is not added twice, but it is
                    // still selected below.
                    if (tmpl.Elements.IndexOf(element) < 0)
                    {
                        element.Order = tmpl.Elements.Count;
                        tmpl.Elements.Add(element);
                        GeneralUtils.BringToFrontReadonlyElemets(tmpl);
                        ElementsListAddElement(element, m_selectedElements);
                    }
                    SelectElement(element, true);
                    m_commonData.MainForm.UpdateDisplayedSample();
                }
            }
            catch (Exception ex)
            {
                GeneralUtils.OnException(ex);
            }
            finally
            {
                textDlgEx.Preview -= m_eventHandler;
            }

            // The cleanup runs on cancel or a dialog exception. It removes a previewed element and
            // clears the selection, or only refreshes the form if nothing was inserted.
            if (!result)
            {
                if (tmpl.Elements.IndexOf(element) >= 0)
                {
                    tmpl.Elements.Remove(element);
                    ClearSelected();
                    m_commonData.MainForm.UpdateDisplayedSample();
                }
                else
                {
                    m_commonData.MainForm.Refresh();
                }
            }
        }
        /// <summary>
        /// Adds a plain text element through AddTextDialog, which edits the TxtInstance passed in
        /// m_textEl. The element reaches the template only if the dialog returns OK; on cancel
        /// nothing is added and the method returns.
        /// </summary>
        public void AddTextElement(bool onMousePoint)
        {
            AddTextDialog dlg = new AddTextDialog(m_commonData.DataBase, false, false, false, string.Empty);
            dlg.EnableBarcode = false;
            dlg.Fonts = m_commonData.Fonts;
            dlg.AllowEmptyText = true;

            TxtInstance txt = new TxtInstance();

            AlbumPageType pageType = GeneralUtils.GetAlbumPageType(m_commonData.AlbumOrderData,
                m_commonData.AlbumData.AlbumTypeData, m_commonData.Page1);

            TemplateFileSingle tmpl = m_commonData.PageTemplate1;
            bool isCover = GeneralUtils.IsAlbumCover(pageType);

            // The default size is a quarter of the page width and a tenth of its height, cut to
            // whole units: SizeX 21 gives 5.25, stored as 5.
            txt.WidthReal = (int)(tmpl.SizeX / 4);
            txt.HeightReal = (int)(tmpl.SizeY / 10);

            txt.AutoFontSize = false;
            txt.Font = new Font("Arial", 12.0f);
            txt.Width = m_commonData.MainForm.AlbumIO.ToPixelW(
                txt.WidthReal, tmpl.SizeX, isCover);
            txt.Height = m_commonData.MainForm.AlbumIO.ToPixelH(
                txt.HeightReal, tmpl.SizeY, isCover);

            //get the right position
            int xCoord = m_commonData.MainForm.picDisplayedPage1.Width / 2 - 
                m_commonData.MainForm.picDisplayedPage1.Width / 8;
            int yCoord = m_commonData.MainForm.picDisplayedPage1.Height / 2;

            if (onMousePoint)
            {
                Point point = m_commonData.MainForm.picDisplayedPage1.PointToClient(Control.MousePosition);
                xCoord = point.X;
                yCoord = point.Y;
            }
            
            //set up the element
            txt.LeftReal = m_commonData.MainForm.AlbumIO.ToRealW(
                xCoord, tmpl.SizeX, isCover);
            txt.TopReal = m_commonData.MainForm.AlbumIO.ToRealH(
                yCoord, tmpl.SizeY, isCover);
            txt.Left = m_commonData.MainForm.AlbumIO.ToPixelW(txt.LeftReal, tmpl.SizeX, isCover);
            txt.Top = m_commonData.MainForm.AlbumIO.ToPixelH(txt.TopReal, tmpl.SizeY, isCover);

            //prepare for new element adding
            m_controlMode = ControlMode.Select;
            m_commonData.MainForm.UpdateDisplayedSample();
            m_dragType = DragType.None;
            m_controlMode = ControlMode.Select;
            UpdateControlCursors();

            dlg.m_textEl = txt;

            //wait for user's choise
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            //don't forget adding the object to list
            txt.Order = tmpl.Elements.Count;
            tmpl.Elements.Add(txt);
            GeneralUtils.BringToFrontReadonlyElemets(tmpl);
            ElementsListAddElement(txt, m_selectedElements);
            SelectElement(txt, true);
            m_commonData.MainForm.UpdateDisplayedSample();
        }
        #endregion
        #endregion

        #region Remove Elements
        /// <summary>
        /// Removes one element only if its edit type is RemovableEditable or Editable, and returns
        /// false otherwise. Returns true even when the element is not in the template, in which
        /// case nothing is changed.
        /// </summary>
        private bool RemoveElement(TmplFileElement theElement, TemplateFileSingle templateFileSingle, int pageIndex)
        {
            if (EditTypes.RemovableEditable != theElement.EditType && EditTypes.Editable != theElement.EditType)
            {
                return false;
            }

            if (templateFileSingle.Elements.Contains(theElement))
            {
                // Picture elements first report one usage of their file on this page to
                // RemoveImageUsage, matching the AddImageUsage call made when pasting.
                if (theElement is PicInstance)
                {
                    m_commonData.MainForm.RemoveImageUsage((theElement as PicInstance).FileName,
                        1, pageIndex);
                }
                // The template-level removal is delegated to the two-argument overload.
                RemoveElement(templateFileSingle, theElement);
            }
            return true;
        }
        /// <summary>
        /// Removes each element in turn without confirmation or undo; elements that cannot be
        /// removed are skipped silently.
        /// </summary>
        public void RemoveElements(ArrayList elements, TemplateFileSingle templateFileSingle, int pageIndex)
        {
            foreach (TmplFileElement element in elements)
            {
                RemoveElement(element, templateFileSingle, pageIndex);
            }
        }
        /// <summary>
        /// Removal driven by the user, with checks run in order: the page itself must be
        /// RemovableEditable, then the user must confirm, then every element must be removable. All
        /// of these are checked before anything changes, so a refusal leaves the page untouched.
        /// One undo snapshot covers the whole removal. An empty list passes every check and still
        /// records undo.
        /// </summary>
        public bool RemoveElements(ArrayList elements)
        {
            if (EditTypes.RemovableEditable != m_commonData.PageTemplate1.EditType)
            {
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(55023));
                return false;
            }

            if (DialogResult.Yes != CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10290),
                ApplicationTexts.Global.Text(3), MessageBoxButtons.YesNo))
            {
                return false;
            }

            foreach (TmplFileElement element in elements)
            {
                if (EditTypes.RemovableEditable == element.EditType || EditTypes.Editable == element.EditType)
                {
                    continue;
                }
                CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(10303), ApplicationTexts.Global.Text(13));
                return false;
            }

            m_commonData.PageData1.AddUndo();

            foreach (TmplFileElement element in elements)
            {
                RemoveElement(element, m_commonData.PageTemplate1, m_commonData.Page1);
            }
            ElementsListRemoveElements(elements);
            m_commonData.MainForm.UpdateDisplayedSample();
            m_commonData.MainForm.picDisplayedPage1.Refresh();
            return true;
        }
        /// <summary>
        /// The selection list is passed straight to RemoveElements and then emptied, whether or not
        /// the user confirmed or the removal was allowed.
        /// </summary>
        public void RemoveSelectedElements()
        {
            if (m_selectedElements.Count > 0)
            {
                RemoveElements(m_selectedElements);
                m_selectedElements.Clear();
                m_commonData.MainForm.picDisplayedPage1.Refresh();
            }
        }
        #endregion

        #region Edit Elements
        #region Duplicate, Copy, Paste
        /// <summary>
        /// Returns a clone only for the seven element types listed below; any other type gives
        /// null, which PasteElement treats as nothing to paste.
        /// </summary>
        public TmplFileElement DuplicateElement(TmplFileElement origElem)
        {
            TmplFileElement retElem = null;
            if (
                origElem.Type == TelbeLia.Files.TmplFileElement.ElTypes.Picture ||
                origElem.Type == TelbeLia.Files.TmplFileElement.ElTypes.ImageFrame ||
                origElem.Type == TelbeLia.Files.TmplFileElement.ElTypes.ImageFrameDynamic ||
                origElem.Type == TelbeLia.Files.TmplFileElement.ElTypes.Bitmap ||
                origElem.Type == TelbeLia.Files.TmplFileElement.ElTypes.RTFText ||
                origElem.Type == TelbeLia.Files.TmplFileElement.ElTypes.Stamp ||
                origElem.Type == TelbeLia.Files.TmplFileElement.ElTypes.Barcode
                )
            {

                retElem = (TmplFileElement)origElem.Clone();

            }
            return retElem;
        }
        /// <summary>
        /// Pastes a clone of origElem at pixel point left, top on the current page and returns it,
        /// or returns null if it could not be pasted. The clone gets the original's real size and
        /// is made removable. Clipart not known to the toolbox is written into the page folder from
        /// the bytes kept in m_copiedElementsData. Picture clones add one usage of their file.
        /// </summary>
        public TmplFileElement PasteElement(TmplFileElement origElem, int left, int top)
        {
            TemplateFileSingle templateFileSingle = m_commonData.PageTemplate1;
            string albumPageFolder = GeneralUtils.GetPageFolder(m_commonData, m_commonData.Page1);

            TmplFileElement retElem = null;
            if ((retElem = DuplicateElement(origElem)) != null)
            {
                AlbumPageType pageType = GeneralUtils.GetAlbumPageType(
                    m_commonData.AlbumOrderData, m_commonData.AlbumData.AlbumTypeData, m_commonData.Page1);
                bool isCover = GeneralUtils.IsAlbumCover(pageType);

                retElem.LeftReal = m_commonData.MainForm.AlbumIO.ToRealW(left, templateFileSingle.SizeX, isCover);
                retElem.TopReal = m_commonData.MainForm.AlbumIO.ToRealH(top, templateFileSingle.SizeY, isCover);
                // The pixel position is kept exactly as given instead of being derived again from
                // the real values, so the paste lands where requested.
                retElem.Left = left;
                retElem.Top = top;

                retElem.WidthReal = origElem.WidthReal;
                retElem.HeightReal = origElem.HeightReal;
                retElem.Width = m_commonData.MainForm.AlbumIO.ToPixelW(retElem.WidthReal, templateFileSingle.SizeX, isCover);
                retElem.Height = m_commonData.MainForm.AlbumIO.ToPixelH(retElem.HeightReal, templateFileSingle.SizeY, isCover);

                // Every pasted copy becomes RemovableEditable, whatever the original's edit type,
                // so it can always be deleted later.
                retElem.EditType = EditTypes.RemovableEditable;

                m_controlMode = ControlMode.Select;
                if (retElem is BmpInstance || retElem is StampInstance)
                {
                    string clipatrName = (retElem as BmpInstance).Path;
                    if (clipatrName == string.Empty)
                    {
                        return null;
                    }
                    // Clipart the toolbox already holds needs no file work. Otherwise the bytes
                    // saved at copy time must exist; without them the paste is dropped and null is
                    // returned.
                    if (!m_commonData.MainForm.m_toolBoxUtil.ContainsClipart(clipatrName))
                    {
                        if (m_copiedElementsData.ContainsKey((retElem as BmpInstance).Path))
                        {
                            if (m_copiedElementsData[(retElem as BmpInstance).Path] is byte[])
                            {
                                byte[] leftClipart = m_copiedElementsData[(retElem as BmpInstance).Path] as byte[];
                                 
                                clipatrName = Path.Combine(albumPageFolder, clipatrName);
                                bool needToCopy = true;
                                // A different file already under this name starts a search for a
                                // free name. For example, if "flower.png" in the folder differs,
                                // the code tries "cliparat (1).png", "cliparat (2).png" and so on,
                                // keeping the extension. It stops at the first name not in use, or
                                // at a file with identical bytes, which is then reused without
                                // writing.
                                if (File.Exists(clipatrName) && !IsSameData(leftClipart, File.ReadAllBytes(clipatrName)))
                                {
                                    string newName = "cliparat";
                                    string ext = Path.GetExtension(clipatrName);
                                    int number = 1;
                                    while (File.Exists(clipatrName))
                                    {
                                        if (IsSameData(leftClipart, File.ReadAllBytes(clipatrName)))
                                        {
                                            needToCopy = false;
                                            break;
                                        }
                                        string newNameTmp = string.Format("{0} ({1})", newName, number++);
                                        newNameTmp = Path.ChangeExtension(newNameTmp, ext);
                                        clipatrName = Path.Combine(albumPageFolder, newNameTmp);
                                    }
                                    (retElem as BmpInstance).Path = Path.GetFileName(clipatrName);
                                }
                                if (needToCopy)
                                {
                                    try
                                    {
                                        // A failed write drops the paste; nothing has been added
                                        // to the template at this point.
                                        File.WriteAllBytes(clipatrName, leftClipart);
                                    }
                                    catch
                                    {
                                        return null;
                                    }
                                }
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                else if (retElem is PicInstance)
                {
                    m_commonData.MainForm.AddImageUsage((retElem as PicInstance).FileName,
                        1, m_commonData.Page1);
                }

                // The print check runs before the clone is added to the template.
                m_commonData.PaintUtils.CheckIfShouldWarnForPrint(templateFileSingle, m_commonData, retElem);

                retElem.Order = templateFileSingle.Elements.Count;
                templateFileSingle.Elements.Add(retElem);
                GeneralUtils.BringToFrontReadonlyElemets(templateFileSingle);
                ElementsListAddElement(retElem, m_selectedElements);
                m_dragType = DragType.None;
                m_controlMode = ControlMode.Select;
                SelectElement(retElem, true);
                m_commonData.MainForm.UpdateDisplayedSample();
                UpdateControlCursors();
            }
            return retElem;
        }
        #endregion

        #region Move To Front/Back; Forward/Backward
        /// <summary>
        /// Applies a restacking operation to the single selected element and records undo first.
        /// Returns false without changes when zero or more than one element is selected. Read-only
        /// elements are reordered again afterwards, so the move cannot change their place.
        /// </summary>
        private bool MoveSelectedElement(MoveElementDelegate moveElementDelegate)
        {
            bool ret = false;
            if (ret = (m_selectedElements.Count == 1))
            {
                m_commonData.PageData1.AddUndo();
                moveElementDelegate((TemplateFileSingle)m_commonData.PageTemplate1, (TmplFileElement)m_selectedElements[0]);
                GeneralUtils.BringToFrontReadonlyElemets(m_commonData.PageTemplate1);
                // The element list is rebuilt from the new template order so it matches the new
                // stacking.
                ElementsListUpdateElements(m_commonData.PageTemplate1.Elements, m_selectedElements);
            }
            return ret;
        }
        public bool BringToFrontSelectedElement()
        {
           return MoveSelectedElement(new MoveElementDelegate(GeneralUtils.BringToFront));
        }
        public bool SendToBackSelectedElement()
        {
            return MoveSelectedElement(new MoveElementDelegate(GeneralUtils.SendToBack));
        }
        public bool MoveForwardSelectedElement()
        {
            return MoveSelectedElement(new MoveElementDelegate(GeneralUtils.MoveForward));
        }
        public bool MoveBackwardSelectedElements()
        {
            return MoveSelectedElement(new MoveElementDelegate(GeneralUtils.MoveBackward));
        }
        #endregion

        /// <summary>
        /// Shows a semi-transparent tip with the element's real position, size and rotation. The
        /// tip is created on first use with the configured unit and reused after that.
        /// </summary>
        private void ElementTipShow(TmplFileElement element)
        {
            if (m_helper == null)
            {
                m_helper = new ElementPropertiesTipFrm(m_commonData.ConfigData.Unit);
            }

            // The tip sits 20 pixels left of the element and its own height plus 20 above it: an
            // element at 100, 50 with an 80 pixel tip gives 80, -50 before conversion to screen
            // coordinates.
            Point pos = new Point(element.Left, element.Top);
            pos.X -= 20;
            pos.Y -= m_helper.Height + 20;
            pos = m_commonData.MainForm.picDisplayedPage1.PointToScreen(pos);
            // The screen position is clamped so that the whole tip stays within the working area
            // and never at a negative coordinate.
            pos.X = Math.Max(0, Math.Min(pos.X, SystemInformation.WorkingArea.Width - m_helper.Width));
            pos.Y = Math.Max(0, Math.Min(pos.Y, SystemInformation.WorkingArea.Height - m_helper.Height));
            m_helper.Location = pos;
            m_helper.Opacity = 0.8;

            m_helper.ElementLocation = new PointF((float)element.LeftReal, (float)element.TopReal);
            m_helper.ElementSize = new SizeF((float)element.WidthReal, (float)element.HeightReal);
            m_helper.ElementRotate = element.Rotate;
            m_helper.Show();
        }

        /// <summary>
        /// Gives false when no tip has been created yet.
        /// </summary>
        private bool ElementTipIsVisible()
        {
            return (m_helper != null) && m_helper.Visible;
        }

        #endregion
    }
}
