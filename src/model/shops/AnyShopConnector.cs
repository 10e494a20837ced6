/*
 * Provides shared helpers for exchanging data with a shop web service. It builds an HttpClient
 * with the TLS setting from the config, merges XML responses into one result file, writes raw
 * responses to that same file, wraps bytes as HTTP content and detects HTML replies. When Settings
 * holds a webservice password, responses are treated as encrypted and decrypted with CipherUtility
 * before merging.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.Properties;


namespace de.welrotix.ShopConnector.model.shops
{
    public static class AnyShopConnector
    {
        /// <summary>
        /// Generierung eines HTTP-Clients
        /// </summary>
        public static HttpClient HttpClient()
        {
            Settings settings = new Settings();

            SecurityProtocolType securityProtocolType;
            // Parsing ignores case and also accepts a comma list such as "Tls11, Tls12" as
            // combined flags. An empty or unknown value leaves the protocol setting unchanged.
            if (
                Enum.TryParse(
                    ConfigFileReader.getValueFromGenerellConfig_String("SecurityProtocols"),
                    true,
                    out securityProtocolType))
            {
                // ServicePointManager is process-wide, so this changes the protocols for every
                // connection in the program, not just for this client.
                ServicePointManager.SecurityProtocol = securityProtocolType;
            }

            HttpClient httpClient = new HttpClient();
            // Hours, minutes and seconds: a one-hour timeout, which suits long transfers.
            httpClient.Timeout = new TimeSpan(1, 0, 0);
            // TryAddWithoutValidation stores the login text even if it does not fit the User-Agent
            // product syntax.
            httpClient.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", settings.WEBSERVICE_LOGIN);
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("text/xml"));

            return httpClient;
        }

        /// <summary>
        /// Mehrere XML-Dateien zu einer zusammenführen
        /// </summary>
        /// <param name="xmls">xml Inhalte</param>
        /// <param name="errorCounter">Zähler fehlerhafter Dateien; ein fehlgeschlagenes Speichern zählt mit</param>
        public static void SaveAsMergedXml(IEnumerable<string> xmls, ref int errorCounter)
        {
            try
            {
                XDocument baseDocument = new XDocument(
                    new XDeclaration("1.0", "UTF-8", "yes"),
                    new XElement("Artikelimport"));
                Settings settings = new Settings();

                foreach (string xml in xmls)
                {
                    try
                    {
                        if (baseDocument.Root != null)
                        {
                            // Without a password each item is read as plain XML. With one, it is
                            // Base64 ciphertext that goes through DecryptPhp with Rijndael, UTF-8
                            // and that password.
                            if (string.IsNullOrEmpty(settings.WEBSERVICE_PASSWORD))
                            {
                                // Only "row" elements, found at any depth, are copied under
                                // Artikelimport; all other content of the response is dropped.
                                baseDocument.Root.Add(
                                    XDocument.Load(new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                                        .Descendants("row"));
                            }
                            else
                            {
                                string decrypteddata = CipherUtility.DecryptPhp<RijndaelManaged, UTF8Encoding>(
                                    xml,
                                    settings.WEBSERVICE_PASSWORD);

                                // An empty decryption result is skipped without raising
                                // errorCounter.
                                if (!string.IsNullOrEmpty(decrypteddata))
                                {
                                    baseDocument.Root.Add(
                                        XDocument.Load(new StringReader(decrypteddata)).Descendants("row"));
                                }
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        Logger.LogError(err);
                        // A failing item is counted, and merging continues with the remaining
                        // items.
                        errorCounter++;
                    }
                }

                // The file is saved even when some items failed, and it replaces any earlier
                // result file.
                baseDocument.Save(settings.WEBSERVICE_RESULT_FILEPATH);
            }
            catch (Exception err)
            {
                Logger.LogError(err);
                // A failure outside the loop, such as saving, adds one more count.
                errorCounter++;
            }
        }

        /// <summary>
        /// Binäre Dateien für Downloads werden über diese Funktion bereitgestellt
        /// </summary>
        public static ByteArrayContent BinaryContent(byte[] fileContent)
        {
            return new ByteArrayContent(fileContent);
        }

        /// <summary>
        /// Dateien für Downloads werden über diese Funktion bereitgestellt
        /// </summary>
        public static ByteArrayContent FileContent(string file)
        {
            return new ByteArrayContent(File.ReadAllBytes(file));
        }

        /// <summary>
        /// Enthält die Antwort unerlaubte Inhalte
        /// </summary>
        public static bool ContainsIllegalContent(string data)
        {
            // This is a case-sensitive substring test, so "<HTML" in upper case is not detected.
            return data.Contains("<html") || data.Contains("html>");
        }

        public static void SaveToFile(string data)
        {
            Settings settings = new Settings();

            // unerlaubte Binärdateien entfernen um Konflikte beim Einlesen der XML zu vermeiden
            // (Byte-Order-Marks und U+FFFF; Zeichen wie "ÿ" bleiben erhalten)
            char[] noBinaryData = data.Where(ch => ch != '\uFEFF' && ch != '\uFFFF').ToArray();

            using (StreamWriter streamWriter = new StreamWriter(settings.WEBSERVICE_RESULT_FILEPATH))
            {
                // WriteLine adds a line break after the characters. The StreamWriter overwrites
                // the result file.
                streamWriter.WriteLine(noBinaryData);
            }
        }
    }
}
