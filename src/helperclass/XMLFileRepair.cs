/*
 * Repairs an XML file in place by escaping bare ampersands that make it fail to parse.
 * Constructing the object triggers the repair: the file is loaded repeatedly, and each parse error
 * triggers a rewrite of the file from the reported line onward. The loop ends when the file loads
 * or after 100 tries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace de.welrotix.ShopConnector.helperclass
{
    public class XMLFileRepair
    {
        private readonly string xmlPath;

        public XMLFileRepair(string XmlPath)
        {
            xmlPath = XmlPath;
            // Repair happens inside the constructor, so creating the object may rewrite the file
            // on disk.
            findErrors();
        }

        private void findErrors()
        {
            int retries = 100;
            while (retries > 0)
            {
                retries--;
                try
                {
                    // A null resolver stops the load from fetching external resources, so only the
                    // file itself is parsed.
                    XmlDocument doc = new XmlDocument { XmlResolver = null };
                    doc.Load(xmlPath);
                }
                catch (XmlException ex)
                {
                    // Only XmlException is caught; IO errors and other exceptions propagate to the
                    // caller of the constructor.
                    fixError(ex.LineNumber);
                    continue;
                }
                break;
            }
        }

        private void fixError(int line)
        {
            int counter = 0;
            int editedLines = 0;
            List<string> lines = new List<string>();
            using (StreamReader reader = new StreamReader(xmlPath, Encoding.UTF8))
            {
                while (!reader.EndOfStream)
                {
                    counter++;
                    lines.Add(reader.ReadLine());
                    if (counter >= line)
                    {
                        string before = lines[lines.Count - 1];
                        // Keeps entity references of 2–6 letters and decimal or hexadecimal
                        // character references, so "&amp;", "&#38;" and "&#x26;" stay as they are,
                        // while "&x" becomes "&amp;x".
                        Regex regex = new Regex(@"&(?![a-zA-Z]{2,6};|#[0-9]+;|#x[0-9a-fA-F]+;)");
                        lines[lines.Count - 1] = regex.Replace(lines[lines.Count - 1], "&amp;");
                        if (before != lines[lines.Count - 1])
                        {
                            editedLines++;
                        }
                    }
                }
            }
            Logger.LogInfo("In " + xmlPath + " wurden " + editedLines + " Fehler korrigiert.");
            // The whole file is rewritten as UTF-8, even when no line changed.
            File.WriteAllLines(xmlPath, lines.ToArray(), Encoding.UTF8);
            
        }
    }
}
