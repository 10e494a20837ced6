/*
 * Finds an ini file by searching a directory tree, and reads single values from an unencrypted ini
 * file by scanning its text line by line. SucheFile walks the tree depth-first and returns the
 * first match. GetValueFromIni does not use the kernel32 profile API; it parses the file itself
 * and returns the text after the first '=' of the first matching key in the first matching
 * section.
 */
using System;
using System.IO;
using System.Text;

namespace de.welrotix.ShopConnector.helperclass
{
    public class IniFileSucher
    {
        /// <summary>
        /// Normalises the search result so that callers get either a full path or null, never an
        /// empty string.
        /// </summary>
        public static string SucheFile(string path, string name)
        {
            string ergebniss = durchlaufeDaten(path, name);
            if (ergebniss != null && !ergebniss.Equals(""))
            {
                return ergebniss;
            }
            return null;
        }

        /// <summary>
        /// Checks the current directory before any subdirectory, so a match near the top wins over
        /// deeper ones. The name is used as a search pattern, so it may contain wildcards.
        /// </summary>
        private static string durchlaufeDaten(string path, string dateiname) {

            string inifilePath = "";
            try
            {
                string[] files = Directory.GetFiles(path, dateiname);
                if (files.Length > 0)
                {
                    // With several matches in one directory, the first one returned by the file
                    // system is taken.
                    return files[0];
                }

                string[] directories = Directory.GetDirectories(path);
                foreach (string d in directories)
                {

                    if (d != ".." && d != ".")//Pfade werden doppelt ausgewertet
                    {
                        // The recursion stops as soon as a subtree yields a path; otherwise it
                        // moves on to the next sibling directory.
                        inifilePath = durchlaufeDaten(d, dateiname);
                        if (inifilePath != null && !inifilePath.Equals(""))
                        {
                            return inifilePath;
                        }
                    }
                }
            }
            catch
            {
                // Any failure, such as a directory that cannot be read, ends the search of this
                // subtree with null, and the parent keeps going with its remaining directories.
                return null;
            }
            return inifilePath;
        }

        /// <summary>
        /// Sucht den Wert unter einer oder mehreren Sektionen im einer unverschlüsselten Ini-Datei
        /// </summary>
        /// <param name="section">Gibt in eckigen Klammern die Sektion aus unter der gesucht werden soll aus. </param>
        /// <param name="key">Geben Sie hier den Suchbegriff ein unter dem der dazugehörige Wert steht</param>
        public static string GetValueFromIni(string section = "", string key = "", string iniFilePath = "")
        {
            // Stays null when the section or key is not found. A missing file makes the FileStream
            // constructor throw instead.
            string value = null;
            using (FileStream fileStream = new FileStream(iniFilePath, FileMode.Open, FileAccess.Read))
            {
                 using (StreamReader reader = new StreamReader(fileStream,Encoding.Default))
                 {
                    while (!reader.EndOfStream)
                    {
                        string line = reader.ReadLine();
                        // Only the first section header that matches is searched; the outer loop
                        // is left once that section ends.
                        if (line.StartsWith("[" + section + "]"))
                        {
                            while (!reader.EndOfStream)//geht in die zweite Schleife solange wenn die Sektion stimmt
                            {
                                line = reader.ReadLine();
                                if (line.StartsWith("["))
                                {
                                    break;
                                }
                                // The key is compared after trimming, but the value keeps
                                // everything after the first '=', including leading spaces: "Port
                                // = 80" gives " 80".
                                if (line.Split('=')[0].Trim().Equals(key))
                                {
                                    value = line.Substring(line.IndexOf('=') + 1);
                                    break;
                                }
                    
                            }
                            break;
                        }                    
                    
                    }
                 } 
            }
            return value;
        }
    }
}
