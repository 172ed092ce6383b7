/*
 * Shrinks the pictures of the current album order so that each is no larger than its layout in the
 * album needs. ShrinkAlbumOrder walks every file of the order and asks CheckImageMaxSize for the
 * longest side any placement needs. It writes a reduced copy next to the file and keeps it only if
 * it is smaller on disk than the file stored with the order. CheckImageMaxSize checks each page
 * that uses the file through CheckImageSizeForAlbumPage, which checks each placement through
 * CheckImageSizeForPic; zero at any level means the original size must be kept. The static
 * overloads take CommonData explicitly, and the instance ones pass the stored one.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Forms;

using TelbeLia;
using TelbeLia.Files;
using TelbeLia.Objects;
using TelbeLia.Utilities;
using TelbeLia.Controls;
using System.Threading;

namespace AlbumMaker.Utils
{
    public class OrderManipulation
    {
        protected CommonData m_commonData;

        public OrderManipulation(CommonData commonData)
        {
            m_commonData = commonData;
        }

        /// <summary>
        /// Works on the copies in tempFolder\Pictures but compares them with the files in the
        /// order's folder under the base folder. A file whose size can't be computed, or that needs
        /// its full size, is left untouched.
        /// </summary>
        public void ShrinkAlbumOrder(string tempFolder, Form form)
        {
            ProgressManager progressManager = new ProgressManager();
            progressManager.InitProgressDisplay(form, 0, m_commonData.Files.Count, 1,
                ApplicationTexts.Global.Text(10306), !ApplicationTexts.Global.RightToLeft);

            for (int i = 0; i < m_commonData.Files.Count; i++)
            {
                progressManager.UpdateProgress();

                AlbumPicFileData fileData = (AlbumPicFileData)m_commonData.Files[i];

                fileData.CalculateSize();

                string currFullFileName = tempFolder + "\\Pictures\\" + fileData.Name;
                string origFullFileName = m_commonData.LocalConfig.BaseFolder + "\\" + m_commonData.AlbumOrderData.OrderData.Number + "\\Pictures\\" + fileData.Name;
                string resultFullFileName = currFullFileName; //save result in this file

                // Must start at zero because CheckImageMaxSize folds the page sizes into it with
                // Math.Max.
                int minImageDim = 0;
                if (CheckImageMaxSize(fileData, ref minImageDim))
                {
                    if (minImageDim == 0) //too low dpi
                    {
                        //do not reduce
                        Console.WriteLine("leaving original size");
                    }
                    else //is reduce-able
                    {
                        // The reduced copy goes beside the target with "tmp1" before the
                        // extension, e.g. Pictures\beach.jpg becomes Pictures\beachtmp1.jpg.
                        string tempFileName = Path.Combine(Path.GetDirectoryName(resultFullFileName), Path.GetFileNameWithoutExtension(resultFullFileName) + "tmp1" + Path.GetExtension(resultFullFileName));

                        //call code that reduce the size abd resave on resultFullFileName
                        bool ret = ImageManipulation.CreateLowResFile(currFullFileName, tempFileName, minImageDim, 95);
                        if (ret)
                        {
                            //resizing success -> create
                            try
                            {
                                // Compares with the file kept in the order's folder, not with the
                                // copy being shrunk; only a smaller result replaces the copy.
                                if (FileIsSmaller(tempFileName, origFullFileName))
                                {
                                    // move back to the resultFileName. if fails then copy the original
                                    CopyLowResFile(origFullFileName, resultFullFileName, tempFileName);
                                }
                                else
                                {
                                    try
                                    {
                                        //not smaller, err...delete it
                                        File.Delete(tempFileName);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }
                        else
                            Console.WriteLine("error creating res file, reconstructing original image");
                    }
                }
                else //error getting image size
                {
                    Console.WriteLine("error calculating max dimensions size for image: " + currFullFileName);
                }
            }

            progressManager.CleanProgressDisplay();
        }

        /// <summary>
        /// Replaces destFileName with the temp file. If the destination can't be deleted, it
        /// returns true and leaves the temp file in place. Otherwise it tries to move the temp file
        /// up to four times, one second apart. If every move fails, it copies the original back
        /// over the destination, also up to four times, and shows the last error and returns false
        /// when all copies fail.
        /// </summary>
        protected bool CopyLowResFile(string originalFileName, string destFileName, string tempFileName)
        {
            try {
                File.Delete(destFileName);
            }
            catch
            {
                return true;
            }
            for (int i = 0; i < 4; i++)
            {
                try
                {
                    File.Move(tempFileName, destFileName);
                    return true;
                }
                catch
                {
                    Thread.Sleep(1000);
                }
            }

            for (int i = 0; i < 4; i++) {
                try
                {
                    File.Copy(originalFileName, destFileName);
                    return true;
                }
                catch (Exception ex)
                {
                    Thread.Sleep(1000);
                    if (i == 3)
                        MessageBox.Show(ex.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// Compares byte lengths on disk. A missing file or any other error reading the sizes
        /// returns false, so the caller then discards the reduced copy.
        /// </summary>
        protected bool FileIsSmaller(string fileName, string originalFileName)
        {
            try
            {
                FileInfo destInfo = new FileInfo(fileName);
                FileInfo origInfo = new FileInfo(originalFileName);
                return (destInfo.Length < origInfo.Length);
            }
            catch {
            }

            return false; 
        }

        /// <summary>
        /// Compares pixel area with the recorded real size, e.g. 1500x1000 against 3000x2000 counts
        /// as smaller. If the width or height reads as zero, it returns false.
        /// </summary>
        protected bool FileIsSmaller(string fileName, AlbumPicFileData data)
        {
            int bpp = 3;

            int imgW = 0, imgH = 0;
            ImageManipulation.GetImageFileDimensions(fileName, ref bpp, ref imgW, ref imgH);
            if (imgH == 0 || imgW == 0)
                return false;

            if (imgW * imgH < data.RealHeight * data.RealWidth)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Combines the needs of every page that uses the file: the result is the largest page
        /// requirement plus a 10-pixel margin, e.g. pages needing 1200 and 1800 give 1810. A page
        /// that needs the full image, has no template, or doesn't place the file yields zero. That
        /// stops the loop and means no reduction.
        /// </summary>
        public static bool CheckImageMaxSize(CommonData commonData, AlbumPicFileData fileData, ref int minDimensionSize)
        {
            for (int i = 0; i < fileData.Used.Count; i++)
            {
                int pageIndex = (int)fileData.Used[i];
                PageData pageData = (PageData)commonData.PagesData[pageIndex];
                int minPageSize = 0;
                if (pageData.TemplateFileSingle != null)
                {
                    if (!CheckImageSizeForAlbumPage(commonData, fileData, pageData.TemplateFileSingle, ref minPageSize))
                        return false;
                }

                if (minPageSize == 0)
                {
                    minDimensionSize = 0;
                    break;
                }

                minDimensionSize = Math.Max(minDimensionSize, minPageSize);
            }

            if(minDimensionSize>0)
                minDimensionSize = minDimensionSize + 10;

            return true;
        }

        protected bool CheckImageMaxSize(AlbumPicFileData fileData, ref int minDimensionSize)
        {
            return CheckImageMaxSize(m_commonData, fileData, ref minDimensionSize);
        }

        /// <summary>
        /// Resets minDimSize to zero, then sets it to the longest side needed by the largest
        /// placement of this file on the page. It returns zero at once when any placement needs the
        /// full image, and also leaves zero when the file isn't placed on the page.
        /// </summary>
        public static bool CheckImageSizeForAlbumPage(CommonData commonData, AlbumPicFileData fileData, TemplateFileSingle page, ref int minDimSize)
        {
            minDimSize = 0;
            int imageSize = 0;
            for (int i = 0; i < page.Elements.Count; i++)
            {
                TmplFileElement elt = (TmplFileElement)page.Elements[i];
                if (elt.Type == TmplFileElement.ElTypes.Picture)
                {
                    int maxWidth = 0;
                    int maxHeight = 0;
                    PicInstance pic = (PicInstance)elt;
                    if (pic.FileName == fileData.Name)
                    {
                        CheckImageSizeForPic(commonData, page, pic, ref maxWidth, ref maxHeight, fileData);
                        if (maxHeight == 0 || maxWidth == 0)
                        {
                            minDimSize = 0;
                            return true;
                        }

                        imageSize = Math.Max(maxWidth, maxHeight);
                        minDimSize = Math.Max(minDimSize, imageSize);
                    }
                }
            }

            return true;
        }

        protected bool CheckImageSizeForAlbumPage(AlbumPicFileData fileData, TemplateFileSingle page, ref int minDimSize)
        {
            return CheckImageSizeForAlbumPage(m_commonData, fileData, page, ref minDimSize);
        }

        /// <summary>
        /// Starts from the file's real size and lets the paint utilities compute the pixel size
        /// needed at the configured sending DPI. A result within 10 pixels of the real size in
        /// either dimension is reported as zero. For example, real 3000x2000 with target 2995x1500
        /// gives zero because 2995 exceeds 2990.
        /// </summary>
        public static bool CheckImageSizeForPic(CommonData commonData, TemplateFileSingle page, PicInstance pic, ref int maxWidth, ref int maxHeight, AlbumPicFileData fileData)
        {
            int targetWidth = fileData.RealWidth;
            int targetHeight = fileData.RealHeight;
            commonData.PaintUtils.CalculateOptimalSizesForPicInstance(page, fileData, pic, commonData.ConfigData.SentPicDPI, ref targetWidth, ref targetHeight);

            maxWidth = targetWidth;
            maxHeight = targetHeight;

            if (targetWidth > fileData.RealWidth - 10 || targetHeight > fileData.RealHeight - 10) //10 here is for not actually measured maximized images
            {
                maxWidth = 0;
                maxHeight = 0;
            }

            return true;
        }

        public bool CheckImageSizeForPic(TemplateFileSingle page, PicInstance pic, ref int maxWidth, ref int maxHeight, AlbumPicFileData fileData)
        {
            return CheckImageSizeForPic(m_commonData, page, pic, ref maxWidth, ref maxHeight, fileData);
        }

        /// <summary>
        /// Raises outW and outH to the new candidate values but never above the image size, e.g.
        /// image width 1000, outW 400 and candidate 1200 give 1000.
        /// </summary>
        protected void UpdateImageOutSize(int imageW, int imageH, int tempOutW, int tempOutH, ref int outW, ref int outH)
        {
            outW = tempOutW > outW ? tempOutW : outW;
            if (outW > imageW)
                outW = imageW;

            outH = tempOutH > outH ? tempOutH : outH;
            if (outH > imageH)
                outH = imageH;
        }
    }
}
