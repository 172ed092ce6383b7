/*
 * Sizes pages and images for the screen, judges whether pictures, backgrounds and texts will print
 * well, and draws the page-editing overlays on the displayed page box. Physical sizes in
 * centimetres become pixels through the desktop DPI, which is read once and cached, and through
 * the zoom percent in CommonData. The CheckIfShouldWarn... methods compare an image's pixel count
 * with the pixels needed at the configured low and medium DPI, and store the result in each
 * element's WarnForPrint. PaintDisplayedPage later only reads those stored values when it draws
 * warning icons, next to spread lines, GDI margin outlines, lock overlays and the page border.
 * Static fields hold shared pens, colours and the DPI cache, while each instance loads its own
 * warning icons, lock bitmaps and the image attributes used to draw the locks.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Reflection;

using TelbeLia;
using TelbeLia.Utilities;
using TelbeLia.Objects;
using TelbeLia.Files;

namespace AlbumMaker.Utils
{
    public class PaintUtils
    {
        public static int PANEL_PAGE_MARGIN = 30;

        public static int m_resizeHandlePixelSize = 8;
        /// <summary>
        /// Both selection pens below are built from this width when the type is initialised, so
        /// changing the field later does not change those pens.
        /// </summary>
        public static int m_selectionBorderPixelWidth = 2;

        /// <summary>
        /// Alpha 100 out of 255 makes this grey semi-transparent, so selection outlines drawn with
        /// it let the page content show through.
        /// </summary>
        public static Color m_sFrameBorderColor = Color.FromArgb(100, 144, 144, 144);
        /// <summary>
        /// Lower bounds for the margin pixel sizes in GetMarginRectangles. At 0 they only stop
        /// negative values. The all-zero margin checks there can be true only while these stay 0.
        /// </summary>
        public static int m_minMarginPixelX = 0;
        public static int m_minMarginPixelY = 0;

        public static Color m_sFirstFrameBorderColor = Color.FromArgb(100, 34, 79, 111);

        public static HatchBrush m_sMarginBrushHOnWhite = new HatchBrush(HatchStyle.DashedHorizontal, m_sFirstFrameBorderColor, Color.Transparent);
        public static HatchBrush m_sMarginBrushVOnWhite = new HatchBrush(HatchStyle.DashedVertical, m_sFirstFrameBorderColor, Color.Transparent);

        public static Pen m_sSelectedPen = new Pen(m_sFrameBorderColor, m_selectionBorderPixelWidth);
        public static Pen m_sFirstSelectedPen = new Pen(m_sFrameBorderColor, m_selectionBorderPixelWidth);
        /// <summary>
        /// Width 3. The spread-line methods inset both ends of each line by this width so the
        /// stroke stays inside the control.
        /// </summary>
        public static Pen m_spreadPen = new Pen(Color.FromArgb(100, 100, 100, 100), 3);
        public static Pen m_grid_pen = new Pen(Color.LightGray);

        /// <summary>
        /// -1 marks "not read yet"; a real DPI is positive, so the first getter call queries the
        /// desktop and later calls reuse the value.
        /// </summary>
        private static float m_dpiX = -1;
        private static float m_dpiY = -1;

        #region Layout

        /// <summary>
        /// Reads the horizontal DPI from a Graphics made for the desktop window on first use,
        /// disposes that Graphics, and caches the value for the life of the process. Later changes
        /// to the display settings are not seen.
        /// </summary>
        public static float DpiX
        {
            get
            {
                if (m_dpiX < 0)
                {
                    Graphics desktop = Graphics.FromHwnd(Win32Api.GetDesktopWindow());
                    m_dpiX = desktop.DpiX;
                    desktop.Dispose();
                }
                return m_dpiX;
            }
        }

        /// <summary>
        /// Same lazy, cached query as DpiX, for the vertical axis; the two caches are filled on
        /// their own.
        /// </summary>
        public static float DpiY
        {
            get
            {
                if (m_dpiY < 0)
                {
                    Graphics desktop = Graphics.FromHwnd(Win32Api.GetDesktopWindow());
                    m_dpiY = desktop.DpiY;
                    desktop.Dispose();
                }
                return m_dpiY;
            }
        }
        #endregion

        #region Locks / Warnings

        /// <summary>
        /// One icon for each drawable warning level. GetWarningImage picks among them, and the
        /// constructor fills each with a system icon when the runtime environment has no image for
        /// it.
        /// </summary>
        private Image m_imageLowQualityWarningImage;
        private Image m_imageMediumQualityWarningImage;
        private Image m_textCutWarningImage;

        /// <summary>
        /// Lock overlays loaded from embedded resources. Either may be null if loading failed, and
        /// DrawLock then draws nothing.
        /// </summary>
        private Bitmap m_bmpLockPage;
        private Bitmap m_bmpLockBackground;

        /// <summary>
        /// Decodes an embedded bitmap and copies it onto a new bitmap of the same size and pixel
        /// format, so the result no longer depends on the resource stream, which the finally block
        /// disposes. A missing resource returns null. Any exception also returns null, including
        /// the one Graphics.FromImage throws for an indexed pixel format.
        /// </summary>
        private Bitmap LoadBitmapFromResources(string resourceName)
        {
            Bitmap result = null;
            Stream stream = null;
            try
            {
                if ((stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName)) != null)
                {
                    Bitmap bmp = new Bitmap(stream);
                    result = new Bitmap(bmp.Width, bmp.Height, bmp.PixelFormat);
                    Graphics graphics = Graphics.FromImage(result);
                    // Pixels the source leaves transparent end up white. m_imageAttributes maps
                    // white to transparent when DrawLock draws the bitmap, so those areas show
                    // through again.
                    graphics.Clear(Color.White);
                    graphics.DrawImage(bmp,
                        new Rectangle(0, 0, result.Width, result.Height),
                        0, 0, bmp.Width, bmp.Height,
                        GraphicsUnit.Pixel);
                    bmp.Dispose();
                }
            }
            catch
            {
                result = null;
            }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Identity matrix except for the alpha row. Drawing through it keeps the colours and
        /// scales opacity, so a fully opaque lock pixel (alpha 255) lands at about 76.
        /// </summary>
        private float[][] m_colorMatrixElements = 
			{
				new float[] {1,  0,  0,  0, 0},		// red scaling factor of 1
                new float[] {0,  1,  0,  0, 0},		// green scaling factor of 1
                new float[] {0,  0,  1, 0, 0},		// blue scaling factor of 1
                new float[] {0,  0,  0, 0.3f, 0},		// alpha scaling factor of 0.3
                new float[] {0,  0,  0,  0, 1}
        };

        /// <summary>
        /// Shared by every DrawLock call of this instance. The constructor sets it up, and it
        /// affects only the Bitmap colour-adjust category.
        /// </summary>
        private ImageAttributes m_imageAttributes = new ImageAttributes();

        /// <summary>
        /// Loads the three warning icons, falling back to the system Hand icon for the low-quality
        /// flag and the Warning icon for the other two. It then configures the lock image
        /// attributes and loads the two lock bitmaps, so every icon field ends up non-null while
        /// the lock fields may stay null.
        /// </summary>
        public PaintUtils()
        {
            if ((m_imageLowQualityWarningImage = AlbumMakerRuntimeEnvironment.GetElementImage("MainScreen.MainEditArea.WarningFlagLow")) == null)
                m_imageLowQualityWarningImage = Bitmap.FromHicon(SystemIcons.Hand.Handle);

            if ((m_imageMediumQualityWarningImage = AlbumMakerRuntimeEnvironment.GetElementImage("MainScreen.MainEditArea.WarningFlagMed")) == null)
                m_imageMediumQualityWarningImage = Bitmap.FromHicon(SystemIcons.Warning.Handle);

            if ((m_textCutWarningImage = AlbumMakerRuntimeEnvironment.GetElementImage("MainScreen.MainEditArea.WarningFlagText")) == null)
                m_textCutWarningImage = Bitmap.FromHicon(SystemIcons.Warning.Handle);

            // image attributes to turn white pixels in bmp files into transparent pixels
            ColorMap colorMap = new ColorMap();
            colorMap.OldColor = Color.White;
            colorMap.NewColor = Color.Transparent;
            ColorMap[] colorMaps = new ColorMap[] { colorMap };

            // Both the white-to-transparent remap and the alpha matrix are registered for
            // ColorAdjustType.Bitmap, the category used when DrawLock draws its bitmap.
            m_imageAttributes.SetRemapTable(colorMaps, ColorAdjustType.Bitmap);
            ColorMatrix colorMatrix = new ColorMatrix(m_colorMatrixElements);
            m_imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            // Manifest resource names, built from the default namespace and folder. A name that
            // does not match leaves the field null.
            m_bmpLockPage = LoadBitmapFromResources("AlbumMaker.Resources.lockPage.bmp");
            m_bmpLockBackground = LoadBitmapFromResources("AlbumMaker.Resources.lockBackground.bmp");
        }

        #endregion

        #region Pictures

        /// <summary>
        /// Abort callback that GetThumbnailImage requires. Returning false tells it never to stop
        /// early.
        /// </summary>
        public bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Scales the image to the picture box while keeping its aspect ratio. Enlarge fits the
        /// whole image inside the box; every other type takes the cut branch and covers the box,
        /// letting one side overflow. Example: a 400x200 image in a 100x100 box has h/w 0.5 &lt; 1,
        /// so Enlarge gives 100x50 and cut gives 200x100.
        /// </summary>
        public void SetImageInFrame(Image image, PictureBox pic, AutoTrimTypes type)
        {
            double h = image.Height;
            double w = image.Width;

            double sizeW = w;
            double sizeH = h;

            // The aspect test compares height/width ratios: a smaller ratio means the image is
            // wider than the box relative to its height.
            if (type == AutoTrimTypes.Enlarge)
            {
                if (h / w < (double)pic.Height / (double)pic.Width)
                {
                    sizeW = pic.Width;
                    sizeH = h / w * sizeW;
                }
                else
                {
                    sizeH = pic.Height;
                    sizeW = w / h * sizeH;
                }
            }
            else // cut
            {
                if (h / w < (double)pic.Height / (double)pic.Width)
                {
                    sizeH = pic.Height;
                    sizeW = w / h * sizeH;
                }
                else
                {
                    sizeW = pic.Width;
                    sizeH = h / w * sizeW;
                }
            }

            Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
            // Casting to int truncates the computed size. The zero IntPtr is the callback data the
            // signature needs; the source image is left as it was.
            Image finalImage = image.GetThumbnailImage((int)sizeW, (int)sizeH, myCallback, new System.IntPtr());
            pic.Image = finalImage;
        }

        /// <summary>
        /// Opens the file, decodes it and returns, through image, a copy scaled to fit inside width
        /// x height with the aspect ratio kept. Failures opening or decoding the file propagate to
        /// the caller. A failure while scaling is written to the console and leaves image as it
        /// was.
        /// </summary>
        public void GetPropImage(String imagePath, ref Image image, int width, int height)
        {
            FileStream myStream = new FileStream(imagePath, FileMode.Open, FileAccess.Read);
            Image origImage = Image.FromStream(myStream);

            double h = origImage.Height;
            double w = origImage.Width;

            double sizeW = w;
            double sizeH = h;

            try
            {
                // Same fit rule as the Enlarge case of SetImageInFrame. Example: 3000x2000 into
                // 300x300 gives h/w 0.667 < 1, so the result is 300x200.
                if (h / w < (double)height / (double)width)
                {
                    sizeW = width;
                    sizeH = h / w * sizeW;
                }
                else
                {
                    sizeH = height;
                    sizeW = w / h * sizeH;
                }

                Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                image = origImage.GetThumbnailImage((int)sizeW, (int)sizeH, myCallback, new System.IntPtr());
            }
            catch (Exception e)
            {
                System.Console.Write(e.Message);
            }

            myStream.Close();
        }

        /// <summary>
        /// Loads an embedded resource by a name relative to the Resources folder and stretches it
        /// to exactly width x height. The aspect ratio is not kept, so callers must pass a size
        /// with the right proportions.
        /// </summary>
        public void GetResourcePropImage(String imagePath, ref Image image, int width, int height)
        {
            Assembly info = Assembly.GetExecutingAssembly();
            String resourceString = "AlbumMaker.Resources.";
            Stream myStream = info.GetManifestResourceStream(resourceString + imagePath);
            Image origImage = Image.FromStream(myStream);

            double h = origImage.Height;
            double w = origImage.Width;

            double sizeW = w;
            double sizeH = h;

            try
            {
                sizeW = width;
                sizeH = height;

                Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                image = origImage.GetThumbnailImage((int)sizeW, (int)sizeH, myCallback, new System.IntPtr());
            }
            catch (Exception e)
            {
                System.Console.Write(e.Message);
            }

            myStream.Close();
        }

        /// <summary>
        /// Sets the box size, then centres it in the parent's client area with half-up rounding.
        /// Example: client width 801, box 600 gives (201 / 2.0 + 0.5) = 101.
        /// </summary>
        public void ResizePictureBox(int width, int height, PictureBox pictureBox)
        {
            pictureBox.Width = width;
            pictureBox.Height = height;
            // center
            if (pictureBox.Parent != null)
            {
                // When the box is wider or taller than the client area, it starts at the parent's
                // display rectangle origin instead of taking a negative centred offset.
                pictureBox.Left = (pictureBox.Parent.ClientSize.Width >= pictureBox.Width)
                    ? (int)((pictureBox.Parent.ClientSize.Width - pictureBox.Width) / 2.0 + 0.5)
                    : pictureBox.Parent.DisplayRectangle.Left;
                pictureBox.Top = (pictureBox.Parent.ClientSize.Height >= pictureBox.Height)
                    ? (int)((pictureBox.Parent.ClientSize.Height - pictureBox.Height) / 2.0 + 0.5)
                    : pictureBox.Parent.DisplayRectangle.Top;
            }
            else
            {
                // A box without a parent cannot be centred, so it goes to the origin.
                pictureBox.Left = 0;
                pictureBox.Top = 0;
            }
        }

        /// <summary>
        /// Converts a physical page size into display pixels, by fit or by zoom as chosen in
        /// CalculatePictureBoxSize, then sizes and centres the box with the pixel overload.
        /// </summary>
        public void ResizePictureBox(double physicalWidth, double physicalHeight, PictureBox pictureBox, CommonData commonData)
        {
            int displayWidth = 0;
            int displayHeight = 0;
            CalculatePictureBoxSize(physicalWidth, physicalHeight, commonData.DisplayMaxW, commonData.DisplayMaxH,
                commonData, ref displayWidth, ref displayHeight);

            ResizePictureBox(displayWidth, displayHeight, pictureBox);
        }

        /// <summary>
        /// Derives the zoom percent that a displayed size stands for on each axis: pixels over DPI
        /// give inches, InchToCm gives centimetres, and dividing by the physical size gives the
        /// scale. Example: 960 px at 96 DPI is 10 in, or 25.4 cm; over a 50.8 cm page that is 0.5,
        /// so zoom 50.
        /// </summary>
        public void CalculateZoom(double physicalWidth, double physicalHeight, int displayWidth, int displayHeight,
            ref int zoomX, ref int zoomY)
        {
            zoomX = (int)(MeasureUnit.InchToCm((double)displayWidth / (double)DpiX) / physicalWidth * 100 + 0.5);
            zoomY = (int)(MeasureUnit.InchToCm((double)displayHeight / (double)DpiY) / physicalHeight * 100 + 0.5);
        }

        /// <summary>
        /// Single zoom value: the average of the horizontal and vertical scales, rounded half up to
        /// a percent. Example: scales 0.5 and 0.52 give 51.
        /// </summary>
        public int CalculateZoom(double physicalWidth, double physicalHeight, int displayWidth, int displayHeight)
        {
            double ratio = (MeasureUnit.InchToCm((double)displayWidth / (double)DpiX) / physicalWidth +
                MeasureUnit.InchToCm((double)displayHeight / (double)DpiY) / physicalHeight) / 2.0;
            return (int)(ratio * 100.0 + 0.5);
        }

        /// <summary>
        /// A zoom of 0 or less means "fit to the maximum display size"; a positive zoom sizes the
        /// box from the physical size, the DPI and the percent.
        /// </summary>
        public void CalculatePictureBoxSize(double physicalWidth, double physicalHeight, int maxDisplayWidth, int maxDisplayHeight,
            CommonData commonData, ref int displayWidth, ref int displayHeight)
        {
            if (commonData.Zoom <= 0)
                CalculatePictureBoxSize(physicalWidth, physicalHeight, maxDisplayWidth, maxDisplayHeight,
                    ref displayWidth, ref displayHeight);
            else
                CalculatePictureBoxSize(physicalWidth, physicalHeight, commonData.Zoom,
                    ref displayWidth, ref displayHeight);
        }

        /// <summary>
        /// Fit mode: starts with the full maximum width and derives the height from the page
        /// aspect; if that is too tall, it clamps the height and derives the width. Example: a
        /// 30x20 cm page (ratio 1.5) in 900x500 first gives 900x600, which is too tall, so the
        /// result is 750x500.
        /// </summary>
        private void CalculatePictureBoxSize(double physicalWidth, double physicalHeight, int maxDisplayWidth, int maxDisplayHeight,
            ref int displayWidth, ref int displayHeight)
        {
            double ratio = physicalWidth / physicalHeight;
            displayWidth = maxDisplayWidth;
            displayHeight = (int)(displayWidth / ratio + 0.5);
            if (displayHeight > maxDisplayHeight)
            {
                displayHeight = maxDisplayHeight;
                displayWidth = (int)(displayHeight * ratio + 0.5);
            }
        }

        /// <summary>
        /// Zoom mode: centimetres to inches, times zoom/100, times DPI, rounded half up. Example:
        /// 25.4 cm at 100% and 96 DPI gives 960 px. With zoom 0 or less, the outputs are left
        /// unchanged.
        /// </summary>
        private void CalculatePictureBoxSize(double physicalWidth, double physicalHeight, int zoom, 
            ref int displayWidth, ref int displayHeight)
        {
            if (zoom > 0)
            {
                displayWidth = (int)((float)MeasureUnit.CmToInch(physicalWidth) * ((float)zoom / 100f) * DpiX + 0.5f);
                displayHeight = (int)((float)MeasureUnit.CmToInch(physicalHeight) * ((float)zoom / 100f) * DpiY + 0.5f);
            }
        }

        /// <summary>
        /// Shows the image in the box, scaled to fit inside maxW x maxH with the aspect ratio kept.
        /// When changePicBoxProps is set, the box is also resized to the scaled size, even if
        /// scaling threw and the sizes are still the image's own.
        /// </summary>
        public void SetPropImage(Image image, PictureBox pic, bool changePicBoxProps, int maxW, int maxH)
        {
            double h = image.Height;
            double w = image.Width;

            double sizeW = w;
            double sizeH = h;

            try
            {
                // An image smaller than the limits in both dimensions is assigned as is, not
                // copied, so the caller must not dispose it while the box shows it. The early
                // return also skips the box resize below.
                if (h < maxH && w < maxW)
                {
                    pic.Image = image;
                    return;
                }

                if (h / w < (double)maxH / (double)maxW)
                {
                    sizeW = maxW;
                    sizeH = h / w * sizeW;
                }
                else
                {
                    sizeH = maxH;
                    sizeW = w / h * sizeH;
                }

                Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                Image finalImage = image.GetThumbnailImage((int)sizeW, (int)sizeH, myCallback, new System.IntPtr());
                pic.Image = finalImage;
            }
            catch (Exception e)
            {
                System.Console.Write(e.Message);
            }

            if (changePicBoxProps)
            {
                pic.Width = (int)sizeW;
                pic.Height = (int)sizeH;
            }
        }

        /// <summary>
        /// Returns through propImg a copy scaled to fit maxW x maxH. Unlike SetPropImage, it scales
        /// small images up as well. propImg is cleared first, so it stays null if scaling fails.
        /// </summary>
        public void GetPropImage(Image image, ref Image propImg, int maxW, int maxH)
        {
            double h = image.Height;
            double w = image.Width;

            double sizeW = w;
            double sizeH = h;
            propImg = null;

            try
            {
                if (h / w < (double)maxH / (double)maxW)
                {
                    sizeW = maxW;
                    sizeH = h / w * sizeW;
                }
                else
                {
                    sizeH = maxH;
                    sizeW = w / h * sizeH;
                }

                Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                propImg = image.GetThumbnailImage((int)sizeW, (int)sizeH, myCallback, new System.IntPtr());
            }
            catch (Exception e)
            {
                System.Console.Write(e.Message);
            }
        }

        /// <summary>
        /// Loads the file into a new Bitmap copy, so the image shown no longer depends on the
        /// decoded stream image, which is disposed at once. The copy is then handed to
        /// SetPropImage. Any failure, such as a missing file, is swallowed and the box keeps its
        /// old image.
        /// </summary>
        public void SetPropImagePathInPictureBox(String imagePath, PictureBox pic, bool changePicProps, int maxW, int maxH)
        {
            try
            {
                FileStream myStream = new FileStream(imagePath, FileMode.Open, FileAccess.Read);
                Image streamImage = Image.FromStream(myStream);
                Image origImage = new Bitmap(streamImage);
                streamImage.Dispose();

                SetPropImage(origImage, pic, changePicProps, maxW, maxH);

                // pic.Image may still be the original image (the small-image case); it is a copy
                // that does not depend on the stream, so the stream can be closed here.
                myStream.Close();
            }
            catch
            {
            }
        }

        #endregion

        #region Warnings functions

        //good: >= medium
        //medium: >= low, < medium
        //low: < low
        private PrintWarningTypes GetPrintWarningBySide(int real, int low, int medium)
        {
            // Compares the available pixels on one side with the pixels needed at low and medium
            // DPI. Example: a 20 cm side needs 1181 px at 150 DPI and 2362 px at 300 DPI, so 1800
            // real pixels give MinorResolution.
            PrintWarningTypes type = PrintWarningTypes.NoWarning;
            if (real < low)
                type = PrintWarningTypes.CriticalResolution;
            else if (real < medium)
                type = PrintWarningTypes.MinorResolution;
            else
                type = PrintWarningTypes.NoWarning;

            return type;
        }

        /// <summary>
        /// The worse side decides: any CriticalResolution wins, then any MinorResolution, otherwise
        /// NoWarning.
        /// </summary>
        private PrintWarningTypes CheckPrintWarning(PrintWarningTypes warningByWidth, PrintWarningTypes warningByHeight)
        {
            PrintWarningTypes type = PrintWarningTypes.NoWarning;
            if (warningByWidth == PrintWarningTypes.CriticalResolution || warningByHeight == PrintWarningTypes.CriticalResolution)
                type = PrintWarningTypes.CriticalResolution;
            else if (warningByWidth == PrintWarningTypes.MinorResolution || warningByHeight == PrintWarningTypes.MinorResolution)
                type = PrintWarningTypes.MinorResolution;
            else
                type = PrintWarningTypes.NoWarning;

            return type;
        }

        /// <summary>
        /// Sets the background's print warning. Only single-colour backgrounds with an image are
        /// checked; every other type is reset to NoWarning. An image whose file name exists in the
        /// background folder or one of its direct subfolders counts as good. Any other image is
        /// measured from the page folder and compared with the pixels the page needs at low and
        /// medium DPI.
        /// </summary>
        public void CheckIfShouldWarnForPrintForBG(TemplateFileSingle page, CommonData commonData, int pageIndex)
        {
            if (page.BgElement.Type != BgFileElement.BgType.BgType_SingleColorWithImage)
            {
                page.BgElement.WarnForPrint = PrintWarningTypes.NoWarning;
                return;
            }
            
            string bgFileName = page.BgElement.BgPicture;

            // image in the background folder
            string bgPath = Path.Combine(commonData.ConfigData.BackgroundFolder, Path.GetFileName(bgFileName));
            if (File.Exists(bgPath))
            {
                page.BgElement.WarnForPrint = PrintWarningTypes.NoWarning;
                return;
            }

            // image in one of the subfolders of the background folder
            string[] subfolders = Directory.GetDirectories(commonData.ConfigData.BackgroundFolder);
            foreach (string subfolder in subfolders)
            {
                bgPath = Path.Combine(subfolder, Path.GetFileName(bgFileName));
                if (File.Exists(bgPath))
                {
                    page.BgElement.WarnForPrint = PrintWarningTypes.NoWarning;
                    return;
                }
            }

            string imagePath = GeneralUtils.GetPageFolder(commonData, pageIndex);
            imagePath = Path.Combine(imagePath, bgFileName);

            int bitDepth = 3;
            int realWidth = 0;
            int realHeight = 0;
            ImageManipulation.GetImageFileDimensions(imagePath, ref bitDepth, ref realWidth, ref realHeight);

            // If either dimension is still 0 after the call, the method returns and the earlier
            // WarnForPrint stays in place.
            if (realWidth == 0 || realHeight == 0)
                return;

            // The temporaries start at the real size because CalculateOptimalSizesForBG reads them
            // for the image's aspect ratio before it overwrites them with the needed pixel counts.
            int tmpLowRealWidth = realWidth;
            int tmpLowRealHeight = realHeight;

            int tmpMediumRealWidth = realWidth;
            int tmpMediumRealHeight = realHeight;

            CalculateOptimalSizesForBG(page, commonData.ConfigData.LowDPI, ref tmpLowRealWidth, ref tmpLowRealHeight);
            CalculateOptimalSizesForBG(page, commonData.ConfigData.MediumDPI, ref tmpMediumRealWidth, ref tmpMediumRealHeight);

            page.BgElement.WarnForPrint = CheckPrintWarning(
                GetPrintWarningBySide(realWidth, tmpLowRealWidth, tmpMediumRealWidth),//width
                GetPrintWarningBySide(realHeight, tmpLowRealHeight, tmpMediumRealHeight)//height
                );
        }

        /// <summary>
        /// Finds the picture's file entry by name in commonData.Files, working out its pixel size
        /// when it is not yet known. If that fails, it returns without changing the warning. It
        /// then compares the size with the cropped, trimmed needs at low and medium DPI. An empty
        /// file name leaves WarnForPrint as it was.
        /// </summary>
        private void CheckIfShouldWarnForPrint(TemplateFileSingle page, CommonData commonData, PicInstance pic)
        {
            AlbumPicFileData pictureFileData = null;
            if (!String.IsNullOrEmpty(pic.FileName))
            {
                for (int i = 0; i < commonData.Files.Count; i++)
                {
                    // The cast means every entry in commonData.Files must be an AlbumPicFileData;
                    // any other object throws InvalidCastException.
                    pictureFileData = (AlbumPicFileData)commonData.Files[i];
                    if (pictureFileData.Name == pic.FileName)
                    {
                        if (pictureFileData.RealWidth == 0 || pictureFileData.RealHeight == 0)
                            if (!pictureFileData.CalculateSize())
                                return;

                        // Seeded with the file's pixel size because
                        // CalculateOptimalSizesForPicInstance first crops these values and takes
                        // the aspect ratio from them.
                        int tmpLowRealWidth = pictureFileData.RealWidth;
                        int tmpLowRealHeight = pictureFileData.RealHeight;
                        int tmpMediumRealWidth = pictureFileData.RealWidth;
                        int tmpMediumRealHeight = pictureFileData.RealHeight;

                        CalculateOptimalSizesForPicInstance(page, pictureFileData, pic, commonData.ConfigData.LowDPI, ref tmpLowRealWidth, ref tmpLowRealHeight);
                        CalculateOptimalSizesForPicInstance(page, pictureFileData, pic, commonData.ConfigData.MediumDPI, ref tmpMediumRealWidth, ref tmpMediumRealHeight);
                        pic.WarnForPrint = CheckPrintWarning(
                            GetPrintWarningBySide(pictureFileData.RealWidth, tmpLowRealWidth, tmpMediumRealWidth),//width
                            GetPrintWarningBySide(pictureFileData.RealHeight, tmpLowRealHeight, tmpMediumRealHeight)//height
                            );

                        // With duplicate names, a NoWarning result lets the scan go on to later
                        // entries, which may overwrite it. A CriticalResolution or MinorResolution
                        // result ends the search.
                        if (pic.WarnForPrint == PrintWarningTypes.CriticalResolution)
                            break;
                        else if (pic.WarnForPrint == PrintWarningTypes.MinorResolution)
                            return;
                    }
                }
            }
        }

        private static string GetRTFTextInstancePlainText(RTFTextInstance element)
        {
            // Turns the element's RTF into plain text by loading it into the shared hidden
            // RichTextBox. RTF the control rejects yields an empty string.
            string text = string.Empty;
            if (m_richTextBox != null)
            {
                try
                {
                    m_richTextBox.Rtf = element.Text;
                    text = m_richTextBox.Text;
                }
                catch
                {
                    text = string.Empty;
                }
            }
            return text;
        }

        private bool CheckWarnForPrint(RTFTextInstance textInstance, CommonData commonData)
        {
            // Auto-font texts and texts whose plain form is empty always pass. Otherwise the
            // external check receives the raw RTF with the box's real size: a result of 0 means
            // the text does not fit, and any other value means it fits.
            bool isOK = true;
            if (!textInstance.AutoFont)
            {
                string text = GetRTFTextInstancePlainText(textInstance);
                if (!String.IsNullOrEmpty(text))
                    isOK = TemplateBulder.DllCheckRTFTextForPrint(textInstance.Text, textInstance.WidthReal, textInstance.HeightReal, commonData.ConfigData.LangFolder, commonData.Lang) != 0;
            }

            return isOK;
        }

        private void CheckIfShouldWarnForPrint(RTFTextInstance textInstance, CommonData commonData)
        {
            // A text that fails the fit check gets the Cut warning, which GetWarningImage shows
            // with the text-cut icon.
            textInstance.WarnForPrint = (CheckWarnForPrint(textInstance, commonData)) ?
                PrintWarningTypes.NoWarning : PrintWarningTypes.Cut;
        }

        /// <summary>
        /// Dispatches by runtime type: pictures get a resolution check, RTF texts a fit check, and
        /// any other element keeps its current state.
        /// </summary>
        public void CheckIfShouldWarnForPrint(TemplateFileSingle page, CommonData commonData, TmplFileElement element)
        {
            if (element is PicInstance)
            {
                CheckIfShouldWarnForPrint(page, commonData, element as PicInstance);
            }
            else if (element is RTFTextInstance)
            {
                CheckIfShouldWarnForPrint(element as RTFTextInstance, commonData);
            }
        }

        public void CalculateOptimalSizesForBG(TemplateFileSingle page, long dpi, ref int realWidth, ref int realHeight)
        {
            // Needed pixels for a background: the page size in cm over 2.54, times dpi, on each
            // axis. If the image aspect differs from the page by more than 0.001, the axis the
            // image would leave short is stretched, so the image covers the page. Example: a 30x20
            // cm page at 300 DPI needs 3543x2362; a square image raises that to 3543x3543.
            // realWidth must be non-zero; the background caller returns before this on zero sizes.
            double ratio = (double)realHeight / (double)realWidth;
            double picSizeRatio = page.SizeY / page.SizeX;

            int sizeX = (int)(page.SizeX / 2.54 * dpi);
            int sizeY = (int)(page.SizeY / 2.54 * dpi);

            if (Math.Abs(ratio - picSizeRatio) > 0.001)
            {
                if (ratio > picSizeRatio)
                    sizeY = (int)(ratio * sizeX);
                else if (ratio < picSizeRatio)
                    sizeX = (int)(sizeY / ratio);
            }

            realWidth = sizeX;
            realHeight = sizeY;
        }

        public void CalculateOptimalSizesForPicInstance(TemplateFileSingle page, AlbumPicFileData fileData, PicInstance pic, long dpi, ref int realWidth, ref int realHeight)
        {
            //!!!very important - apply cropping parameters first!!!
            CalculateCroppedPixels(pic, ref realWidth, ref realHeight);

            double ratio = (double)realHeight / (double)realWidth;
            // Needed pixels start from the frame's real size in cm at the given dpi. When the
            // visible image aspect differs from the frame, Cut (fill) raises one axis, Enlarge
            // (fit) lowers one, and any other trim type keeps the frame pixels.
            double picSizeRatio = pic.HeightReal / pic.WidthReal;

            int sizeX = (int)(pic.WidthReal / 2.54 * dpi);
            int sizeY = (int)(pic.HeightReal / 2.54 * dpi);

            AutoTrimTypes realType;

            if (Math.Abs(ratio - picSizeRatio) > 0.001)
            {
                // The auto-trim mode is only looked up when the aspects differ, since with equal
                // aspects both modes need the same pixels.
                realType = AlbumActionsManager.GetRealAutoTrim(pic);

                if (realType == AutoTrimTypes.Cut)
                {
                    if (ratio > picSizeRatio)
                        sizeY = (int)(ratio * sizeX);
                    else if (ratio < picSizeRatio)
                        sizeX = (int)(sizeY / ratio);
                }
                else if (realType == AutoTrimTypes.Enlarge)
                {
                    if (ratio > picSizeRatio)
                        sizeX = (int)(sizeY / ratio);
                    else if (ratio < picSizeRatio)
                        sizeY = (int)(ratio * sizeX);
                }
            }

            //cropping
            double widthPercent = 0;
            double heightPercent = 0;
            // Converts the needs back to whole-image pixels: with 50% of the width kept, a frame
            // needing 1181 px across needs 2362 px in the full image. Without a crop the fractions
            // are 1 and nothing changes, and a fraction of 0 or less is skipped to avoid dividing
            // by it.
            GetCroppingPercent(pic, ref widthPercent, ref heightPercent);
            if (widthPercent > 0)
                sizeX = (int)(sizeX / widthPercent);
            if (heightPercent > 0)
                sizeY = (int)(sizeY / heightPercent);

            realWidth = sizeX;
            realHeight = sizeY;
        }

        /// <summary>
        /// Scales a pixel size by the kept crop fractions, truncating. Example: 4000 px with 80%
        /// kept becomes 3200.
        /// </summary>
        public void CalculateCroppedPixels(PicInstance pic, ref int pixelWidth, ref int pixelHeight)
        {
            double widthPercent = 0;
            double heightPercent = 0;
            GetCroppingPercent(pic, ref widthPercent, ref heightPercent);
            pixelWidth = (int)(pixelWidth * widthPercent);
            pixelHeight = (int)(pixelHeight * heightPercent);
        }

        /// <summary>
        /// Returns the fractions of width and height kept by the first ManualCrop action in the
        /// picture's action list. With no such action, both stay 1. The crop parameters are
        /// percentages cut from each side; left 10 and right 15 give a width of (100 - 25) / 100 =
        /// 0.75.
        /// </summary>
        public void GetCroppingPercent(PicInstance pic, ref double width, ref double height)
        {
            width = 1;
            height = 1;

            string action;
            for (int i = 0; i < pic.Actions.Count; i++)
            {
                // Every entry in pic.Actions must be a string; the cast throws otherwise.
                action = (string)pic.Actions[i];
                if (ImageAction.GetActionType(action) == "ManualCrop")
                {
                    double left = 0, top = 0, right = 0, bottom = 0;
                    ImageAction.GetCropParams(action, ref left, ref top, ref right, ref bottom);
                    width = (100 - left - right)/100;
                    height = (100 - top - bottom)/100;
                    return;
                }
            }
        }

        public void CalculateNeededPixels(TemplateFileSingle page, AlbumPicFileData fileData, PicInstance pic, ref int neededW, ref int neededH, long dpi)
        {
            // Needed pixels for the frame at the given dpi. Cut keeps them as they are; Enlarge
            // shrinks one axis so the needed box matches the image aspect. Any other trim type
            // also keeps the frame pixels.
            neededW = (int)(pic.WidthReal / 2.54 * dpi);
            neededH = (int)(pic.HeightReal / 2.54 * dpi);

            AutoTrimTypes realType = AlbumActionsManager.GetRealAutoTrim(pic);

            if (realType == AutoTrimTypes.Cut)
                return;
            else if (realType == AutoTrimTypes.Enlarge)
            {
                double neededRatio = (double)fileData.RealHeight / (double)fileData.RealWidth;
                double picRatio = (double)pic.Height / (double)pic.Width;
                if (Math.Abs(neededRatio - picRatio) < 0.001)//eq with 0.1% precision, do nothing
                    return;
                else if (neededRatio > picRatio)
                    neededW = (int)(neededH / neededRatio);
                else if (neededRatio < picRatio)
                    neededH = (int)(neededRatio * neededW);
            }
        }

        /// <summary>
        /// Looks up the icon for the warning level and draws it at its natural size at the
        /// element's rotated corner. NoWarning has no icon, so nothing is drawn.
        /// </summary>
        public void DrawWarning(Graphics graphics, Control control, TmplFileElement element, PrintWarningTypes printWarningTypes,
            CommonData commonData, MainForm form)
        {
            Image warnImage = null;
            if ((warnImage = GetWarningImage(printWarningTypes)) != null)
            {
                graphics.DrawImage(warnImage,
                    new Rectangle(
                    GetWarningLocation(graphics, element, warnImage, commonData, form),
                    warnImage.Size));
            }
        }


        public void DrawWarning(Graphics graphics, Control control, PicInstance element, CommonData commonData, MainForm form)
        {
            // Uses the warning already stored on the picture, so CheckIfShouldWarnForPrint must
            // run first for it to be current.
            DrawWarning(graphics, control, element, element.WarnForPrint, commonData, form);
        }

        public Point GetWarningLocation(Graphics graphics, TmplFileElement element, Image warnImage,
            CommonData commonData, MainForm form)
        {
            // Places the icon centre at the element's bottom-right corner, inset by half the icon
            // size, and rotates that point about the element centre by Rotate degrees, clockwise
            // on screen since y grows downward. Example at 0 degrees: left = element.Left + Width
            // - icon width and top = element.Top + Height - icon height.
            double centerX = element.Left + element.Width / 2.0;
            double centerY = element.Top + element.Height / 2.0;

            double deltaX = (element.Width - warnImage.Width) / 2.0;
            double deltaY = (element.Height - warnImage.Height) / 2.0;

            // Negating the angle and adding the sine terms with these signs yields the standard
            // rotation; the modulo keeps the angle below one full turn.
            double angle = Math.PI * (-(double)element.Rotate % 360) / (180);

            int flagLeft = (int)(centerX + deltaX * Math.Cos(angle) + deltaY * Math.Sin(angle) - warnImage.Width / 2.0 + 0.5);
            int flagTop = (int)(centerY - deltaX * Math.Sin(angle) + deltaY * Math.Cos(angle) - warnImage.Height / 2.0 + 0.5);

            // Clamps the icon so it stays fully inside the displayed page box even when the
            // rotated corner lies outside it.
            if (flagLeft < 0)
                flagLeft = 0;
            else if (flagLeft > form.picDisplayedPage1.ClientRectangle.Width - warnImage.Width)
                flagLeft = form.picDisplayedPage1.ClientRectangle.Width - warnImage.Width;

            if (flagTop < 0)
                flagTop = 0;
            else if (flagTop > form.picDisplayedPage1.ClientRectangle.Height - warnImage.Height)
                flagTop = form.picDisplayedPage1.ClientRectangle.Height - warnImage.Height;

            return new Point(flagLeft, flagTop);
        }

        public Rectangle GetWarningRectangle(Graphics graphics, TmplFileElement element, Image warnImage,
            CommonData commonData, MainForm form)
        {
            // Pairs the computed location with the icon size, so the rectangle always matches
            // where DrawWarning draws.
            return new Rectangle(GetWarningLocation(graphics, element, warnImage, commonData, form), warnImage.Size);
        }

        public Image GetWarningImage(PrintWarningTypes warnForPrint)
        {
            // CriticalResolution maps to the low-quality icon, MinorResolution to the medium one
            // and Cut to the text icon. NoWarning and any other value give null, which callers
            // take as "draw nothing".
            Image warnImage = null;
            if (warnForPrint == PrintWarningTypes.CriticalResolution)
                warnImage = m_imageLowQualityWarningImage;
            else if (warnForPrint == PrintWarningTypes.MinorResolution)
                warnImage = m_imageMediumQualityWarningImage;
            else if (warnForPrint == PrintWarningTypes.Cut)
                warnImage = m_textCutWarningImage;
            else
                warnImage = null; 

            return warnImage;
        }

        public Point GetBgWarningLocation(Graphics graphics, TemplateFileSingle page, Image warnImage,
            CommonData commonData, MainForm form)
        {
            // The background flag does not depend on the page content: it sits 6 px in from the
            // bottom-right corner of the page box. Example: an 800x600 box and a 24x24 icon give
            // (770, 570).
            Rectangle rect = form.picDisplayedPage1.ClientRectangle;
            return new Point(rect.Width - warnImage.Width - 6, 
                form.picDisplayedPage1.ClientRectangle.Height - warnImage.Height - 6);
        }


        public Rectangle GetBgWarningRectangle(Graphics graphics, TemplateFileSingle page, Image warnImage,
            CommonData commonData, MainForm form)
        {
            return new Rectangle(GetBgWarningLocation(graphics, page, warnImage, commonData, form), warnImage.Size);
        }

        public void DrawBGWarning(Graphics graphics, Control control, TemplateFileSingle page,
            CommonData commonData, MainForm form)
        {
            Image warnImage = null;
            // Draws the icon for the background's stored warning at the fixed bottom-right spot,
            // or nothing for NoWarning.
            if ((warnImage = GetWarningImage(page.BgElement.WarnForPrint)) != null)
            {
                graphics.DrawImage(warnImage,
                    new Rectangle(
                    GetBgWarningLocation(graphics, page, warnImage, commonData, form),
                    warnImage.Size));
            }
        }

        private Rectangle[] GetMarginRectangles(AlbumTypeData albumTypeData, AlbumPageType albumPageType, int pageIndex, Control control)
        {
            // Builds the safe-area rectangles, in control pixels, for the current page type.
            // Folding margins are scaled from physical units by control size over album size,
            // rounded half up. Example: a 1 cm margin on a 30 cm wide album shown 900 px wide is
            // 30 px. An empty array means no outline is drawn.
            ArrayList rectangles = new ArrayList();

            int innerMarginLeft = Math.Max(m_minMarginPixelX, (int)(albumTypeData.InnerFoldingLeft * control.Width / albumTypeData.Width + 0.5));
            int innerMarginRight = Math.Max(m_minMarginPixelX, (int)(albumTypeData.InnerFoldingRight * control.Width / albumTypeData.Width + 0.5));
            int innerMarginTop = Math.Max(m_minMarginPixelY, (int)(albumTypeData.InnerFoldingTop * control.Height / albumTypeData.Height + 0.5));
            int innerMarginBottom = Math.Max(m_minMarginPixelY, (int)(albumTypeData.InnerFoldingBottom * control.Height / albumTypeData.Height + 0.5));

            // When all inner margins round to 0, leather full-size products and all inside and
            // outside page types get no outline at all; covers of other products go on to the
            // cover-margin checks.
            if ((innerMarginLeft == 0 && innerMarginRight == 0 && innerMarginTop == 0 && innerMarginBottom == 0))
            {
                    if (albumTypeData.AlbumProductType == AlbumProductTypes.LeatherCoverFullSizeGlue ||
                        albumTypeData.AlbumProductType == AlbumProductTypes.LeatherCoverFullSizeStitch ||
                        albumPageType == AlbumPageType.LeftInsideEditablePages ||
                        albumPageType == AlbumPageType.RightInsideEditablePages ||
                        albumPageType == AlbumPageType.LeftPageOutside ||
                        albumPageType == AlbumPageType.RightPageOutside ||
                        albumPageType == AlbumPageType.LeftTwoPageInside ||
                        albumPageType == AlbumPageType.RightTwoPageInside)
                    {
                        //return empty list
                        return (Rectangle[])rectangles.ToArray(typeof(Rectangle));
                    }
            }

            int coverMarginLeft = 0;
            int coverMarginRight = 0;
            int coverMarginTop = 0;
            int coverMarginBottom = 0;
            if (albumPageType == AlbumPageType.EditableCover &&
                !(albumTypeData.AlbumProductType == AlbumProductTypes.LeatherCoverFullSizeGlue || albumTypeData.AlbumProductType == AlbumProductTypes.LeatherCoverFullSizeStitch))
            {
                // Rounding to 4 places treats tiny printed cover sizes as zero, so the margin
                // scaling never divides by a near-zero size; the cover margins then stay 0 and the
                // method returns the empty list.
                if (Math.Round(albumTypeData.PrintedCoverSizeX, 4) > 0 && Math.Round(albumTypeData.PrintedCoverSizeY, 4) > 0)
                {
                    coverMarginLeft = Math.Max(m_minMarginPixelX, (int)(albumTypeData.CoverFoldingLeft * control.Width / albumTypeData.PrintedCoverSizeX + 0.5));
                    coverMarginRight = Math.Max(m_minMarginPixelX, (int)(albumTypeData.CoverFoldingRight * control.Width / albumTypeData.PrintedCoverSizeX + 0.5));
                    coverMarginTop = Math.Max(m_minMarginPixelY, (int)(albumTypeData.CoverFoldingTop * control.Height / albumTypeData.PrintedCoverSizeY + 0.5));
                    coverMarginBottom = Math.Max(m_minMarginPixelY, (int)(albumTypeData.CoverFoldingBottom * control.Height / albumTypeData.PrintedCoverSizeY + 0.5));
                }

                //edit external cover margins
                if (coverMarginLeft == 0 && coverMarginRight == 0 && coverMarginTop == 0 && coverMarginBottom == 0)
                    return (Rectangle[])rectangles.ToArray(typeof(Rectangle));
            }

            // Each case places one or two rectangles; a product or binding combination that
            // matches no branch adds nothing and returns an empty array.
            switch (albumPageType)
            {
                case AlbumPageType.LeftTwoPageInside:
                case AlbumPageType.RightTwoPageInside:
                case AlbumPageType.LeftInsideEditablePages:
                case AlbumPageType.RightInsideEditablePages:
                    // Stitched leather products split the page into top and bottom halves. Each
                    // half loses the top and bottom margins, and the lower one starts at
                    // mid-height plus the top margin.
                    if (albumTypeData.AlbumProductType == AlbumProductTypes.LeatherCoverFullSizeStitch)
                    {
                        int x = innerMarginLeft;
                        int y = innerMarginTop;
                        int width = control.Width - innerMarginLeft - innerMarginRight;
                        int height = control.Height / 2 - innerMarginTop - innerMarginBottom;
                        rectangles.Add(new Rectangle(x, y, width, height));

                        y = control.Height / 2 + innerMarginTop;
                        rectangles.Add(new Rectangle(x, y, width, height));
                    }
                    else
                    {
                        if (albumTypeData.BindingMethod == BindingMethodTypes.TwoSheetBinding)
                        {
                            int x = 0;
                            // Chooses which page parity counts as the outer page. With an editable
                            // inside cover, the numbering shifts by one, so the comparison value
                            // changes from 0 to 1.
                            int defineOutElement = (albumTypeData.EditableInsideCover) ? 1 : 0;
                            if (albumTypeData.RightToLeft)
                            {
                                // The width always subtracts both margins, so only the start x
                                // moves. Example for left-to-right without an editable inside
                                // cover: even pages start at innerMarginLeft and odd pages at
                                // innerMarginRight.
                                x = (pageIndex % 2 == defineOutElement) ? innerMarginRight : innerMarginLeft;
                            }
                            else
                            {
                                x = (pageIndex % 2 == defineOutElement) ? innerMarginLeft : innerMarginRight;
                            }

                            int y = innerMarginTop;
                            int width = control.Width - innerMarginLeft - innerMarginRight;
                            int height = control.Height - innerMarginTop - innerMarginBottom;

                            rectangles.Add(new Rectangle(x, y, width, height));
                        }
                        else if (albumTypeData.BindingMethod == BindingMethodTypes.OneSheetBinding)
                        {
                            // One sheet holds both pages: each half is half the width minus both
                            // margins, mirrored about the spine. Example: width 1000, left 20,
                            // right 40 give width 440, with the right half spanning 520 to 960 and
                            // the left half 40 to 480, so spine edges get the left margin and
                            // outer edges the right one.
                            int y = innerMarginTop;
                            int width = control.Width / 2 - innerMarginLeft - innerMarginRight;
                            int height = control.Height - innerMarginTop - innerMarginBottom;

                            int x = control.Width / 2 + innerMarginLeft;
                            rectangles.Add(new Rectangle(x, y, width, height));

                            x = innerMarginRight;
                            rectangles.Add(new Rectangle(x, y, width, height));
                        }
                    }
                    break;
                case AlbumPageType.EditableCover:
                    // Cover layouts use the cover folding margins, except the four-page leather
                    // cover, which uses the inner margins.
                    if (albumTypeData.EditableCoverType == EditableCoverTypes.OneEditablePageCover)
                    {
                        int x = coverMarginLeft;
                        int y = coverMarginTop;
                        int width = control.Width - coverMarginLeft - coverMarginRight;
                        int height = control.Height - coverMarginTop - coverMarginBottom;
                        rectangles.Add(new Rectangle(x, y, width, height));
                    }
                    else if (albumTypeData.EditableCoverType == EditableCoverTypes.TwoEditablePagesCover)
                    {
                        int y = coverMarginTop;
                        int width = control.Width / 2 - coverMarginLeft - coverMarginRight;
                        int height = control.Height - coverMarginTop - coverMarginBottom;

                        int x;
                        // For right-to-left albums the two margins swap roles, so the spine side
                        // of each half gets the right margin instead of the left.
                        if (albumTypeData.RightToLeft == false)
                        {
                            x = control.Width / 2 + coverMarginLeft;
                            rectangles.Add(new Rectangle(x, y, width, height));
                            x = coverMarginRight;
                            rectangles.Add(new Rectangle(x, y, width, height));
                        }
                        else
                        {
                            x = control.Width / 2 + coverMarginRight;
                            rectangles.Add(new Rectangle(x, y, width, height));
                            x = coverMarginLeft;
                            rectangles.Add(new Rectangle(x, y, width, height));
                        }
                    }
                    else if (albumTypeData.EditableCoverType == EditableCoverTypes.FourEditablePagesCover)
                    {
                        // Glued leather covers split left and right like one-sheet pages; stitched
                        // ones split top and bottom.
                        if (albumTypeData.AlbumProductType == AlbumProductTypes.LeatherCoverFullSizeGlue)
                        {
                            int y = innerMarginTop;
                            int width = control.Width / 2 - innerMarginLeft - innerMarginRight;
                            int height = control.Height - innerMarginTop - innerMarginBottom;

                            int x = control.Width / 2 + innerMarginLeft;
                            rectangles.Add(new Rectangle(x, y, width, height));
                            
                            x = innerMarginRight;
                            rectangles.Add(new Rectangle(x, y, width, height));
                        }
                        else if (albumTypeData.AlbumProductType == AlbumProductTypes.LeatherCoverFullSizeStitch)//stitch
                        {
                            int x = innerMarginLeft;
                            int y = innerMarginTop;
                            int width = control.Width - innerMarginLeft - innerMarginRight;
                            int height = control.Height / 2 - innerMarginTop - innerMarginBottom;
                            rectangles.Add(new Rectangle(x, y, width, height));

                            y = control.Height / 2 + innerMarginTop;
                            rectangles.Add(new Rectangle(x, y, width, height));
                        }
                    }
                    else if (albumTypeData.EditableCoverType == EditableCoverTypes.CoverFromThreePages)
                    {
                        int x = coverMarginLeft;
                        int y = coverMarginTop;
                        int width = control.Width - coverMarginLeft - coverMarginRight;
                        int height = control.Height - coverMarginTop - coverMarginBottom;
                        rectangles.Add(new Rectangle(x, y, width, height));
                    }
                    break;
                case AlbumPageType.LeftPageOutside:
                case AlbumPageType.RightPageOutside:
                    // For stitched leather, an outside page is one half of the sheet:
                    // RightPageOutside is the top half and LeftPageOutside the bottom half.
                    if (albumTypeData.AlbumProductType == AlbumProductTypes.LeatherCoverFullSizeStitch)
                    {
                        int width = control.Width - innerMarginLeft - innerMarginRight;
                        int height = control.Height / 2 - innerMarginTop - innerMarginBottom;

                        int x = innerMarginLeft;
                        int y;
                        if (albumPageType == AlbumPageType.RightPageOutside)
                            y = innerMarginTop;
                        else
                            y = control.Height / 2 + innerMarginTop;

                        rectangles.Add(new Rectangle(x, y, width, height));
                    }
                    else
                    {
                        int x = 0;
                        int x2 = 0;

                        // x2 is the rectangle width: half the control minus both margins.
                        // Two-sheet binding keeps it in the left half and moves only the start
                        // margin for right-to-left. One-sheet binding picks the half from the page
                        // type, mirrored for right-to-left.
                        if (albumTypeData.BindingMethod == BindingMethodTypes.TwoSheetBinding)
                        {
                            if (albumTypeData.RightToLeft)
                            {
                                x = innerMarginRight;
                            }
                            else
                            {
                                x = innerMarginLeft;
                            }
                            x2 = control.Width / 2 - innerMarginLeft - innerMarginRight;
                        }
                        else if (albumTypeData.BindingMethod == BindingMethodTypes.OneSheetBinding)
                        {
                            if (albumTypeData.RightToLeft)
                            {
                                x = (albumPageType == AlbumPageType.LeftPageOutside) ? innerMarginRight : control.Width / 2 + innerMarginLeft;
                            }
                            else
                            {
                                x = (albumPageType == AlbumPageType.LeftPageOutside) ? control.Width / 2 + innerMarginLeft : innerMarginRight;
                            }
                            x2 = control.Width / 2 - innerMarginLeft - innerMarginRight;
                        }

                        int y = innerMarginTop;
                        int height = control.Height - innerMarginTop - innerMarginBottom;

                        rectangles.Add(new Rectangle(x, y, x2, height));
                    }
                    break;
            }

            return (Rectangle[])rectangles.ToArray(typeof(Rectangle));
        }

        public void DrawMarginPaths(Graphics graphics, AlbumTypeData albumTypeData, AlbumPageType albumPageType, int pageIndex, Control control)
        {
            // Draws every margin rectangle as a dotted NOT-XOR outline in dark blue and labels it
            // with a localized text at its bottom edge, at the right for left-to-right albums and
            // at the left for right-to-left ones.
            String text = ApplicationTexts.Global.Text(10441);
            Color color = Color.DarkBlue;
            Brush brush = new SolidBrush(color);
            System.Drawing.Font font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(177)));
            StringFormat format = new StringFormat();
            format.Alignment = albumTypeData.RightToLeft ? StringAlignment.Near : StringAlignment.Far;
            format.LineAlignment = StringAlignment.Far;

            Rectangle[] marginRectangles = GetMarginRectangles(albumTypeData, albumPageType, pageIndex, control);

            for (int i = 0; i < marginRectangles.Length; i++)
            {
                // NOT-XOR combines the pen with the pixels underneath, so the outline stays
                // visible on light and dark backgrounds, and drawing the same rectangle again
                // restores the pixels. A width of 0 gives GDI's one-pixel pen.
                PaintUtils.GDI32.DrawRectangle(graphics, PaintUtils.GDI32.PenStyles.PS_DOT, 0, color,
                    PaintUtils.GDI32.DrawingMode.R2_NOTXORPEN, marginRectangles[i]);
                graphics.DrawString(text, font, brush, marginRectangles[i], format);
            }
        }

        public void DrawAlbumCoverSpredLines(Graphics graphics, AlbumTypeData albumTypeData, double phisicalWidth, double phisicalHeight, Control control)
        {
            // Cover spine lines: stitched leather gets one horizontal line at mid-height and glued
            // leather one vertical line at mid-width. One-page covers get spine lines, and
            // three-page covers get the four fold lines around the front and back parts.
            if (albumTypeData.AlbumProductType == AlbumProductTypes.LeatherCoverFullSizeStitch)
                graphics.DrawLine(m_spreadPen, (int)m_spreadPen.Width, (int)(control.Height / 2 - m_spreadPen.Width / 2), control.Width - (int)m_spreadPen.Width, (int)(control.Height / 2 - m_spreadPen.Width / 2));
            else if (albumTypeData.AlbumProductType == AlbumProductTypes.LeatherCoverFullSizeGlue)
                graphics.DrawLine(m_spreadPen, control.Width / 2, (int)m_spreadPen.Width, control.Width / 2, control.Height - (int)m_spreadPen.Width);
            else if (albumTypeData.EditableCoverType == EditableCoverTypes.OneEditablePageCover)
            {
                if (albumTypeData.PrintData.PageThickness > 0.001 ||
                    albumTypeData.PrintData.CoverThickness > 0.001 ||
                    albumTypeData.PrintData.MinSplineWidth > 0.001)
                {
                    double scale = (double)control.Width / phisicalWidth;
                    int marginX = (int)(scale * (albumTypeData.PrintedCoverSizeX / 2.0) + 0.5);
                    graphics.DrawLine(m_spreadPen, marginX, (int)m_spreadPen.Width, marginX, control.Height - (int)m_spreadPen.Width);
                    graphics.DrawLine(m_spreadPen, control.Width - marginX, (int)m_spreadPen.Width, control.Width - marginX, control.Height - (int)m_spreadPen.Width);
                }
                else
                {
                    graphics.DrawLine(m_spreadPen, control.Width / 2, (int)m_spreadPen.Width, control.Width / 2, control.Height - (int)m_spreadPen.Width);
                }
            }
            else if (albumTypeData.EditableCoverType == EditableCoverTypes.CoverFromThreePages)
            {
                // The three-page cover has a folding strip at each edge, then a cover part, both
                // scaled by pixels per physical unit. Lines mark both edges of each cover part,
                // mirrored from the right side.
                double scale = (double)control.Width / phisicalWidth;
                int coverMarginX = (int)(scale * albumTypeData.CoverMarks.FoldingSpace + 0.5);
                int coverMarkWidth = (int)(scale * albumTypeData.CoverMarks.CoverPhisicalWidth + 0.5);

                graphics.DrawLine(m_spreadPen, coverMarginX, (int)m_spreadPen.Width, coverMarginX, control.Height - (int)m_spreadPen.Width);
                graphics.DrawLine(m_spreadPen, coverMarginX + coverMarkWidth, (int)m_spreadPen.Width, coverMarginX + coverMarkWidth, control.Height - (int)m_spreadPen.Width);
                graphics.DrawLine(m_spreadPen, control.Width - coverMarginX - coverMarkWidth, (int)m_spreadPen.Width, control.Width - coverMarginX - coverMarkWidth, control.Height - (int)m_spreadPen.Width);
                graphics.DrawLine(m_spreadPen, control.Width - coverMarginX, (int)m_spreadPen.Width, control.Width - coverMarginX, control.Height - (int)m_spreadPen.Width);
            }
        }

        public void DrawAlbumPageSpredLines(Graphics graphics, AlbumTypeData albumTypeData, double phisicalWidth, double phisicalHeight, Control control)
        {
            // Inner pages: stitched leather gets a horizontal fold at mid-height, one-sheet
            // binding a vertical one at mid-width, and two-sheet binding gets no line.
            if (albumTypeData.AlbumProductType == AlbumProductTypes.LeatherCoverFullSizeStitch)
                graphics.DrawLine(m_spreadPen, (int)m_spreadPen.Width, (int)(control.Height / 2 - m_spreadPen.Width / 2), control.Width - (int)m_spreadPen.Width, (int)(control.Height / 2 - m_spreadPen.Width / 2));
            else if (albumTypeData.BindingMethod == BindingMethodTypes.OneSheetBinding)
            {
                graphics.DrawLine(m_spreadPen, control.Width / 2, (int)m_spreadPen.Width, control.Width / 2, control.Height - (int)m_spreadPen.Width);
            }
        }

        public void PaintDisplayedPage(CommonData commonData, MainForm form, Graphics graphics)
        {
            // Nothing is painted without a valid current page and its template.
            if (commonData.Page1 < 0)
                return;
            if (commonData.PageTemplate1 == null)
                return;

            // Album mode draws, in order: spread lines, margin outlines, element warnings,
            // background warnings, locks and the border. Template-set mode draws only a centre
            // line, locks and the border.
            if (commonData.DisplayType == DisplayTypes.Album)
            {
                if (GeneralUtils.IsAlbumCover(((AlbumOrderData.AlbumPage)commonData.AlbumOrderData.Pages[commonData.Page1]).PageType))
                {
                	// External cover albums return before anything else is drawn, including the
                	// margins and the page border.
                	if (GeneralUtils.IsExternalCoverAlbum(commonData.AlbumData))
                		return;
                    DrawAlbumCoverSpredLines(graphics, commonData.AlbumData.AlbumTypeData,
                        commonData.PageTemplate1.SizeX, commonData.PageTemplate1.SizeY, form.picDisplayedPage1);

                    if (commonData.PageTemplate1.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages
                        && commonData.AlbumData.AlbumTypeData.EditableCoverType == EditableCoverTypes.CoverFromThreePages)
                    {
                        // Outlines each background image slot of a three-page cover 2 px inside
                        // its edges. Slots of 4 px or less on either side are skipped, since the
                        // inset rectangle would have no positive size.
                        for (int i = 0; i < commonData.PageTemplate1.BgElement.Items.Count; i++)
                        {
                            Rectangle itemRect = commonData.MainForm.MouseUtils.GetBgItemRectangle(
                                commonData.MainForm.picDisplayedPage1.ClientRectangle,
                                commonData.PageTemplate1, i,
                                false);

                            if (itemRect.Width > 4 && itemRect.Height > 4)
                            {
                                GDI32.DrawRectangle(graphics, GDI32.PenStyles.PS_SOLID, 0, Color.DarkBlue,
                                    GDI32.DrawingMode.R2_NOTXORPEN,
                                    new Rectangle(itemRect.Left + 2, itemRect.Top + 2, itemRect.Width - 4, itemRect.Height - 4));
                            }
                        }
                    }
                }
                else
                {
                    DrawAlbumPageSpredLines(graphics, commonData.AlbumData.AlbumTypeData,
                        commonData.PageTemplate1.SizeX, commonData.PageTemplate1.SizeY, form.picDisplayedPage1);
                }
                DrawMarginPaths(graphics, commonData.AlbumData.AlbumTypeData, GeneralUtils.GetAlbumPageType(commonData, commonData.Page1),
                    GeneralUtils.GetAlbumPageIndex(commonData), form.picDisplayedPage1);

                // Painting only reads the warnings stored earlier; elements of other types get
                // NoWarning, which draws nothing.
                foreach (TmplFileElement element in commonData.PageTemplate1.Elements)
                {
                    PrintWarningTypes imageType = PrintWarningTypes.NoWarning;
                    if (element is PicInstance)
                        imageType = (element as PicInstance).WarnForPrint;
                    else if (element is RTFTextInstance)
                        imageType = (element as RTFTextInstance).WarnForPrint;
                    else
                        imageType = PrintWarningTypes.NoWarning;
                    DrawWarning(graphics, form.picDisplayedPage1, element, imageType, commonData, form);
                }

                if (commonData.PageTemplate1.BgElement.Type != BgFileElement.BgType.BgType_MultipleImages)
                {
                    DrawBGWarning(graphics, form.picDisplayedPage1, commonData.PageTemplate1, commonData, form);
                }
                else
                {
                    // Before drawing its warning, each slot template gets the slot's current
                    // screen rectangle written into it, so GetWarningLocation places the icon from
                    // up-to-date geometry. This also changes the template's position and size
                    // during paint.
                    for (int i = 0; i < commonData.PageTemplate1.BgElement.Items.Count; i++)
                    {
                        if (commonData.PageTemplate1.BgElement.Items[i].Template != null)
                        {
                            Rectangle itemRect = commonData.MainForm.MouseUtils.GetBgItemRectangle(
                                form.picDisplayedPage1.ClientRectangle,
                                commonData.PageTemplate1, i,
                                false);

                            commonData.PageTemplate1.BgElement.Items[i].Template.Top = itemRect.Top;
                            commonData.PageTemplate1.BgElement.Items[i].Template.Left = itemRect.Left;
                            commonData.PageTemplate1.BgElement.Items[i].Template.Width = itemRect.Width;
                            commonData.PageTemplate1.BgElement.Items[i].Template.Height = itemRect.Height;

                            if (commonData.PageTemplate1.BgElement.Items[i].Template is PicInstance)
                                DrawWarning(graphics, form.picDisplayedPage1, (commonData.PageTemplate1.BgElement.Items[i].Template as PicInstance), commonData, form);
                        }
                    }
                }

                // A locked page draws one page-wide lock and skips the per-slot locks; those are
                // drawn only when the page itself is editable.
                if (commonData.PageTemplate1.EditType == EditTypes.pageEditForbidden ||
                    commonData.PageTemplate1.EditType == EditTypes.pageEditForbiddenAddDelete)
                {
                    // DrawLock anchors the lock at the top-right corner for right-to-left albums
                    // and at the top-left otherwise.
                    DrawLock(graphics, m_bmpLockPage, new Rectangle(0, 0, form.picDisplayedPage1.Width, form.picDisplayedPage1.Height),
                        commonData.AlbumData.AlbumTypeData.RightToLeft);
                }
                else if (commonData.PageTemplate1.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages)
                {
                    for (int i = 0; i < commonData.PageTemplate1.BgElement.Items.Count; i++)
                    {
                        if (commonData.PageTemplate1.BgElement.Items[i].Template != null &&
                            commonData.PageTemplate1.BgElement.Items[i].Template is PicInstance)
                        {
                            if (commonData.PageTemplate1.BgElement.Items[i].Template.EditType == EditTypes.pageEditForbidden ||
                                commonData.PageTemplate1.BgElement.Items[i].Template.EditType == EditTypes.pageEditForbiddenAddDelete)
                            {
                                DrawLock(graphics, m_bmpLockBackground,
                                    commonData.MainForm.MouseUtils.GetBgItemRectangle(
                                    form.picDisplayedPage1.ClientRectangle,
                                    commonData.PageTemplate1, i,
                                    false),
                                    commonData.AlbumData.AlbumTypeData.RightToLeft);
                            }
                        }
                    }
                }

                DrawDisplayedPageBorders(graphics, form);
            }
            else if (commonData.DisplayType == DisplayTypes.TemplateSet)
            {
                // Covers and one-sheet bindings get a centre line in the selection pen: vertical
                // for a Horizontal background layout, horizontal otherwise.
                bool drawGrayLine = false;
                AlbumPageType albumPageType = GeneralUtils.GetTemplateSetPageType(commonData.TemplateSetData.FileTemplateSet.TemplateSet, commonData.Page1);
                if (albumPageType == AlbumPageType.EditableCover)
                {
                    drawGrayLine = true;
                }
                else if (commonData.TemplateSetData.FileTemplateSet.TemplateSet.BindingMethod == BindingMethodTypes.OneSheetBinding)
                {
                    drawGrayLine = true;
                }

                if (drawGrayLine)
                {
                    Point p1 = Point.Empty;
                    Point p2 = Point.Empty;

                    if (commonData.PageTemplate1.BgElement.Layout == BgFileElement.BackgroundLayout.Horizontal)
                    {
                        // The spread pen width is subtracted before halving. Example: an 800 px
                        // wide box gives lineX = (800 - 3) / 2 = 398.
                        int lineX = (int)((form.picDisplayedPage1.Width - m_spreadPen.Width) / 2.0);
                        p1 = new Point(lineX, (int)m_spreadPen.Width);
                        p2 = new Point(lineX, form.picDisplayedPage1.Height - (int)m_spreadPen.Width);
                    }
                    else
                    {
                        int lineY = (int)((form.picDisplayedPage1.Height - m_spreadPen.Width) / 2.0);
                        p1 = new Point((int)m_spreadPen.Width, lineY);
                        p2 = new Point(form.picDisplayedPage1.Width - (int)m_spreadPen.Width, lineY);
                    }

                    graphics.DrawLine(m_sSelectedPen, p1, p2);
                }
                if (commonData.PageTemplate1.EditType == EditTypes.pageEditForbidden ||
                    commonData.PageTemplate1.EditType == EditTypes.pageEditForbiddenAddDelete)
                {
                    DrawLock(graphics, m_bmpLockPage, new Rectangle(0, 0, form.picDisplayedPage1.Width, form.picDisplayedPage1.Height),
                        commonData.TemplateSetData.RightToLeft);
                }
                else if (commonData.PageTemplate1.BgElement.Type == BgFileElement.BgType.BgType_MultipleImages)
                {
                    for (int i = 0; i < commonData.PageTemplate1.BgElement.Items.Count; i++)
                    {
                        if (commonData.PageTemplate1.BgElement.Items[i].Template != null &&
                            commonData.PageTemplate1.BgElement.Items[i].Template is PicInstance)
                        {
                            if (commonData.PageTemplate1.BgElement.Items[i].Template.EditType == EditTypes.pageEditForbidden ||
                                commonData.PageTemplate1.BgElement.Items[i].Template.EditType == EditTypes.pageEditForbiddenAddDelete)
                            {
                                DrawLock(graphics, m_bmpLockBackground,
                                    commonData.MainForm.MouseUtils.GetBgItemRectangle(
                                    form.picDisplayedPage1.ClientRectangle,
                                    commonData.PageTemplate1, i,
                                    false),
                                    commonData.TemplateSetData.RightToLeft);
                            }
                        }
                    }
                }
                DrawDisplayedPageBorders(graphics, form);
            }
        }

        public void DrawDisplayedPageBorders(Graphics graphics, MainForm form)
        {
            // Draws a frame of the shared selection pen around the whole displayed page box, from
            // its origin to its full width and height.
            Point curPos = form.picDisplayedPage1.PointToClient(Control.MousePosition);

            Rectangle rect;
            rect = new Rectangle();
            rect.Width = form.picDisplayedPage1.Width;
            rect.Height = form.picDisplayedPage1.Height;

            graphics.DrawRectangle(m_sSelectedPen, 0, 0, form.picDisplayedPage1.Width, form.picDisplayedPage1.Height);
        }

        public void DrawLock(Graphics g, Bitmap bmpLock, Rectangle rectDest, bool rightToLeft)
        {
            // Draws the lock bitmap at its natural size at the top corner of rectDest chosen by
            // reading direction. The instance image attributes make white pixels transparent and
            // scale opacity to 30%.
            if (bmpLock != null)
            {
                g.DrawImage(bmpLock, new Rectangle(
                    new Point((rightToLeft) ? rectDest.Right - bmpLock.Width : rectDest.Left, rectDest.Top)
                    , bmpLock.Size), 0, 0, bmpLock.Width, bmpLock.Height, GraphicsUnit.Pixel,
                    m_imageAttributes);
            }
        }
        #endregion

        #region Uninitialized Data
        /// <summary>
        /// Hidden control shared by all instances and used only to turn RTF into plain text in
        /// GetRTFTextInstancePlainText.
        /// </summary>
        private static RichTextBox m_richTextBox = new RichTextBox();

        /// <summary>
        /// Raw GDI calls for raster-operation drawing, which System.Drawing does not offer. With
        /// these modes, outlines can combine with the pixels below and be erased by drawing them
        /// again.
        /// </summary>
        internal class GDI32
        {
            /// <summary>
            /// Passed as is to CreatePen, so the values must match the Win32 pen-style constants;
            /// the members after PS_SOLID count up from 0.
            /// </summary>
            public enum PenStyles
            {
                PS_SOLID = 0,
                PS_DASH,

                PS_DOT,
                PS_DASHDOT,
                PS_DASHDOTDOT,
                PS_NULL,
                PS_INSIDEFRAME,
                PS_USERSTYLE,
                PS_ALTERNATE,
                PS_STYLE_MASK = 15
            };

            /// <summary>
            /// Passed as is to SetROP2, so each value must match the Win32 raster-operation code of
            /// the same name.
            /// </summary>
            public enum DrawingMode
            {
                R2_BLACK = 1,
                R2_NOTMERGEPEN = 2,
                R2_MASKNOTPEN = 3,
                R2_NOTCOPYPEN = 4,
                R2_MASKPENNOT = 5,
                R2_NOT = 6,
                R2_XORPEN = 7,
                R2_NOTMASKPEN = 8,
                R2_MASKPEN = 9,
                R2_NOTXORPEN = 10,
                R2_NOP = 11,
                R2_MERGENOTPEN = 12,
                R2_COPYPEN = 13,
                R2_MERGEPENNOT = 14,
                R2_MERGEPEN = 15,
                R2_WHITE = 16,
                R2_LAST = 16
            };
 
            /// <summary>
            /// GDI Rectangle outlines with the selected pen and fills with the selected brush; the
            /// right and bottom edges passed in lie just outside the drawn shape.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "Rectangle")]
            public static extern bool Rectangle(IntPtr hDC, // handle to DC
                    int left,    // x-coord. of bounding rectangle's upper- left corner
                    int top,   // y-coord. of bounding rectangle's upper- left corner
                    int right,  // x-coord. of bounding rectangle's lower- right corner
                    int bottom // y-coord. of bounding rectangle's lower- right corner
                );
            
            [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "SetROP2")]
            public static extern int SetROP2(IntPtr hDC,  // handle to device context
                    int fnDrawMode        // drawing mode
                );
            
            [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "MoveToEx")]
            public static extern bool MoveToEx(IntPtr hDC,      // device context handle
                   int x,          // x-coordinate of new current position
                   int y,          // y-coordinate of new current position
                   ref System.Drawing.Point p);    // pointer to old current position
            
            [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "LineTo")]
            public static extern bool LineTo(IntPtr hdc, // handle to device context
                    int x, // x-coordinate of ending point
                    int y  // y-coordinate of ending point
                );

            [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "CreatePen")]
            public static extern IntPtr CreatePen(
                    int fnPenStyle, // pen style
                    int nWidth,     // pen width
                    int crColor     // pen color
                );

            [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "SelectObject")]
            public static extern IntPtr SelectObject(
                    IntPtr hDC,      // device context handle
                    IntPtr hObj      // handle to object  
                );

            [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
            public static extern bool DeleteObject(
                    IntPtr hObj      // handle to object  
                );

            /// <summary>
            /// Packs a Color into a GDI COLORREF with red in the low byte, green next and blue
            /// above, dropping alpha. Example: DarkBlue (0, 0, 139) becomes 139 &lt;&lt; 16.
            /// </summary>
            public static int GetRGB(Color color)
            {
                return (color.R | (color.G << 8) | (color.B << 16));
            }

            /// <summary>
            /// Takes the Graphics' device context, creates and selects a pen, sets the raster mode,
            /// draws, deletes the pen and releases the context. The Graphics must not be used
            /// between GetHdc and ReleaseHdc, so all GDI calls sit inside that span.
            /// </summary>
            public static void DrawRectangle(Graphics graphics, PenStyles penStyle, int width, Color color, DrawingMode drawingMode, Rectangle rectangle)
            {
                IntPtr hDC = graphics.GetHdc();
                
                IntPtr hPen = CreatePen((int)penStyle, width, GetRGB(color));
                SelectObject(hDC, hPen);
                SetROP2(hDC, (int)drawingMode);

                Rectangle(hDC, rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);

                DeleteObject(hPen);

                graphics.ReleaseHdc(hDC);
            }

            /// <summary>
            /// Same device-context sequence as DrawRectangle. MoveToEx sets the start point (the
            /// old position it returns is discarded), and LineTo draws to the end point without
            /// painting that final pixel.
            /// </summary>
            public static void DrawLine(Graphics graphics, PenStyles penStyle, int width, Color color, DrawingMode drawingMode, 
                int x1, int y1, int x2, int y2)
            {
                IntPtr hDC = graphics.GetHdc();

                IntPtr hPen = CreatePen((int)penStyle, width, GetRGB(color));
                SelectObject(hDC, hPen);
                SetROP2(hDC, (int)drawingMode);

                Point p = new Point();
                MoveToEx(hDC, x1, y1, ref p);
                LineTo(hDC, x2, y2);
                DeleteObject(hPen);

                graphics.ReleaseHdc(hDC);
            }

            /// <summary>
            /// Routes through DrawRectangle with R2_NOTXORPEN as the raster mode.
            /// </summary>
            public static void DrawXORRectangle(Graphics graphics, PenStyles penStyle, int width, Color color, DrawingMode drawingMode,
                Rectangle rectangle)
            {
                DrawRectangle(graphics, penStyle, width, color, DrawingMode.R2_NOTXORPEN, rectangle);
            }

            /// <summary>
            /// XOR line: drawing the same line twice with the same pen restores the original
            /// pixels, so it can be erased by drawing it again.
            /// </summary>
            public static void DrawXORLine(Graphics graphics, PenStyles penStyle, int width, Color color,
                int x1, int y1, int x2, int y2)
            {
                DrawLine(graphics, penStyle, width, color, DrawingMode.R2_XORPEN, x1, y1, x2, y2);
            }
        }
        #endregion
    }
}
