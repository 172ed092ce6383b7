/*
 * Loads a list of font entries from a fonts.ini file in the given base folder, one entry per line,
 * and exposes them through Fonts. If the file is missing, or reading throws, the list simply holds
 * whatever lines were read so far, which may be none.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace AlbumMaker.IniTools
{
    public class FontManager {
        protected System.Collections.ArrayList m_fonts = new System.Collections.ArrayList();

        public FontManager(string baseFolder)
        {
            // The path is joined with a literal backslash, so baseFolder should not already end
            // with one.
            string fileName = baseFolder + "\\fonts.ini";
            if (!File.Exists(fileName))
            {
                return;
            }
            try {
                // Encoding.Unicode reads the file as UTF-16 little-endian.
                StreamReader fileReader = new StreamReader(fileName, Encoding.Unicode);
                while (true)
                {
                    string line = fileReader.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    else
                    {
                        // Every line is stored exactly as read, including empty lines and
                        // duplicates.
                        m_fonts.Add(line);
                    }
                }
                fileReader.Close();
            }
            catch (Exception ex) {string s = ex.Message;}
        }

        public ArrayList Fonts
        {
            get
            {
                // Returns the live list itself, so a caller that changes it changes this manager's
                // data.
                return m_fonts;
            }
        }
    }
}
