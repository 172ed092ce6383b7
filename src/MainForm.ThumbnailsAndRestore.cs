/*
 * Supplies the thumbnail, sorting and restore helpers of the main album form, plus several menu
 * and paint handlers. Filters decide which picture file entries are shown. The comparers order
 * list view items by name, use count or pixel area, reading the AlbumPicFileData held in each
 * item's Tag. Thumbnail code scales an image to fit a box while keeping its aspect ratio, and the
 * opacity helpers draw an image through an alpha color matrix, optionally with a cursor drawn on
 * top and turned into a new cursor. Restoring a backup unzips an order archive, swaps it into the
 * base folder and opens it, rolling back when nothing ends up displayed.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using TelbeLia.Objects;
using TelbeLia.Controls;
using AlbumMaker.Utils;
using TelbeLia.Utilities;
using TelbeLia.Files;
using Microsoft.Win32;
using System.Runtime.InteropServices;

#endregion

namespace AlbumMaker
{
    public partial class MainForm : System.Windows.Forms.Form
    {

        #region Dummy filter

        /// <summary>
        /// Filter that lets every picture file entry through, for views with no filtering.
        /// </summary>
        internal class DummyFilter : IThumbnailsFilter
        {
            #region IThumbnailsFilter Members

            bool IThumbnailsFilter.ToCheck(AlbumPicFileData albPicFileData)
            {
                return true;
            }

            #endregion
        }


        /// <summary>
        /// Passes entries whose Used collection holds at least one item; together with
        /// NotUsedFilter it puts every entry into exactly one of the two groups.
        /// </summary>
        internal class UsedFilter : IThumbnailsFilter
        {
            #region IThumbnailsFilter Members

            bool IThumbnailsFilter.ToCheck(AlbumPicFileData albPicFileData)
            {

                return albPicFileData.Used.Count > 0;
            }

            #endregion
        }

        /// <summary>
        /// Passes entries whose Used collection is empty, the exact complement of UsedFilter.
        /// </summary>
        internal class NotUsedFilter : IThumbnailsFilter
        {
            #region IThumbnailsFilter Members

            bool IThumbnailsFilter.ToCheck(AlbumPicFileData albPicFileData)
            {

                return albPicFileData.Used.Count == 0;
            }

            #endregion
        }

        /// <summary>
        /// this class holds the predefined thumbnails and other related items
        /// </summary>
        internal class ThumbnailDictionary
        {
            // variables

            /// <summary>
            /// sizes of picture per thumbnail size
            /// </summary>
            public List<System.Drawing.Size> ThumbnailSizes = new List<System.Drawing.Size>();
            /// <summary>
            /// predefined thumbnails per thumbnail size
            /// </summary>
            public Dictionary<string, System.Drawing.Bitmap> Thumbnails = new Dictionary<string, System.Drawing.Bitmap>();

            public static System.Drawing.Size MaxThumbnailSize = new System.Drawing.Size(250, 250);
            public static System.Drawing.Size MinThumbnailSize = new System.Drawing.Size(40, 40);
            public static int THUMBNAILS_COUNT = 64;

            /// <summary>
            /// Fits the bitmap inside size while keeping its aspect ratio. Width is first set to
            /// the box width and height is derived from it; if that height overflows the box, the
            /// height is clamped and the width recomputed. Example: 400x300 into 100x100 gives
            /// factor 1.333 and height 75.5, cast down to 75, so 100x75. 300x400 into 100x100 gives
            /// height 133, which overflows, so height 100 and width 75. The +0.5f rounds to nearest
            /// before the int cast truncates.
            /// </summary>
            public static System.Drawing.Bitmap CreateThumbnailImage(System.Drawing.Bitmap bitmap, System.Drawing.Size size)
            {
                int width = 0, height = 0;
                float factor = (float)bitmap.Width / (float)bitmap.Height;
                int newWidth = size.Width;
                width = newWidth;
                height = (int)((float)newWidth / factor + 0.5f);
                if (height > size.Height)
                {
                    height = size.Height;
                    width = Math.Min((int)((float)height * factor + 0.5f), size.Width);
                }
                // GetThumbnailImage returns an Image; wrapping it in a new Bitmap gives the caller
                // a Bitmap that it owns and must dispose.
                return new System.Drawing.Bitmap(bitmap.GetThumbnailImage(width, height, null, System.IntPtr.Zero));
            }

            /// <summary>
            /// Loads the file through a read-only stream that still allows other readers, then
            /// builds the thumbnail with the bitmap overload. The full image is disposed before the
            /// stream is closed, because an image read from a stream needs that stream open for as
            /// long as the image is in use.
            /// </summary>
            public static System.Drawing.Bitmap CreateThumbnailImage(string fileName, System.Drawing.Size size)
            {
                FileStream fStream = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                System.Drawing.Bitmap image = System.Drawing.Image.FromStream(fStream) as System.Drawing.Bitmap;
                System.Drawing.Bitmap thumbnailImage = CreateThumbnailImage(image, size);
                image.Dispose();
                fStream.Close();
                return thumbnailImage;
            }
        }

        /// <summary>
        /// Contract used by the filters above: ToCheck returns true when the entry should be
        /// displayed.
        /// </summary>
        internal interface IThumbnailsFilter
        {
            /// <summary>
            /// check if the curr item should be displayed
            /// </summary>
            /// <param name="albPicFileData"></param>
            /// <returns></returns>
            bool ToCheck(AlbumPicFileData albPicFileData);
        }

        # endregion

        #region Sortin Utilities

        /// <summary>
        /// implements the manual sorting of items by columns
        /// </summary>
        /// 

        internal abstract class ListViewItemComparer : System.Collections.IComparer
        {
            /// <summary>
            /// Compares two list view items by their AlbumPicFileData tags; if either tag is
            /// missing or of another type, the items count as equal. For any sort order other than
            /// Ascending, None included, the two entries are swapped before comparison, so the
            /// subclass result is reversed.
            /// </summary>
            protected int CompareListViewItems(System.Windows.Forms.ListViewItem x, System.Windows.Forms.ListViewItem y)
            {
                int compareResult = 0;

                if (x.Tag != null && y.Tag != null && x.Tag is AlbumPicFileData && y.Tag is AlbumPicFileData)
                {
                    AlbumPicFileData itemx = null;
                    AlbumPicFileData itemy = null;
                    if (x.ListView.Sorting == SortOrder.Ascending)
                    {
                        itemx = x.Tag as AlbumPicFileData;
                        itemy = y.Tag as AlbumPicFileData;
                    }
                    else
                    {
                        itemy = x.Tag as AlbumPicFileData;
                        itemx = y.Tag as AlbumPicFileData;
                    }

                    compareResult = CompareAlbumPicFileData(itemx, itemy);

                }

                return compareResult;
            }

            /// <summary>
            /// Subclasses give the ascending order of two entries; the caller handles the
            /// direction.
            /// </summary>
            protected abstract int CompareAlbumPicFileData(AlbumPicFileData x, AlbumPicFileData y);

            #region IComparer Members

            /// <summary>
            /// Casts both arguments straight to ListViewItem, so the comparer only suits a
            /// ListView's item sorter.
            /// </summary>
            int System.Collections.IComparer.Compare(Object x, Object y)
            {
                return this.CompareListViewItems((System.Windows.Forms.ListViewItem)x, (System.Windows.Forms.ListViewItem)y);
            }

            #endregion
        }

        internal class NameComparer : ListViewItemComparer
        {
            #region ListViewItemComparer Members

            protected override int CompareAlbumPicFileData(AlbumPicFileData x, AlbumPicFileData y)
            {
                // Case-insensitive name comparison with the invariant culture, so the order does
                // not change with the user's locale.
                return String.Compare(x.Name, y.Name, true, System.Globalization.CultureInfo.InvariantCulture);
            }

            #endregion
        }

        internal class UsedComparer : ListViewItemComparer
        {
            #region ListViewItemComparer Members

            /// <summary>
            /// Orders by the number of entries in Used, fewest first in ascending order; equal
            /// counts compare as 0.
            /// </summary>
            protected override int CompareAlbumPicFileData(AlbumPicFileData x, AlbumPicFileData y)
            {
                int cr = 0;

                if (x.Used.Count > y.Used.Count)
                {
                    cr = 1;
                }
                else if (x.Used.Count < y.Used.Count)
                {
                    cr = -1;
                }
                else
                {
                    cr = 0;
                }

                return cr;
            }

            #endregion
        }

        internal class PixelSizeComparer : ListViewItemComparer
        {
            #region ListViewItemComparer Members

            /// <summary>
            /// Orders by pixel area, RealWidth times RealHeight. For example, 800x600 (480000)
            /// sorts before 1000x500 (500000) in ascending order, and two images of equal area
            /// compare equal whatever their shapes.
            /// </summary>
            protected override int CompareAlbumPicFileData(AlbumPicFileData x, AlbumPicFileData y)
            {
                int cr = 0;
                int sizex = x.RealHeight * x.RealWidth;
                int sizey = y.RealHeight * y.RealWidth;

                if (sizex > sizey)
                {
                    cr = 1;
                }
                else if (sizex < sizey)
                {
                    cr = -1;
                }
                else
                {
                    cr = 0;
                }

                return cr;
            }

            #endregion
        }

        #endregion


        #region members

        private static int m_minWidth = 120;
        private static int m_pnlRightMidWidth = 180;

        private static int m_minHeight = 90;

        private delegate void InvokeHandler();

        /// <summary>
        /// Border color for picture frames; the pen below takes this color once, when the class is
        /// initialized, so assigning a new color later leaves the pen unchanged.
        /// </summary>
        public static Color m_sFrameBorderColor = Color.FromArgb(151, 189, 225);

        /// <summary>
        /// A 3-pixel-wide pen shared by every use, since it is static.
        /// </summary>
        public static Pen _pic_element_border_pen = new Pen(m_sFrameBorderColor, 3);


        #endregion

        #region Restore Backup

        /// <summary>
        /// Restores an order from an .obf backup. It saves and closes whatever is displayed, unzips
        /// the archive into a fresh temporary folder and finds its .aorder file. Any existing order
        /// folder of the same name is moved aside, the unzipped files are copied into the base
        /// folder, and the order is read and opened. The set-aside copy is then deleted on success,
        /// or put back when nothing was opened.
        /// </summary>
        private void miRestoreOrder_Click(object sender, System.EventArgs e)
        {
            ProgressDlg progressDlg = null;

            try
            {
                OpenFileDialog fDlg = new OpenFileDialog();
                fDlg.Filter = "Order backup files (OBF) |*.obf";
                fDlg.Multiselect = false;
               
                // Cancelling the dialog, or choosing a file that no longer exists, returns before
                // the current album is touched.
                if (fDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                if (!File.Exists(fDlg.FileName))
                    return;

                // When something is displayed, its content is saved first only if it has files; it
                // is then closed, so the restored order opens into an empty display.
                if (m_commonData.DisplayType != DisplayTypes.None)
                {
                    if (m_commonData.Files.Count > 0)
                    {
                        if (m_commonData.DisplayType == DisplayTypes.Album)
                        {
                            SaveAlbum(true,false);
                        }
                        else if (m_commonData.DisplayType == DisplayTypes.TemplateSet)
                        {
                            SaveTemplateSet();
                        }
                    }

                    //Undisplay the current album
                    CloseDisplayedItem();
                    Undisplay();
                }
                // Each path that reaches the end calls UpdateProgress eight times, matching the 8
                // passed here; adding or removing a step should keep the two in line.
                progressDlg = new ProgressDlg();
                //starts the progress diaplay
                progressDlg.InitProgressDisplay(this, 0, 8, 1, ApplicationTexts.Global.Text(410));

                // Moves the dialog up by two of its own heights, e.g. 240 pixels for a dialog 120
                // pixels high.
                progressDlg.Location = System.Drawing.Point.Subtract(progressDlg.Location, new Size(0, progressDlg.Size.Height * 2));

                //Create a temporary folder to extract the backup files in it
                string systemTempFileName = System.IO.Path.GetTempPath();

                string newTempFile = String.Empty;

                string unzipPath = String.Empty;

                // Draws random names under the system temp path until one does not name an
                // existing file; that path becomes the extraction folder.
                do
                {
                    newTempFile = Path.Combine(systemTempFileName, Path.GetRandomFileName());
                } while (File.Exists(newTempFile));

                unzipPath = newTempFile;

                Directory.CreateDirectory(unzipPath);

                progressDlg.UpdateProgress();

                //Check the integrity of the existing files
                ZipCreator zipCreator = new ZipCreator();

                // The Company field of the photo lab's contact data is passed to UnZip as the
                // archive password.
                string password = ((ContactData)m_commonData.PhotoLab).Company;

                bool unzipRes = zipCreator.UnZip(fDlg.FileName, password, unzipPath,true,true, 
                    ApplicationTexts.Global.Text(10128), ApplicationTexts.Global.RightToLeft);
                
                string aorderName = string.Empty;
                string aorderObf = string.Empty;


                progressDlg.UpdateProgress();

                //find the aorder file in the unzipped folder
                if (unzipRes)
                {
                    aorderName = String.Empty;
                    // Only the first .aorder file found is used; its name without extension, e.g.
                    // "Order12" from "Order12.aorder", names the order and its folder under
                    // BaseFolder.
                    string[] files = Directory.GetFiles(unzipPath, "*.aorder");
                    if (files.Length != 0)
                    {
                        aorderObf = files[0];
                        aorderName = Path.GetFileNameWithoutExtension(files[0]);
                    }
                    // An archive that unzipped but holds no .aorder file is treated like a failed
                    // unzip.
                    unzipRes = !String.IsNullOrEmpty(aorderName);
                }
                // On failure an error is shown, and the method returns before anything under
                // BaseFolder is changed.
                if (!unzipRes)
                {
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(2) + ":\n" +
                        ApplicationTexts.Global.Text(10148),
                        ApplicationTexts.Global.Text(2));
                    progressDlg.CleanProgressDisplay();
                    return;
                }

                progressDlg.UpdateProgress();

                //Check is the order is already existing in the aorders folder
                string aorderFolder = Path.Combine(m_commonData.LocalConfig.BaseFolder, aorderName);
                string aorderBck = string.Empty;
                // A leftover folder already carrying the _BEFORE_RESTORE suffix makes
                // Directory.Move throw, which ends in the outer catch.
                if (Directory.Exists(aorderFolder))
                {

                    //Previous version of the order folder must be protected in somewhere
                    aorderBck = Path.Combine(m_commonData.LocalConfig.BaseFolder, aorderName + "_BEFORE_RESTORE");
                    // A folder that can't be moved aside ends the restore here, before anything is
                    // copied over the existing order.
                    Directory.Move(aorderFolder, aorderBck);
                }

                progressDlg.UpdateProgress();
                //Copy the order folder to aprders folder
                ProgressDlg copyProgressDlg = new ProgressDlg();
                copyProgressDlg.Text = ApplicationTexts.Global.Text(10131);
                copyProgressDlg.TopMost = true;
                copyProgressDlg.Show();
                FileSupport.CopyDirectory(unzipPath, aorderFolder, true, true, copyProgressDlg);
                copyProgressDlg.CleanProgressDisplay();
                //Clean the temporary directory

                try
                {
                    // A failure to delete the temporary folder is swallowed, so the restore goes
                    // on.
                    Directory.Delete(unzipPath, true);
                }
                catch (Exception exp)
                {
                    string message = exp.Message;
                }

                progressDlg.UpdateProgress();
                //Read the copied order infomation
                TelbeLia.Files.FileAlbumOrder fileAlbumOrder = new FileAlbumOrder();
                if (unzipRes)
                {
                    // Reads the order named by the .aorder file from the folder just copied into
                    // BaseFolder, together with the configured album folder.
                    unzipRes = fileAlbumOrder.ReadAlbumOrder(m_commonData.LocalConfig.BaseFolder, aorderName, m_commonData.ConfigData.AlbumFolder);
                }

                progressDlg.UpdateProgress();

                if (unzipRes)
                {
                    OpenAlbum(fileAlbumOrder.AlbumOrder);
                }

                // Success is judged by the display state after OpenAlbum. If nothing is displayed,
                // or it has no files, the restored folder is deleted, the set-aside copy is moved
                // back and the display is closed again.
                if (m_commonData.DisplayType == DisplayTypes.None || m_commonData.Files.Count == 0)
                {
                    progressDlg.UpdateProgress();

                    // Remove the restored order folder
                    try
                    {
                        // Each cleanup step has its own try, so one failure does not skip the
                        // steps after it.
                        Directory.Delete(aorderFolder, true);
                    }
                    catch (Exception exp)
                    {
                        string message = exp.Message;
                    }

                    if (!String.IsNullOrEmpty(aorderBck))
                    {
                        try
                        {
                            Directory.Move(aorderBck, aorderFolder);
                        }
                        catch (Exception exp)
                        {
                            string message = exp.Message;
                        }
                    }

                    try
                    {
                        //Undisplay the current album
                        CloseDisplayedItem();
                        Undisplay();
                    }
                    catch (Exception exp)
                    {
                        string message = exp.Message;
                    }

                    progressDlg.UpdateProgress();
                }
                else
                {
                    progressDlg.UpdateProgress();

                    // On success the previous version of the order is deleted; if that fails, the
                    // _BEFORE_RESTORE folder stays in place.
                    if (!String.IsNullOrEmpty(aorderBck))
                    {

                        // Remove the previous version of the order folder
                        try
                        {
                            Directory.Delete(aorderBck, true);
                        }
                        catch (Exception exp)
                        {
                            string message = exp.Message;
                        }

                    }

                    progressDlg.UpdateProgress();
                }

                progressDlg.CleanProgressDisplay();
            }
            catch (System.Exception exc)
            {
                CultureSupport.ShowMessageBox(exc.Message, ApplicationTexts.Global.Text(2));
                if (progressDlg != null && progressDlg.Visible)
                {
                    progressDlg.CleanProgressDisplay();            
                }
            }
        }

        #endregion

        #region Thumbnails methods

        /// <summary>
        /// Loads the picture from Folder plus Name and returns a thumbnail that fits width by
        /// height, using the same fitting and rounding as ThumbnailDictionary.CreateThumbnailImage.
        /// Any failure, including a file that does not load as a Bitmap, is swallowed and yields
        /// null, so callers must check the result.
        /// </summary>
        public static Image GetThumbnailImage(AlbumPicFileData albumPicFileData, int width, int height)
        {
            Bitmap image = null;
            Image imageThumb = null;
            try
            {
                string fileName = Path.Combine(albumPicFileData.Folder, albumPicFileData.Name);
                image = Image.FromFile(fileName) as Bitmap;
                int imageWidth = 0, imageHeight = 0;
                float factor = (float)image.Width / (float)image.Height;
                int newWidth = width;
                imageWidth = newWidth;
                imageHeight = (int)((float)newWidth / factor + 0.5f);
                if (imageHeight > height)
                {
                    imageHeight = height;
                    imageWidth = Math.Min((int)((float)imageHeight * factor + 0.5f), width);
                }
                imageThumb = image.GetThumbnailImage(imageWidth, imageHeight, null, System.IntPtr.Zero);
            }
            catch (Exception)
            {

            }
            finally
            {
                // The full-size image is disposed in every case; the thumbnail from
                // GetThumbnailImage is a separate image owned by the caller.
                if (image != null)
                {
                    image.Dispose();
                }
            }
            return imageThumb;
        }

        #endregion
        #region Inner Classes

        ///<summary>
        /// This method Enable the Opacity,Transparency of an image.
        ///</summary>
        public static Bitmap SetImgOpacity(Image imgPic, float imgOpac)
        {
            // Draws imgPic into a new bitmap of the same size through a color matrix whose
            // Matrix33 scales alpha; the rest of the matrix is identity, so colors stay the same.
            // With imgOpac 0.5, a fully opaque pixel (alpha 255) ends at about half alpha; 1 keeps
            // the image as it is and 0 makes it fully transparent. The caller owns the returned
            // bitmap.
            Bitmap bmpPic = new Bitmap(imgPic.Width, imgPic.Height);
            Graphics gfxPic = Graphics.FromImage(bmpPic);
            System.Drawing.Imaging.ColorMatrix cmxPic = new System.Drawing.Imaging.ColorMatrix();
            cmxPic.Matrix33 = imgOpac;
            System.Drawing.Imaging.ImageAttributes iaPic = new System.Drawing.Imaging.ImageAttributes();
            iaPic.SetColorMatrix(cmxPic, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
            gfxPic.DrawImage(imgPic, new Rectangle(0, 0, bmpPic.Width, bmpPic.Height), 0, 0, imgPic.Width, imgPic.Height, GraphicsUnit.Pixel, iaPic);
            gfxPic.Dispose();
            return bmpPic;
        }

        /// <summary>
        /// Builds a drag cursor. The image is faded as in SetImgOpacity, and the given cursor is
        /// drawn over its top-left corner at the cursor's own size. The result is then turned into
        /// a native cursor.
        /// </summary>
        public static Cursor CreateImageCursor(Cursor cursor, Image imgPic, float imgOpac)
        {
            Bitmap bmpPic = new Bitmap(imgPic.Width, imgPic.Height);
            Graphics gfxPic = Graphics.FromImage(bmpPic);
            System.Drawing.Imaging.ColorMatrix cmxPic = new System.Drawing.Imaging.ColorMatrix();
            cmxPic.Matrix33 = imgOpac;
            System.Drawing.Imaging.ImageAttributes iaPic = new System.Drawing.Imaging.ImageAttributes();
            iaPic.SetColorMatrix(cmxPic, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
            gfxPic.DrawImage(imgPic, new Rectangle(0, 0, bmpPic.Width, bmpPic.Height), 0, 0, imgPic.Width, imgPic.Height, GraphicsUnit.Pixel, iaPic);
            cursor.Draw(gfxPic, new Rectangle(0, 0, (int)cursor.Size.Width, (int)cursor.Size.Height));
            gfxPic.Dispose();

            // GetHicon creates a native icon from the bitmap; GetIconInfo fills the struct with
            // that icon's mask and color bitmaps.
            IntPtr hIcon = bmpPic.GetHicon();
            IconInfo iconInfo = new IconInfo();
            GetIconInfo(hIcon, ref iconInfo);
            iconInfo.xHotspot = 0;
            iconInfo.yHotspot = 0;
            // With fIcon false, CreateIconIndirect builds a cursor rather than an icon. A hotspot
            // of 0,0 puts the click point at the top-left corner, where the cursor image was
            // drawn.
            iconInfo.fIcon = false;
            IntPtr hCursor = CreateIconIndirect(ref iconInfo);
            // Once the cursor exists, the temporary icon and the two bitmaps from GetIconInfo are
            // released; only the new cursor handle remains, wrapped in the returned Cursor.
            DestroyDragIcon(hIcon);
            DeleteDragBitmap(iconInfo.hbmMask);
            DeleteDragBitmap(iconInfo.hbmColor);
            bmpPic.Dispose();
            return new Cursor(hCursor);
        }

        /// <summary>
        /// DestroyIcon from user32, imported under a different managed name.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
        private static extern bool DestroyDragIcon(IntPtr hIcon);

        /// <summary>
        /// DeleteObject from gdi32, used here to free the bitmap handles.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteDragBitmap(IntPtr hObject);

        ///<summary>
        /// This method Enable the Opacity,Transparency of an image.
        ///</summary>
        public static Bitmap SetImgOpacity(Image imgPic, float imgOpac, Cursor cursor)
        {
            // Works like the two-argument SetImgOpacity, but also draws cursor over the top-left
            // corner; it returns a bitmap, not a cursor.
            Bitmap bmpPic = new Bitmap(imgPic.Width, imgPic.Height);
            Graphics gfxPic = Graphics.FromImage(bmpPic);
            System.Drawing.Imaging.ColorMatrix cmxPic = new System.Drawing.Imaging.ColorMatrix();
            cmxPic.Matrix33 = imgOpac;
            System.Drawing.Imaging.ImageAttributes iaPic = new System.Drawing.Imaging.ImageAttributes();
            iaPic.SetColorMatrix(cmxPic, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
            gfxPic.DrawImage(imgPic, new Rectangle(0, 0, bmpPic.Width, bmpPic.Height), 0, 0, imgPic.Width, imgPic.Height, GraphicsUnit.Pixel, iaPic);
            cursor.Draw(gfxPic, new Rectangle(0, 0, (int)cursor.Size.Width, (int)cursor.Size.Height));
            gfxPic.Dispose();
            return bmpPic;
        }

        /// <summary>
        /// Managed form of the Win32 ICONINFO structure. Field order and types must stay as they
        /// are for GetIconInfo and CreateIconIndirect to marshal it, with the bool passed as a
        /// four-byte BOOL.
        /// </summary>
        public struct IconInfo
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }
        #endregion

        #region Menu event handlers

        private void miFormatCenterVDoublePage_Click(object sender, System.EventArgs e)
        {
            m_mouseUtils.CenterInPageV();
        }

        /// <summary>
        /// Only flips the flag; the menu check marks are refreshed from Grid in miGrid_Popup when
        /// the menu opens.
        /// </summary>
        private void miGridSnap_Click(object sender, System.EventArgs e)
        {
            this.Grid.Snap = !this.Grid.Snap;
        }

        private void miGridShow_Click(object sender, System.EventArgs e)
        {
            this.Grid.Show = !this.Grid.Show;
        }

        /// <summary>
        /// Syncs the check marks with the current grid state each time the menu opens, so they stay
        /// right after changes made in the properties window.
        /// </summary>
        private void miGrid_Popup(object sender, System.EventArgs e)
        {
            this.miGridShow.Checked = this.Grid.Show;
            this.miGridSnap.Checked = this.Grid.Snap;
        }

        /// <summary>
        /// Keeps one grid properties window. A new one is made when none exists, when it is being
        /// disposed, or when its handle is no longer created, such as after it has been closed;
        /// otherwise the existing window is reused.
        /// </summary>
        private void ShowGridProperties()
        {
            try
            {
                bool showDlg = false;
                if ((showDlg = (this.gridPropertiesFrm == null)) == false)
                {
                    if (this.gridPropertiesFrm.Disposing == true)
                    {
                        showDlg = true;
                    }
                    if (showDlg == false)
                    {
                        showDlg = !this.gridPropertiesFrm.Created;
                    }
                }

                if (showDlg == true)
                {
                    this.gridPropertiesFrm = new TelbeLia.Utilities.GridPropertiesFrm(this.m_commonData.ConfigData.Unit);
                    this.gridPropertiesFrm.TopMost = true;
                    this.gridPropertiesFrm.ShowInTaskbar = false;
                    this.gridPropertiesFrm.BackColor = this.BackColor;
                    this.gridPropertiesFrm.ForeColor = this.ForeColor;
                    this.gridPropertiesFrm.HorizontalAligent = this.Grid.HorizontalAlignment;
                    this.gridPropertiesFrm.VerticalAligent = this.Grid.VerticalAlignment;
                    this.gridPropertiesFrm.GridCmWidth = this.Grid.Size.Width;
                    this.gridPropertiesFrm.GridCmHeight = this.Grid.Size.Height;
                    this.gridPropertiesFrm.GridColor = this.Grid.Color;
                    this.gridPropertiesFrm.Show = this.Grid.Show;
                    this.gridPropertiesFrm.SnapToGrid = this.Grid.Snap;
                    // Every change in the window copies all of its values back to Grid and
                    // repaints the first page, so the grid updates while the window stays open.
                    this.gridPropertiesFrm.PropertyChanged += new EventHandler((object sender, EventArgs e) =>
                    {
                        this.Grid.HorizontalAlignment = this.gridPropertiesFrm.HorizontalAligent;
                        this.Grid.VerticalAlignment = this.gridPropertiesFrm.VerticalAligent;
                        this.Grid.Size = new SizeF((float)this.gridPropertiesFrm.GridCmWidth, (float)this.gridPropertiesFrm.GridCmHeight);
                        this.Grid.Color = this.gridPropertiesFrm.GridColor;
                        this.Grid.Show = this.gridPropertiesFrm.Show;
                        this.Grid.Snap = this.gridPropertiesFrm.SnapToGrid;

                        this.picDisplayedPage1.Refresh();

                    });
                }

                // Shown modeless with this form as owner, and only while hidden, so repeated calls
                // do not show it twice.
                if (!this.gridPropertiesFrm.Visible)
                {
                    ((Form)this.gridPropertiesFrm).Show(this);
                }
            }
            catch (Exception exp)
            {
                // Errors go to the shared exception handler and do not reach the menu click.
                AlbumMaker.Utils.GeneralUtils.OnException(exp);
            }
        }

        private void miGridProperties_Click(object sender, System.EventArgs e)
        {
            this.ShowGridProperties();
        }

        /// <summary>
        /// Saves the current first page as a new page of its template set; covers of albums with an
        /// external cover are skipped without a message. Every background picture item must have a
        /// file name and a file found in the hi-res background folder for lab users, or in the
        /// configured background folder otherwise. The first item that fails shows a message and
        /// stops the save.
        /// </summary>
        private void miSaveAsTemplate_Click(object sender, System.EventArgs e)
        {
            if (GeneralUtils.IsAlbumCover(m_commonData, m_commonData.Page1) == true && GeneralUtils.IsExternalCoverAlbum(m_commonData.AlbumData) == true)
                return;

            if (m_commonData.PageTemplate1 != null)
            {
                TelbeLia.Files.TemplateFile.VerifyTemplateBackgrond(m_commonData.PageTemplate1);
                string backgroundFileName = String.Empty;
                int itemIndex = 0;
                for (; itemIndex < m_commonData.PageTemplate1.BgElement.Items.Count; itemIndex++)
                {
                    if (m_commonData.PageTemplate1.BgElement.Items[itemIndex].Template != null && m_commonData.PageTemplate1.BgElement.Items[itemIndex].Template is TelbeLia.Files.PicInstance)
                    {
                        TelbeLia.Files.PicInstance pic = m_commonData.PageTemplate1.BgElement.Items[itemIndex].Template as TelbeLia.Files.PicInstance;
                        if (String.IsNullOrEmpty(pic.FileName))
                        {
                            CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(61181), ApplicationTexts.Global.Text(61180));
                            return;
                        }
                        if (!GeneralUtils.FindFirstBackgoundFile(m_commonData.IsLabUser ? m_commonData.BackgroundHiresFolder : m_commonData.ConfigData.BackgroundFolder,
                                                                pic.FileName, ref backgroundFileName))
                        {
                            string message = String.Format(ApplicationTexts.Global.Text(61182), pic.FileName);
                            CultureSupport.ShowMessageBox(message, ApplicationTexts.Global.Text(61180));
                            return;
                        }
                    }
                }
                

                // The page is written to the folder holding the page's pck path, under the current
                // page type; on success the toolbox template list is refreshed so the new page
                // appears.
                string pckPath = GeneralUtils.GetPckPath( m_commonData, m_commonData.Page1);
                string folder = Path.GetDirectoryName(pckPath);
                AlbumPageType type = GeneralUtils.GetAlbumPageType(m_commonData, m_commonData.Page1);
                TelbeLia.Files.TemplateFileSingle templateSingle = m_commonData.PageTemplate1;
                bool resultOk = m_albumIo.AddPageToTemplate(templateSingle, type, folder);
                if (resultOk)
                {
                    m_toolBoxUtil.RefreshTemplates();
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(61183), ApplicationTexts.Global.Text(61180));
                }
                else
                {
                    CultureSupport.ShowMessageBox(ApplicationTexts.Global.Text(61184), ApplicationTexts.Global.Text(61180));
                }

            }
        }

        private void miShowMoveTip_Click(object sender, System.EventArgs e)
        {
            this.MainForm_MoveTip_Show = !this.MainForm_MoveTip_Show;
        }

        /// <summary>
        /// Toggles the elements list between shown and hidden.
        /// </summary>
        private void miShowElemetsList_Click(object sender, System.EventArgs e)
        {
            if (m_mouseUtils.ElementsListIsVisible())
            {
                m_mouseUtils.ElementsListHide();
            }
            else
            {
                m_mouseUtils.ElementsListDisplay();
            }
        }

        /// <summary>
        /// Asks for a spacing in the configured unit. Values in inches go through
        /// MeasureUnit.InchToCm and others pass unchanged, then horizontal spacing is applied;
        /// Cancel does nothing.
        /// </summary>
        private void miFormatSpacingSetH_Click(object sender, System.EventArgs e)
        {
            EnterSpaceFrm frm = new EnterSpaceFrm(this.m_commonData.ConfigData.Unit);
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                double val = 0.0;
                if (this.m_commonData.ConfigData.Unit == UnitTypes.Inches)
                {
                    val = MeasureUnit.InchToCm(frm.Space);
                }
                else
                {
                    val = frm.Space;
                }
                m_mouseUtils.MakeHSpacing(val);
            }
        }

        /// <summary>
        /// Same as the horizontal case, but applies vertical spacing.
        /// </summary>
        private void miFormatSpacingSetV_Click(object sender, System.EventArgs e)
        {
            EnterSpaceFrm frm = new EnterSpaceFrm(this.m_commonData.ConfigData.Unit);
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                double val = 0.0;
                if (this.m_commonData.ConfigData.Unit == UnitTypes.Inches)
                {
                    val = MeasureUnit.InchToCm(frm.Space);
                }
                else
                {
                    val = frm.Space;
                }
                m_mouseUtils.MakeVSpacing(val);
            }
        }
        #endregion

        /// <summary>
        /// Paints the cover spread lines and margin paths on the sender control from the page
        /// template size, so AlbumData and PageTemplate1 must be set.
        /// </summary>
        private void CoverSpreadLines_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

            m_commonData.PaintUtils.DrawAlbumCoverSpredLines(e.Graphics,
                m_commonData.AlbumData.AlbumTypeData,
                (float)m_commonData.PageTemplate1.SizeX,
                (float)m_commonData.PageTemplate1.SizeY, (System.Windows.Forms.Control)sender);
            m_commonData.PaintUtils.DrawMarginPaths(e.Graphics, m_commonData.AlbumData.AlbumTypeData, GeneralUtils.GetAlbumPageType(m_commonData), GeneralUtils.GetAlbumPageIndex(m_commonData), (System.Windows.Forms.Control)sender);
        }

        /// <summary>
        /// Page version of CoverSpreadLines_Paint, drawing page spread lines in place of cover
        /// ones.
        /// </summary>
        private void PageSpreadLines_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            m_commonData.PaintUtils.DrawAlbumPageSpredLines(e.Graphics,
                m_commonData.AlbumData.AlbumTypeData,
                (float)m_commonData.PageTemplate1.SizeX,
                (float)m_commonData.PageTemplate1.SizeY, (System.Windows.Forms.Control)sender);
            m_commonData.PaintUtils.DrawMarginPaths(e.Graphics, m_commonData.AlbumData.AlbumTypeData, GeneralUtils.GetAlbumPageType(m_commonData), GeneralUtils.GetAlbumPageIndex(m_commonData), (System.Windows.Forms.Control)sender);
        }

        /// <summary>
        /// used to filter messages in the applicaitons, specifically for fixing windows sending icons to the task bar after
        /// opening a dialog
        /// </summary>
        public class TestMessageFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                //WM_PAINT is message 0x00F in Win32, should avoid overhead of string comparison
                if (m.Msg == WM_PAINT && m.HWnd != System.IntPtr.Zero)
                {
                    //When a window is re-painted, check the icon, and if necessary, change it back to it's default.
                    Control ctrl;
                    // Control.FromHandle gives null for windows that are not .NET controls, and
                    // the is Form test rejects null; any exception is ignored, so the filter never
                    // breaks message processing.
                    try
                    {
                        ctrl = Control.FromHandle(m.HWnd);
                        if (ctrl is Form && AlbumMakerRuntimeEnvironment.AlbumMakerRuntimeIcon != null)
                        {
                            ((Form)ctrl).Icon = AlbumMakerRuntimeEnvironment.AlbumMakerRuntimeIcon;
                        }
                    }
                    catch (Exception)
                    {
                        //Ignore
                    }
                }

                // Returning false lets every message continue to its window; the filter only
                // observes.
                return false;
            }
        }
    }
}
