/*
 * Builds the catalogue of album backgrounds and fills the picker combo box from it. The public
 * BuildBackgroundsHashtable scans a folder into lists of image paths keyed by subfolder name. It
 * adds a GENERAL list for files in the folder itself and an ALL list merging them, then appends a
 * SOLID_COLOR list of generated single-colour bitmaps. BuildBackgroundsComboBox turns those keys
 * into the combo's items, and GetSolidColor recovers the colour from one of the generated bitmaps.
 * Category names come from localized texts, so ApplicationTexts.Global must be set before use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Globalization;

using TelbeLia.Objects;
using TelbeLia.Utilities;

namespace AlbumMaker.Utils
{
    /// <summary>
    /// API for backgrounds stuff
    /// </summary>
    internal class BackgroundUtils
    {
        /// <summary>
        /// Fixed marker string, unlike the other names here, which are looked up in the localized
        /// texts on every read.
        /// </summary>
        public static string SOLID_COLOR_STR { get { return "_SOLID_COLOR_"; } }
        public static string CUSTOM_COLOR { get { return ApplicationTexts.Global.Text(541); } }
        public static string SOLID_COLOR { get { return ApplicationTexts.Global.Text(540); } }
        public static string GENERAL { get { return ApplicationTexts.Global.Text(542); } }
		public static string ALL { get { return ApplicationTexts.Global.Text(102); } }

        /// <summary>
        /// Serializes catalogue builds, which also sort the shared extension array.
        /// </summary>
        protected static object m_lock = new object();
        /// <summary>
        /// Palette for the solid-colour backgrounds. One bitmap is made per entry, 24 in all, in
        /// this order.
        /// </summary>
        protected static Color[] m_colors = new Color[] 
        {
            Color.Black, Color.Silver, Color.White,
            Color.FromArgb(38, 49, 102), Color.FromArgb(29, 67, 126), Color.FromArgb(56, 89, 155),
            Color.FromArgb(136, 167, 53), Color.FromArgb(165, 167, 54), Color.FromArgb(197, 197, 47),
            Color.FromArgb(77, 44, 30), Color.FromArgb(108, 73, 58), Color.FromArgb(137, 103, 87),
            Color.FromArgb(251, 182, 20), Color.FromArgb(249, 201, 17), Color.FromArgb(255, 219, 98),
            Color.FromArgb(209, 0, 19), Color.FromArgb(239, 11, 49), Color.FromArgb(255, 63, 101),
            Color.FromArgb(0, 142, 204), Color.FromArgb(11, 177, 239), Color.FromArgb(46, 212, 255),
            Color.FromArgb(8, 97, 0), Color.FromArgb(43, 132, 4), Color.FromArgb(78, 167, 39)
        };
        public static Color[] Colors { get { return m_colors; } }

        protected static Size m_solidColorsBitmapSize = new Size(64, 64);
        public static Size SolidColorsBitmapSize { get { return m_solidColorsBitmapSize; } }

        /// <summary>
        /// Must stay sorted with m_caseInsensitiveComparer for the binary search in
        /// CheckBackgroundFileName; the public builder sorts it before every scan.
        /// </summary>
        protected static string[] m_backgroundsFileExtentions = new string[] 
        { 
            ".jpg", ".jpeg"
        };
        protected static CaseInsensitiveComparer m_caseInsensitiveComparer =
            new CaseInsensitiveComparer(CultureInfo.InvariantCulture);
        /// <summary>
        /// Checks for background file extensions
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        protected static bool CheckBackgroundFileName(string fileName)
        {
            bool bRes = false;
            try
            {
                // GeneralUtils.CheckImageFileName must accept the name first. The extension must
                // then appear in m_backgroundsFileExtentions, ignoring case. Any exception gives
                // false.
                if (bRes = GeneralUtils.CheckImageFileName(fileName))
                {
                    bRes = Array.BinarySearch(m_backgroundsFileExtentions, Path.GetExtension(fileName), m_caseInsensitiveComparer) >= 0;
                }
            }
            catch (Exception)
            {
                bRes = false;
            }
            return bRes;
        }

        protected static void BuildBackgroundsHashtable(Hashtable backgroundsTable, string backgroundsFolder)
        {
            if (Directory.Exists(backgroundsFolder))
            {
                List<string> allFilesList = new List<string>();
                List<string> generalFilesList = new List<string>();
                string[] filesList = null;
                //This is a list of all folders in the backgrounds folder.
                //Initial, entire subfolders are scanned for files and built first
                string[] foldersList = Directory.GetDirectories(backgroundsFolder);
                for (int i = 0; i < foldersList.Length; i++)
                {
                    // The low-resolution subfolder is skipped and gets no category.
                    if (String.Compare(Path.GetFileName(foldersList[i]),
                        CommonConfigData.BG_LOWRES_FOLDER, true, CultureInfo.InvariantCulture) != 0)
                    {
                        List<string> folderFilesList = new List<string>();
                        filesList = Directory.GetFiles(foldersList[i]);
                        // Files are sorted without regard to case, so each category lists them in
                        // name order. A subfolder with no accepted file adds no entry.
                        Array.Sort(filesList, 0, filesList.Length, m_caseInsensitiveComparer);
                        for (int j = 0; j < filesList.Length; j++)
                            if (CheckBackgroundFileName(filesList[j]))
                                folderFilesList.Add(filesList[j]);
                        if (folderFilesList.Count > 0)
                        {
                            allFilesList.AddRange(folderFilesList);
                            // The folder's own name becomes the category key.
                            backgroundsTable.Add(Path.GetFileName(foldersList[i]), folderFilesList);
                        }
                    }
                }
                //Files directly in the backgrounds folder are processed
                filesList = Directory.GetFiles(backgroundsFolder);
                Array.Sort(filesList, 0, filesList.Length, m_caseInsensitiveComparer);
                for (int j = 0; j < filesList.Length; j++)
                    if (CheckBackgroundFileName(filesList[j]))
                        generalFilesList.Add(filesList[j]);
                if (generalFilesList.Count > 0)
                {
                    allFilesList.AddRange(generalFilesList);
                    backgroundsTable.Add(GENERAL, generalFilesList);
                }
                // This count covers subfolders and GENERAL only, since SOLID_COLOR is added later.
                // ALL appears only when there are at least two lists, for example one subfolder
                // plus root files. It then holds every path, sorted without regard to case.
                if (backgroundsTable.Count > 1)
                {
                    allFilesList.Sort(
                        delegate(string a, string b) { return String.Compare(a, b, true, CultureInfo.InvariantCulture); }
                        );
                    backgroundsTable.Add(ALL, allFilesList);
                }
            }
        }

        /// <summary>
        /// The Graphics is disposed here, and the bitmap is returned to the caller, who owns it.
        /// </summary>
        public static Bitmap CreateColoredBitmap(Color color, Size size)
        {
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            Graphics gr = Graphics.FromImage(bmp);
            gr.Clear(color);
            gr.Flush();
            gr.Dispose();
            return bmp;
        }
        
        protected static void BuildSolidColorsHashtable(Hashtable backgroundsTable, Size size)
        {
            // SOLID_COLOR holds Bitmap objects, not paths as the folder lists do.
            if (m_colors.Length > 0)
            {
                List<Bitmap> solidColors = new List<Bitmap>();
                for (int i = 0; i < m_colors.Length; i++)
                {
                    solidColors.Add(CreateColoredBitmap(m_colors[i],
                        size));
                }
                backgroundsTable.Add(SOLID_COLOR, solidColors);
            }
        }
        /// <summary>
        /// backgrounds similar as clipartshashtable
        /// Builds the file list of all background photos
        /// </summary>
        /// <returns>Hashtable</returns>
        public static Hashtable BuildBackgroundsHashtable(string backgroundsFolder)
        {
            Hashtable backgrounds = new Hashtable();
            lock (m_lock)
            {
                // Sorting under the lock keeps the binary search valid while the scan runs.
                Array.Sort(m_backgroundsFileExtentions, 0, m_backgroundsFileExtentions.Length, m_caseInsensitiveComparer);
                BuildBackgroundsHashtable(backgrounds, backgroundsFolder);
                // Runs even when the folder does not exist, so the table has a SOLID_COLOR entry
                // whenever the palette is non-empty.
                BuildSolidColorsHashtable(backgrounds, m_solidColorsBitmapSize);
            }
            return backgrounds;
        }
        
        public static void BuildBackgroundsComboBox(Hashtable backgrounds, ComboBox cbmBox)
        {
            // Item order is CUSTOM_COLOR first, then SOLID_COLOR and GENERAL if present, then the
            // remaining folder names sorted without regard to case, and ALL last. CUSTOM_COLOR is
            // always added, though it is not a table key.
            cbmBox.Items.Clear();
            cbmBox.Items.Add(CUSTOM_COLOR);
            if (backgrounds.ContainsKey(SOLID_COLOR))
            {
                cbmBox.Items.Add(SOLID_COLOR);
            }
            if (backgrounds.ContainsKey(GENERAL))
            {
                cbmBox.Items.Add(GENERAL);
            }
            string[] fodlerNames = new string[backgrounds.Keys.Count];
            backgrounds.Keys.CopyTo(fodlerNames, 0);
            Array.Sort(fodlerNames, 0, fodlerNames.Length, StringComparer.InvariantCultureIgnoreCase);
            for (int i = 0; i < fodlerNames.Length; i++)
            {
                // These three keys are placed at fixed positions, so they are filtered out of the
                // sorted pass.
                if (String.Compare(fodlerNames[i], SOLID_COLOR, true, CultureInfo.InvariantCulture) != 0 &&
                    String.Compare(fodlerNames[i], GENERAL, true, CultureInfo.InvariantCulture) != 0 &&
                    String.Compare(fodlerNames[i], ALL, true, CultureInfo.InvariantCulture) != 0)
                {
                    cbmBox.Items.Add(fodlerNames[i]);
                }
            }
            if (backgrounds.ContainsKey(ALL))
            {
                cbmBox.Items.Add(ALL);
            }
        }

        public static Color GetSolidColor(Image solidColorImage)
        {
            Color color = Color.Empty;
            // Reads the centre pixel, which matches the fill colour of bitmaps from
            // CreateColoredBitmap; for example, a 64x64 image is sampled at (32, 32). Anything
            // that is not a Bitmap returns Color.Empty.
            if (solidColorImage != null && solidColorImage is Bitmap)
            {
                color = ((Bitmap)solidColorImage).GetPixel(
                    solidColorImage.Width / 2, solidColorImage.Height / 2);
            }
            return color;
        }
    }
}
