using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AlbumMaker.Controls
{
    /// <summary>
    /// Summary description for BitmapCursor.
    /// </summary>
    [DefaultProperty("Cursor")]
    public class BitmapCursor: System.IDisposable
    {
        /// <summary>
        /// Dipose the Bitmap Cursor
        /// </summary>
        public void Dispose()
        {
            // The cursor is disposed before the icon handle it was built from is destroyed.
            if(m_cursor != null)
                m_cursor.Dispose();
            if(m_hIcon != System.IntPtr.Zero)
                DestroyIcon(m_hIcon);
        }

        private Cursor m_cursor;
        /// <summary>
        /// Get Cursor of the control.
        /// </summary>
        public Cursor Cursor{get{return m_cursor;}}

        private System.IntPtr m_hIcon = System.IntPtr.Zero;
		/// <summary>
		/// Constructor of the BitmapCursor
		/// </summary>
		/// <param name="hIcon">Handle to the Icon</param>
        private BitmapCursor(System.IntPtr hIcon)
        {
            // This instance owns hIcon and destroys it in Dispose.
            m_cursor = new Cursor(m_hIcon = hIcon);
        }

        #region Win API
        [StructLayout(LayoutKind.Sequential)]
        private struct ICONINFO { 
            public bool fIcon;
            public uint xHotspot;
            public uint yHotspot;
            public System.IntPtr hbmMask;
            public System.IntPtr hbmColor;
            
			/// <summary>
			/// Constructor of the ICONINFO
			/// </summary>
			/// <param name="fIcon">Icon or Cursor</param>
			/// <param name="xHotspot">Hot spot Left position</param>
			/// <param name="yHotspot">Hot spot Top position</param>
			/// <param name="hbmMask">Bitmap Handle to the Image</param>
			/// <param name="hbmColor">Color Handle to the Image</param>
            public ICONINFO(bool fIcon, uint xHotspot, uint yHotspot, System.IntPtr hbmMask, System.IntPtr hbmColor)
            {
                this.fIcon = fIcon;
                this.xHotspot = xHotspot;
                this.yHotspot = yHotspot;
                this.hbmMask = hbmMask;
                this.hbmColor = hbmColor;
            }
        };

        // CreateIconIndirect
        [DllImport("User32.dll")]
        private static extern System.IntPtr CreateIconIndirect(ref ICONINFO piconinfo);
        // DestroyIcon
        [DllImport("User32.dll")]
        private static extern bool DestroyIcon(System.IntPtr hIcon);
        // DeleteObject
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(System.IntPtr hObject);
        #endregion

        #region Local Variables
        private static int m_xSpace = 6;
        private static int m_ySpace = 6;
        private static int m_penWidth = 1;
        private static int m_alpha = 100;
        private static int m_stdWidth = 96;
        private static int m_stdHegth = 96;

        #region Create the cursor
		/// <summary>
		/// Normalizing the bitmap 
		/// </summary>
		/// <param name="bitmap">Bitmap to normalize e</param>
		/// <returns>Normalized bitmap result</returns>
        protected static Bitmap NormalizeBitmap(Bitmap bitmap)
        {
            // The bitmap is scaled to fit a 96x96 box and keeps its aspect ratio. For example, a
            // 200x100 source gives width 96 and height 48; a 100x200 source first computes height
            // 192, which is over 96, so the result is 48x96.
            double ratio = (double)bitmap.Width / (double)bitmap.Height;
            int width = m_stdWidth, height;
            if((height = (int)(width / ratio + 0.5)) > m_stdHegth)
            {
                width = (int)((height = m_stdHegth) * ratio);
            }
            return new Bitmap((Image)bitmap, width, height);
        }

		/// <summary>
		/// Create bitmap from bitmap handle
		/// </summary>
		/// <param name="bitmap">The bitmap</param>
		/// <param name="transparentColor">A color that should be transparent</param>
		/// <param name="alpha">the transparency level to paint</param>
		/// <returns></returns>
        protected static Bitmap CreateBitmap(Bitmap bitmap, Color transparentColor, byte alpha)
        {
            // Create another bitmap with the bitmap's parameters.
            System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // The new bitmap is a copy of the locked pixel memory. The locked pixel data is read-only,
            // and the per-pixel loop below reads its colours from the source, not from bmp.
            Bitmap wrapped = new Bitmap(bitmap.Width, bitmap.Height, data.Stride, data.PixelFormat, data.Scan0);
            Bitmap bmp = new Bitmap(wrapped);
            wrapped.Dispose();
            bitmap.UnlockBits(data);

            // Paint bitmap using transparent color and alpha.
            if (alpha != 255 || transparentColor != Color.Empty)
            {
                Color color = Color.Empty;
                bool paint = false;
                byte alp = 0;
                for (int i = 0; i < bmp.Width; i++)
                {
                    for (int j = 0; j < bmp.Height; j++)
                    {
                        color = bitmap.GetPixel(i, j);
                        // A pixel matching transparentColor on all four channels becomes fully
                        // clear. Any other pixel whose alpha is above the limit is lowered to that
                        // limit. Pixels already at or below the limit stay as they are.
                        if (paint = !(transparentColor == Color.Empty) && (color.A == transparentColor.A && color.R == transparentColor.R && color.G == transparentColor.G && color.B == transparentColor.B))
                        {
                            alp = 0;
                        }
                        else if (paint = color.A > alpha)
                        {
                            alp = alpha;
                        }
                        if (paint)
                            bmp.SetPixel(i, j, Color.FromArgb(alp, color.R, color.G, color.B));
                    }
                }
            }
            return bmp;
        }

		/// <summary>
		/// Create Bitmap From a bitmap
		/// </summary>
		/// <param name="bitmap">the Bitmpa to create from</param>
		/// <param name="hotspot">on empty Hot Point</param>
		/// <param name="text">a string to draw</param>
		/// <param name="font">The font to use</param>
		/// <param name="foreColor">The text color</param>
		/// <param name="backColor">The background color</param>
		/// <param name="borderColor">The border color</param>
		/// <param name="cursor">The cursor</param>
		/// <returns>The produced Bitmap</returns>
        protected static Bitmap CreateBitmap(Bitmap bitmap, ref Point hotspot, string text, Font font, Color foreColor, Color backColor, Color borderColor, Cursor cursor)
        {
            // An empty string skips measuring and gives a zero size, so the layout below leaves
            // out the text band.
            System.Drawing.Size textSize = text == string.Empty ? Size.Empty : Graphics.FromImage(new Bitmap(255, 255, System.Drawing.Imaging.PixelFormat.Format32bppArgb)).MeasureString(text, font).ToSize();
            System.Drawing.Size bitmapSize = bitmap == null ? Size.Empty : bitmap.Size;
            int width, height;

            width = System.Math.Max(textSize.Width, bitmapSize.Width) + 2 * m_xSpace;
            // The height is one m_ySpace above, one below, and one more between text and picture
            // when both are present. For example, text 20 high with a picture 48 high gives 20 +
            // 48 + 3 * 6 = 86.
            height = textSize.Height + bitmapSize.Height + (text != string.Empty && bitmap != null ? 3 : 2) * m_ySpace;

            Bitmap resultBitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            Graphics g = Graphics.FromImage(resultBitmap);
            g.Clear(Color.FromArgb(m_alpha, backColor.R, backColor.G, backColor.B));

            if (text != string.Empty)
            {
                g.DrawString(text, font, new SolidBrush(foreColor), (resultBitmap.Width - textSize.Width) / 2, m_ySpace);
            }

            if (bitmap != null)
            {
                int x = (resultBitmap.Width - bitmap.Width) / 2, y = resultBitmap.Height - bitmap.Height - m_ySpace;
                // The hotspot is set to the top-left corner only when a picture is drawn. Callers
                // pass a copy of the hotspot, so this change does not reach the ICONINFO they
                // build.
                hotspot.X = 0;
                hotspot.Y = 0;
                g.DrawImage(bitmap, x, y);
            }

            g.DrawRectangle(new Pen(borderColor, m_penWidth), 0, 0, resultBitmap.Width - m_penWidth, resultBitmap.Height - m_penWidth);

            // The standard cursor is drawn offset by its own hotspot, so its hotspot lands on the
            // bitmap's (0,0) corner.
            cursor.Draw(g, new Rectangle(-cursor.HotSpot.X, -cursor.HotSpot.Y, cursor.Size.Width, cursor.Size.Height));

            g.Flush();
            g.Dispose();

            return resultBitmap;
        }

		/// <summary>
		/// Create Icon from a bitmap handle
		/// </summary>
		/// <param name="bitmap">a bitmap</param>
		/// <param name="hotspot">a Hot Point</param>
		/// <param name="transparentColor">A transparent color</param>
		/// <param name="alpha">the transparency level</param>
		/// <returns>a handle to the Icon</returns>
        protected static System.IntPtr CreateIcon(Bitmap bitmap, Point hotspot, Color transparentColor, byte alpha)
        {
            Bitmap colorBitmap = CreateBitmap(bitmap, transparentColor, alpha);
            System.IntPtr hBitmap = colorBitmap.GetHbitmap();
            colorBitmap.Dispose();
            // The same colour bitmap is passed as both the mask and the colour handle. The fIcon
            // value of false makes the result a cursor that uses the given hotspot.
            ICONINFO iconInfo = new ICONINFO(false, (uint)hotspot.X, (uint)hotspot.Y, hBitmap, hBitmap);
            System.IntPtr hIcon = CreateIconIndirect(ref iconInfo);
            DeleteObject(hBitmap);

            return(hIcon);
        }

		/// <summary>
		/// Create a Icon Handle from a Bitmap
		/// </summary>
		/// <param name="bitmap">a bitmap instance</param>
		/// <param name="hotspot">Hot Point</param>
		/// <param name="text">A string</param>
		/// <param name="font">A font element</param>
		/// <param name="foreColor">A foreground color</param>
		/// <param name="backColor">A background color</param>
		/// <param name="borderColor">A border color</param>
		/// <param name="cursor">a cursor</param>
		/// <returns>an icon handle</returns>
        protected static System.IntPtr CreateIcon(Bitmap bitmap, Point hotspot, string text, Font font, Color foreColor, Color backColor, Color borderColor, Cursor cursor)
        {
            Point point = new Point(hotspot.X, hotspot.Y);
            Bitmap normalizedMap = bitmap == null ? null : NormalizeBitmap(bitmap);
            Bitmap resultBitmap = CreateBitmap(normalizedMap, ref point, text, font, foreColor, backColor, borderColor, cursor);
            System.IntPtr hBitmap = resultBitmap.GetHbitmap();
            resultBitmap.Dispose();
            if (normalizedMap != null)
                normalizedMap.Dispose();
            ICONINFO iconInfo = new ICONINFO(false, (uint)hotspot.X, (uint)hotspot.Y, hBitmap, hBitmap);
            System.IntPtr hIcon = CreateIconIndirect(ref iconInfo);
            DeleteObject(hBitmap);
            return(hIcon);
        }

		/// <summary>
		/// Create a BitmapCursor  from a Bitmap
		/// </summary>
		/// <param name="bitmap">a bitmap</param>
		/// <param name="hotspot">a hot point</param>
		/// <param name="transparentColor">the transparent color </param>
		/// <param name="alpha">the alpha level to paint</param>
		/// <returns></returns>
        public static BitmapCursor CreateBitmapCursor(Bitmap bitmap, Point hotspot, Color transparentColor, byte alpha)
        {
            Bitmap normalizedMap = NormalizeBitmap(bitmap);

            // The hotspot is scaled by the same factor as the picture. For example, a 200x100
            // source with hotspot (100,50) is normalised to 96x48 with hotspot (48,24).
            System.IntPtr hIcon = CreateIcon(normalizedMap, new Point(hotspot.X * normalizedMap.Width / bitmap.Width, hotspot.Y * normalizedMap.Height / bitmap.Height), transparentColor, alpha);
            normalizedMap.Dispose();
            // A zero handle means the icon could not be created, and the caller then receives null
            // rather than a cursor.
            if (hIcon == System.IntPtr.Zero)
                return null;

            return new BitmapCursor(hIcon);
        }

		/// <summary>
		/// Create a BitmapCursor from a bitmap
		/// </summary>
		/// <param name="bitmap">a Bitmap</param>
		/// <param name="hotspot">a Hot Point</param>
		/// <param name="text">a text</param>
		/// <param name="font">a Font</param>
		/// <param name="foreColor">a Foreground Color</param>
		/// <param name="backColor">a Background Color</param>
		/// <param name="borderColor">a Border Color</param>
		/// <param name="cursor">a cursor</param>
		/// <returns>a bitmap cursor object</returns>
        public static BitmapCursor CreateBitmapCursor(Bitmap bitmap, Point hotspot, string text, Font font, Color foreColor, Color backColor, Color borderColor, Cursor cursor)
        {
            System.IntPtr hIcon = CreateIcon(bitmap, hotspot, text, font, foreColor, backColor, borderColor, cursor);
            if (hIcon == System.IntPtr.Zero)
                return null;
            return new BitmapCursor(hIcon);
        }
        #endregion
        #endregion
    }
}
