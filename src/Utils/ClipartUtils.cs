/*
 * Builds the clipart catalogue and the combo box that picks a clipart category.
 * BuildClipartHashtable scans a folder into lists of image paths keyed by subfolder name. It adds
 * GENERAL for files directly in the folder and ALL merging every list. BuildClipartComboBox orders
 * those keys for display, and ContainsClipart searches the lists by file name. Category names come
 * from localized texts, so ApplicationTexts.Global must be available.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using TelbeLia.Utilities;

namespace AlbumMaker.Utils
{
    internal class ClipartUtils
    {
        public static string GENERAL { get { return ApplicationTexts.Global.Text(542); } }
		public static string ALL { get { return ApplicationTexts.Global.Text(102); } }

        /// <summary>
        /// Serializes builds, which re-sort the shared extension array.
        /// </summary>
        protected static object m_lock = new object();
        /// <summary>
        /// Kept sorted with m_caseInsensitiveComparer for the binary search in
        /// CheckClipartFileName.
        /// </summary>
        protected static string[] m_clipartsFileExtentions = new string[] 
        {
            ".bmp", ".jpg", ".jpeg", ".png"
        };
        protected static CaseInsensitiveComparer m_caseInsensitiveComparer =
            new CaseInsensitiveComparer(CultureInfo.InvariantCulture);
        /// <summary>
        /// Checks for clipart file extensions
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        protected static bool CheckClipartFileName(string fileName)
        {
            bool bRes = false;
            try
            {
                // Accepts a name only if GeneralUtils.CheckImageFileName passes and its extension
                // is one of the four listed, ignoring case. Exceptions give false.
                if (bRes = GeneralUtils.CheckImageFileName(fileName))
                {
                    bRes = Array.BinarySearch(m_clipartsFileExtentions, Path.GetExtension(fileName), m_caseInsensitiveComparer) >= 0;
                }
            }
            catch (Exception)
            {
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Builds the cliparts hashtable
        /// </summary>
        /// <param name="clipartsTable"></param>
        /// <param name="clipartsFolder"></param>
        protected static void BuildClipartHashtable(Dictionary<string, List<string>> clipartsTable, string clipartsFolder)
        {
            if (Directory.Exists(clipartsFolder))
            {
                List<string> allFilesList = new List<string>();
                List<string> generalFilesList = new List<string>();
                string[] filesList = null;
                //This is a list of all folders in the cliparts folder.
                //Initial, entire subfolders are scanned for files and built first
                string[] foldersList = Directory.GetDirectories(clipartsFolder);
                // Every subfolder is scanned, and each becomes a key only if it holds at least one
                // accepted file.
                for (int i = 0; i < foldersList.Length; i++)
                {
                    List<string> folderFilesList = new List<string>();
                    filesList = Directory.GetFiles(foldersList[i]);
                    // The case-insensitive sort sets each category's display order. ALL is sorted
                    // again later, because appending lists one after another breaks that order.
                    Array.Sort(filesList, 0, filesList.Length, m_caseInsensitiveComparer);
                    for (int j = 0; j < filesList.Length; j++)
                        if (CheckClipartFileName(filesList[j]))
                            folderFilesList.Add(filesList[j]);
                    if (folderFilesList.Count > 0)
                    {
                        allFilesList.AddRange(folderFilesList);
                        // The key is the subfolder's name without its path.
                        clipartsTable.Add(Path.GetFileName(foldersList[i]), folderFilesList);
                    }
                }
                //Files directly in the cliparts folder are processed
                filesList = Directory.GetFiles(clipartsFolder);
                Array.Sort(filesList, 0, filesList.Length, m_caseInsensitiveComparer);
                for (int j = 0; j < filesList.Length; j++)
                    if (CheckClipartFileName(filesList[j]))
                        generalFilesList.Add(filesList[j]);
                if (generalFilesList.Count > 0)
                {
                    allFilesList.AddRange(generalFilesList);
                    clipartsTable.Add(GENERAL, generalFilesList);
                }
                // ALL is created only when there are two or more lists. With a single subfolder or
                // only root files, the table has just that one entry.
                if (clipartsTable.Count > 1)
                {
                    allFilesList.Sort(
                        delegate(string a, string b) { return String.Compare(a, b, true, CultureInfo.InvariantCulture); }
                        );
                    clipartsTable.Add(ALL, allFilesList);
                }
            }
        }
        /// <summary>
        /// Builds the file list of all clipart photos
        /// </summary>
        /// <returns>Hashtable</returns>
        public static Dictionary<string, List<string>> BuildClipartHashtable(string clipartsFolder)
        {
            // A new dictionary is made on each call, and a missing folder yields an empty one.
            Dictionary<string, List<string>> cliparts = new Dictionary<string, List<string>>();
            lock (m_lock)
            {
                // The sort runs before the scan and inside the lock, so CheckClipartFileName
                // searches a sorted array during the scan.
                Array.Sort(m_clipartsFileExtentions, 0, m_clipartsFileExtentions.Length, m_caseInsensitiveComparer);
                BuildClipartHashtable(cliparts, clipartsFolder);
            }
            return cliparts;
        }

        public static void BuildClipartComboBox(Dictionary<string, List<string>> cliparts, ComboBox cbmBox)
        {
            // GENERAL goes first and ALL last, with the other folder names between them in
            // case-insensitive order.
            cbmBox.Items.Clear();
            if (cliparts.ContainsKey(GENERAL))
            {
                cbmBox.Items.Add(GENERAL);
            }
            string[] fodlerNames = new string[cliparts.Keys.Count];
            cliparts.Keys.CopyTo(fodlerNames, 0);
            Array.Sort(fodlerNames, 0, fodlerNames.Length, StringComparer.InvariantCultureIgnoreCase);
            for (int i = 0; i < fodlerNames.Length; i++)
            {
                if (String.Compare(fodlerNames[i], GENERAL, true, CultureInfo.InvariantCulture) != 0 &&
                    String.Compare(fodlerNames[i], ALL, true, CultureInfo.InvariantCulture) != 0)
                {
                    cbmBox.Items.Add(fodlerNames[i]);
                }
            }
            if (cliparts.ContainsKey(ALL))
            {
                cbmBox.Items.Add(ALL);
            }
        }

        public static bool ContainsClipart(Dictionary<string, List<string>> cliparts, string clipart)
        {
            // Compares only the file-name part, ignoring case, so a name matches in any folder;
            // for example, "star.png" matches a stored path ending in "Star.PNG". ALL is skipped
            // because it repeats the other lists' paths.
            foreach (KeyValuePair<string, List<string>> folderKvp in cliparts)
            {
                if (String.Compare(folderKvp.Key, ClipartUtils.ALL, true, CultureInfo.InvariantCulture) != 0)
                {
                    for (int j = 0; j < folderKvp.Value.Count; j++)
                    {
                        KeyValuePair<string, List<string>> tmpFolderKvp = folderKvp;
                        if (String.Compare(Path.GetFileName(tmpFolderKvp.Value[j]), clipart, true, CultureInfo.InvariantCulture) == 0)
                            return true;
                    }
                }
            }
            // An empty table or no match gives false.
            return false;
        }
    }
}
