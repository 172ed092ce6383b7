/*
 * Builds the effect catalogue used by the effect picker. It has a GENERAL list of effect image
 * paths from one folder, headed by a no-effect label, and a SPECIAL list of named built-in
 * effects. The preview images for the SPECIAL effects are looked up through SpecialEffectsImages.
 * BuildEffectHashtable fills both lists under a lock, and BuildEffectComboBox lists the keys with
 * GENERAL first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Collections.Specialized;
using System.Windows.Forms;

using TelbeLia.Utilities;

namespace AlbumMaker.Utils
{
    /// <summary>
    /// API for effects stuff
    /// </summary>
    internal class EffectUtils
    {
        public static string GENERAL_WITHOUT_EFFECT { get { return ApplicationTexts.Global.Text(10900); } }
        public static string SPECIAL { get { return ApplicationTexts.Global.Text(10901); } }
        public static string GENERAL { get { return ApplicationTexts.Global.Text(10902); } }
        public static string SPECIAL_OPACITY { get { return ApplicationTexts.Global.Text(10903); } }
        public static string SPECIAL_RED_EYE { get { return ApplicationTexts.Global.Text(60483); } }

        /// <summary>
        /// Preview image names for built-in effects, resolved against ResourcesFodler.
        /// </summary>
        public const string SPECIAL_OPACITY_IMG = "OpacityEffect.jpg";
        public const string SPECIAL_RED_EYE_IMG = "RedEyeEffect.jpg";
        public const string SPECIAL_DROP_SHADOW_IMG = "DropShadowEffect.jpg";

        /// <summary>
        /// Maps each special effect label to its preview image path. It is replaced on each build
        /// and is null until the first one.
        /// </summary>
        protected static StringDictionary m_specialEffects = null;
        protected static object m_lock = new object();
        protected static string[] m_effectsFileExtentions = new string[] 
        {
            ".jpg", ".jpeg"
        };
        protected static CaseInsensitiveComparer m_caseInsensitiveComparer = new CaseInsensitiveComparer(CultureInfo.InvariantCulture);
        /// <summary>
        /// Checks for effect file extensions
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        protected static bool CheckEffectFileName(string fileName)
        {
            bool bRes = false;
            try
            {
                // Requires GeneralUtils.CheckImageFileName to pass and a JPEG extension from the
                // sorted list, ignoring case. Exceptions give false.
                if (bRes = GeneralUtils.CheckImageFileName(fileName))
                {
                    bRes = Array.BinarySearch(m_effectsFileExtentions, Path.GetExtension(fileName), m_caseInsensitiveComparer) >= 0;
                }
            }
            catch (Exception)
            {
                bRes = false;
            }
            return bRes;
        }

		/// <summary>
		/// Defaults to the startup folder. Set it before building for the special effect images to
		/// resolve to another folder.
		/// </summary>
		protected static string m_resourcesFodler = Application.StartupPath;
		public static string ResourcesFodler { get { return m_resourcesFodler; } set { m_resourcesFodler = value; } }

        protected static void BuildEffectHashtable(Dictionary<string, List<string>> effectsTable, string effectsFolder)
        {
            if (Directory.Exists(effectsFolder))
            {
                List<string> effectList = new List<string>();
                string[] filesList = Directory.GetFiles(effectsFolder);
                // Only files directly in the folder are read; subfolders are ignored.
                Array.Sort(filesList, 0, filesList.Length, m_caseInsensitiveComparer);
                for (int i = 0; i < filesList.Length; i++)
                    if (CheckEffectFileName(filesList[i]))
                        effectList.Add(filesList[i]);
                if (effectList.Count > 0)
                {
                    // The no-effect label sits at index 0 and is a display text, not a path. It is
                    // added only when at least one effect file exists, so an empty folder adds no
                    // GENERAL entry.
                    effectList.Insert(0, GENERAL_WITHOUT_EFFECT);
                    effectsTable.Add(GENERAL, effectList);
                }
            }
        }

        protected static void BuildSecialEffectHashtable(Dictionary<string, List<string>> effectsTable, bool allowRedEyeCorrection)
        {
            // StringDictionary stores keys in lower case, so lookups by label ignore case.
            m_specialEffects = new StringDictionary();
            m_specialEffects.Add(SPECIAL_OPACITY, Path.Combine(ResourcesFodler, SPECIAL_OPACITY_IMG));
            // Red-eye correction appears in both the image map and the list only when it is
            // allowed, while opacity is always present.
            if (allowRedEyeCorrection)
            {
                m_specialEffects.Add(SPECIAL_RED_EYE, Path.Combine(ResourcesFodler, SPECIAL_RED_EYE_IMG));
            }
            List<string> effectList = new List<string>();
            effectList.Add(SPECIAL_OPACITY);
            if (allowRedEyeCorrection)
            {
                effectList.Add(SPECIAL_RED_EYE);
            }
            effectsTable.Add(SPECIAL, effectList);
        }

        public static StringDictionary SpecialEffectsImages { get { return m_specialEffects; } }
        /// <summary>
        /// Builds the file list of all effect photos
        /// </summary>
        /// <returns>Hashtable</returns>
        public static Dictionary<string, List<string>> BuildEffectHashtable(string effectsFolder, bool allowRedEyeCorrection)
        {
            Dictionary<string, List<string>> effects = new Dictionary<string, List<string>>();
            lock (m_lock)
            {
                // Sorted under the lock so the binary search in CheckEffectFileName sees ordered
                // extensions.
                Array.Sort(m_effectsFileExtentions, 0, m_effectsFileExtentions.Length, m_caseInsensitiveComparer);
                BuildEffectHashtable(effects, effectsFolder);
                // SPECIAL is always added, so the result has at least one key even when the folder
                // is missing.
                BuildSecialEffectHashtable(effects, allowRedEyeCorrection);
            }
            return effects;
        }
        
        public static void BuildEffectComboBox(Dictionary<string, List<string>> effects, ComboBox cbmBox)
        {
            cbmBox.Items.Clear();
            if (effects.ContainsKey(GENERAL))
            {
                cbmBox.Items.Add(GENERAL);
            }
            // With tables from BuildEffectHashtable, the only other key is SPECIAL, so it follows
            // GENERAL.
            foreach (KeyValuePair<string, List<string>> folderKvp in effects)
            {
                if (String.Compare(folderKvp.Key, GENERAL, true, CultureInfo.InvariantCulture) != 0)
                {
                    cbmBox.Items.Add(folderKvp.Key);
                }
            }
        }
    }
}
