/*
 * Reads the XML result file named by the WEBSERVICE_RESULT_FILEPATH setting into article, article
 * price, stock and price list objects, with one static reader per kind of file. Each reader loads
 * the file, replaces the caller's SyncSettings through the ref parameter, and walks the matching
 * elements into model objects. The first three readers raise a flag in SyncSettings for each field
 * they actually read, so the caller can tell which columns to sync. Errors reach the caller
 * through the ref productError string: a hard failure returns null, while some bad fields only set
 * the message and the read goes on. When an exception escapes a reader's loop, the handler adds an
 * Exportprotokoll element with status ROLLBACK under the file's root and saves it back to the same
 * path.
 */
using de.welrotix.ShopConnector.model.container;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Windows.Forms;

namespace de.welrotix.ShopConnector.helperclass
{
    /// <summary>
    /// Holds no state between calls: every reader builds its own Settings object and XmlDocument,
    /// so calls do not share data.
    /// </summary>
    public static class XmlFileCaller
    {
        /// <summary>
        /// Reads each "row" element into an Article, keyed by ArtikelnummerWebshop. It returns null
        /// in two cases: when a row has no article number, which writes no protocol, and when an
        /// exception escapes, which writes the rollback protocol into a file that has the
        /// Artikelexport root. Bad numeric fields only log, store 0 and set productError, so the
        /// loop goes on.
        /// </summary>
        public static Dictionary<string, Article> ReadXmlArticles(ref string productError, ref SyncSettings syncSettings)
        {
            // The same setting gives the path that is read at the start and, on failure, rewritten
            // with the rollback protocol.
            Properties.Settings s = new Properties.Settings();
            // Declared outside both try blocks so the handlers can reuse the document already
            // loaded instead of reading the file again.
            XmlDocument xmlDoc = null;
            try
            {
                try
                {
                    // The document exists before Load runs. If Load throws on a missing or
                    // malformed file, the handler below sees an empty, non-null document, finds no
                    // Artikelexport root in it and saves nothing.
                    xmlDoc = new XmlDocument();
                    xmlDoc.Load(s.WEBSERVICE_RESULT_FILEPATH);

                    // GetElementsByTagName searches the whole document at any depth, so every
                    // element named row becomes one article, wherever it sits.
                    XmlNodeList aList = xmlDoc.GetElementsByTagName("row");
                    Dictionary<string, Article> artikel = new Dictionary<string, Article>();
                    // The settings are replaced only after the file has loaded, so a failed Load
                    // leaves the caller's previous settings in place. Flags are only ever set to
                    // true, so a flag raised by any one row stays raised for the rest of the
                    // batch.
                    syncSettings = new SyncSettings();

                    foreach (XmlNode node in aList)
                    {
                        Article a = new Article();
                        XmlElement el = ((XmlElement)node);


                        // GetElementsByTagName returns a list, not null, so the real test is the
                        // indexer, which yields null when the row has no such descendant. A row
                        // lacking the number ends the read and discards the rows already
                        // collected.
                        if (el.GetElementsByTagName("ArtikelnummerWebshop") != null && el.GetElementsByTagName("ArtikelnummerWebshop")[0] != null)
                        {
                            // The number is taken as it stands, without trimming, so surrounding
                            // whitespace becomes part of the dictionary key.
                            a.Artikelnummer = el.GetElementsByTagName("ArtikelnummerWebshop")[0].InnerText;
                        }
                        else
                        {
                            productError = "Es wurde eine Artikelnummer nicht gefunden. Artikelexport wird abgebrochen.";
                            return null;
                        }
                        if (el.GetElementsByTagName("Artikelbeschreibung") != null && el.GetElementsByTagName("Artikelbeschreibung")[0] != null)
                        {
                            // The marker can only reach InnerText as escaped text or inside CDATA,
                            // since a real br element adds no text. Only the first occurrence
                            // decides the split.
                            int t = el.GetElementsByTagName("Artikelbeschreibung")[0].InnerText.IndexOf("<br>");
                            if (t == -1)
                            {
                                a.Artikelbeschreibung = el.GetElementsByTagName("Artikelbeschreibung")[0].InnerText;
                            }
                            else
                            {
                                a.Artikelbeschreibung = el.GetElementsByTagName("Artikelbeschreibung")[0].InnerText.Substring(0, t);
                                // A description with the marker raises SyncBeschreibung because it
                                // yields notes as well as a name. A description without one leaves
                                // the flag as it was.
                                syncSettings.SyncBeschreibung = true;
                                // The second Substring starts at the marker's own index, so the
                                // marker stays in the notes. For "Tisch<br>aus Holz" the
                                // description becomes "Tisch" and Anmerkungen becomes "<br>aus
                                // Holz".
                                a.Anmerkungen = el.GetElementsByTagName("Artikelbeschreibung")[0].InnerText.Substring(el.GetElementsByTagName("Artikelbeschreibung")[0].InnerText.IndexOf("<br>"));
                            }
                        }
                        else
                        {
                            // A missing description only sets the message, and the row is still
                            // kept. productError holds just the last message set, so a later
                            // failing field in this or another row overwrites it.
                            productError = "Es wurde zu einem Artikel kein Name gefunden. Artikelexport wird abgebrochen.";
                        }
                        // Each optional field is read only when the element exists and its text is
                        // not DSC_IGNORE. Otherwise the property keeps the Article's initial value
                        // and no flag is raised. The Count check is what guards the [0] access.
                        if (el.GetElementsByTagName("MwStCode") != null && el.GetElementsByTagName("MwStCode").Count > 0 && el.GetElementsByTagName("MwStCode")[0].InnerText != null && !el.GetElementsByTagName("MwStCode")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            try
                            {
                                // An empty value is stored as 0 but still counts as synced. Like
                                // the decimal fields below, ',' becomes '.' before parsing.
                                a.Mwstcode = !el.GetElementsByTagName("MwStCode")[0].InnerText.Equals("") ? Convert.ToSingle(el.GetElementsByTagName("MwStCode")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture) : 0; syncSettings.SyncMwst = true;
                            }
                            catch (Exception ex)
                            {
                                // The exception text goes only to the log. The caller sees the
                                // fixed German message instead.
                                Logger.LogError("Export MwStCode -> " + ex.Source + " - " + ex.Message);
                                productError = "Der MwStCode hat kein gültiges Format... Artikelexport wird beendet";
                                a.Mwstcode = 0;
                            }
                        }
                        if (el.GetElementsByTagName("Einheit") != null && el.GetElementsByTagName("Einheit").Count > 0 && el.GetElementsByTagName("Einheit")[0].InnerText != null && !el.GetElementsByTagName("Einheit")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            // Einheit and Artikelkategorie are plain text and cannot fail to
                            // parse, so even an empty value raises the flag.
                            syncSettings.SyncEinheit = true;
                            a.Einheit = el.GetElementsByTagName("Einheit")[0].InnerText;
                        }
                        if (el.GetElementsByTagName("Artikelkategorie") != null && el.GetElementsByTagName("Artikelkategorie").Count > 0 && el.GetElementsByTagName("Artikelkategorie")[0].InnerText != null && !el.GetElementsByTagName("Artikelkategorie")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            syncSettings.SyncKategorie = true;
                            a.ArtikelKategorie = el.GetElementsByTagName("Artikelkategorie")[0].InnerText;
                        }
                        // Decimal fields swap ',' for '.' before parsing with the invariant culture.
                        // "1,5" becomes "1.5", so "1.5" and "1,5" both read as 1.5 whatever the
                        // host's culture.
                        if (el.GetElementsByTagName("Gewicht") != null && el.GetElementsByTagName("Gewicht").Count > 0 && el.GetElementsByTagName("Gewicht")[0].InnerText != null && !el.GetElementsByTagName("Gewicht")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            try
                            {
                                // A thousands separator does not survive the swap. "1.234,5"
                                // becomes "1.234.5", which Convert.ToSingle rejects, so the value
                                // lands in the catch and is stored as 0.
                                a.Gewicht = !el.GetElementsByTagName("Gewicht")[0].InnerText.Equals("") ? Convert.ToSingle(el.GetElementsByTagName("Gewicht")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture) : 0;
                                // The flag is set only after a successful parse, so a bad weight
                                // leaves SyncGewicht unchanged for this row.
                                syncSettings.SyncGewicht = true;
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Export Gewicht -> " + ex.Source + " - " + ex.Message);
                                a.Gewicht = 0;
                                productError = "Das Gewicht hat kein gültiges Format... Artikelexport wird beendet";
                            }
                        }
                        if (el.GetElementsByTagName("Volumen") != null && el.GetElementsByTagName("Volumen").Count > 0 && el.GetElementsByTagName("Volumen")[0].InnerText != null && !el.GetElementsByTagName("Volumen")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            try
                            {
                                a.Volumen = !el.GetElementsByTagName("Volumen")[0].InnerText.Equals("") ? Convert.ToSingle(el.GetElementsByTagName("Volumen")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture) : 0;
                                syncSettings.SyncVolumen = true;
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Export Volumen -> " + ex.Source + " - " + ex.Message);
                                // Unlike the other numeric handlers, this one does not reset
                                // Volumen, so the field keeps the Article's initial value.
                                productError = "Das Volumen hat kein gültiges Format... Artikelexport wird beendet";
                            }
                        }
                        if (el.GetElementsByTagName("Anmerkungen") != null && el.GetElementsByTagName("Anmerkungen").Count > 0 && el.GetElementsByTagName("Anmerkungen")[0].InnerText != null && !el.GetElementsByTagName("Anmerkungen")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            // The Anmerkungen element's text is never copied into the article. It
                            // only raises SyncBeschreibung, and the notes text comes from the
                            // description split above.
                            syncSettings.SyncBeschreibung = true;
                        }
                        if (el.GetElementsByTagName("ArtikelpreisNetto") != null && el.GetElementsByTagName("ArtikelpreisNetto").Count > 0 && el.GetElementsByTagName("ArtikelpreisNetto")[0].InnerText != null && !el.GetElementsByTagName("ArtikelpreisNetto")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            try
                            {
                                // Netto and brutto prices are read independently. Neither is
                                // derived from the other or from MwStCode here.
                                a.ArtikelpreisNetto = !el.GetElementsByTagName("ArtikelpreisNetto")[0].InnerText.Equals("") ? Convert.ToSingle(el.GetElementsByTagName("ArtikelpreisNetto")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture) : 0;
                                syncSettings.SyncArtikelPreisNetto = true;
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Export ArtikelpreisNetto -> " + ex.Source + " - " + ex.Message);
                                a.ArtikelpreisNetto = 0;
                                productError = "Der ArtikelpreisNetto hat kein gültiges Format... Artikelexport wird beendet";
                            }
                        }
                        if (el.GetElementsByTagName("ArtikelpreisBrutto") != null && el.GetElementsByTagName("ArtikelpreisBrutto").Count > 0 && el.GetElementsByTagName("ArtikelpreisBrutto")[0].InnerText != null && !el.GetElementsByTagName("ArtikelpreisBrutto")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            try
                            {
                                a.ArtikelpreisBrutto = !el.GetElementsByTagName("ArtikelpreisBrutto")[0].InnerText.Equals("") ? Convert.ToSingle(el.GetElementsByTagName("ArtikelpreisBrutto")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture) : 0;
                                syncSettings.SyncArtikelPreisBrutto = true;
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Export ArtikelpreisBrutto -> " + ex.Source + " - " + ex.Message);
                                a.ArtikelpreisBrutto = 0;
                                productError = "Der ArtikelpreisBrutto hat kein gültiges Format... Artikelexport wird beendet";
                            }
                        }
                        // The price quantity is parsed with the ',' to '.' swap, like MwStCode.
                        if (el.GetElementsByTagName("ArtikelPreisBeziehtSichAufMenge") != null && el.GetElementsByTagName("ArtikelPreisBeziehtSichAufMenge").Count > 0 && el.GetElementsByTagName("ArtikelPreisBeziehtSichAufMenge")[0].InnerText != null && !el.GetElementsByTagName("ArtikelPreisBeziehtSichAufMenge")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            try
                            {
                                // Uses the same rules as the prices: "100" gives 100, and "0,5"
                                // gives 0.5.
                                a.ProductPriceQuantity = !el.GetElementsByTagName("ArtikelPreisBeziehtSichAufMenge")[0].InnerText.Equals("") ? Convert.ToSingle(el.GetElementsByTagName("ArtikelPreisBeziehtSichAufMenge")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture) : 0;
                                syncSettings.SyncArticlesPriceQuantity = true;
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Export ArtikelPreisBeziehtSichAufMenge -> " + ex.Source + " - " + ex.Message);
                                productError = "Der ArtikelPreisBeziehtSichAufMenge hat kein gültiges Format... Artikelexport wird beendet";
                                a.ProductPriceQuantity = 0;
                            }
                        }

                        if (el.GetElementsByTagName("ArtikelpreisWaehrung") != null && el.GetElementsByTagName("ArtikelpreisWaehrung").Count > 0 && el.GetElementsByTagName("ArtikelpreisWaehrung")[0].InnerText != null)
                        {
                            // The currency has no DSC_IGNORE check and raises no sync flag. Empty
                            // text becomes "EUR", and any other text is handed to
                            // Parser.ParseCurrency. Any exception thrown there has no field-level
                            // catch and goes to the rollback handler.
                            a.ArtikelPreisWaehrung = el.GetElementsByTagName("ArtikelpreisWaehrung")[0].InnerText.Length > 0 ? Parser.ParseCurrency(el.GetElementsByTagName("ArtikelpreisWaehrung")[0].InnerText) : "EUR";
                        }
                        if (el.GetElementsByTagName("Einkaufspreis") != null && el.GetElementsByTagName("Einkaufspreis").Count > 0 && el.GetElementsByTagName("Einkaufspreis")[0].InnerText != null && !el.GetElementsByTagName("Einkaufspreis")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            try
                            {
                                // Einkaufspreis follows the same parse, flag and reset pattern as
                                // the sales prices.
                                a.Einkaufspreis = !el.GetElementsByTagName("Einkaufspreis")[0].InnerText.Equals("") ? Convert.ToSingle(el.GetElementsByTagName("Einkaufspreis")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture) : 0;
                                syncSettings.SyncEinkaufspreis = true;
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Export Einkaufspreis -> " + ex.Source + " - " + ex.Message);
                                a.Einkaufspreis = 0;
                                productError = "Der Einkaufspreis hat kein gültiges Format... Artikelexport wird beendet";
                            }
                        }
                        if (el.GetElementsByTagName("Artikelbild") != null && el.GetElementsByTagName("Artikelbild").Count > 0 && el.GetElementsByTagName("Artikelbild")[0].InnerText != null && !el.GetElementsByTagName("Artikelbild")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            syncSettings.SyncArtikelBild = true;
                            // The picture value is copied as text, so even an empty value raises
                            // SyncArtikelBild.
                            a.Artikelbild = el.GetElementsByTagName("Artikelbild")[0].InnerText;
                        }
                        try
                        {
                            // Dictionary.Add throws on a repeated number. The catch logs it and
                            // keeps the first row with that number, so a later duplicate is
                            // dropped rather than overwriting it.
                            artikel.Add(a.Artikelnummer, a);
                        }
                        catch
                        {
                            Logger.LogError("Double Articlenumber: " + a.Artikelnummer);
                        }
                    }
                    xmlDoc = null;
                    // A file with no row elements returns an empty dictionary, not null.
                    return artikel;
                }
                catch (Exception ex)
                {
                    // The rollback protocol is written into the same file the export was read
                    // from. It records status ROLLBACK and counts of 0, appended under the root
                    // "Artikelexport" element. A file without that root gets no protocol.
                    Logger.LogError(ex);
                    // xmlDoc was assigned before Load, so this reload only runs if creating the
                    // XmlDocument itself failed. If the reload throws, the outer handler takes
                    // over.
                    if (xmlDoc == null)
                    {
                        xmlDoc = new XmlDocument();
                        xmlDoc.Load(s.WEBSERVICE_RESULT_FILEPATH);
                    }
                    // SelectSingleNode with a bare name matches only a top-level element, so the
                    // root must be named exactly Artikelexport.
                    XmlNode artikelExport = xmlDoc.SelectSingleNode("Artikelexport");

                    // The protocol always holds three children in this order: Export_Status,
                    // Anzahl_Datensaetze_Gesamt and Anzahl_Datensaetze_Erfolgreich_Uebergeben.
                    XmlNode exportProtocol = xmlDoc.CreateElement("Exportprotokoll");
                    XmlElement state = xmlDoc.CreateElement("Export_Status");
                    state.InnerText = "ROLLBACK";
                    exportProtocol.AppendChild(state);
                    XmlElement totalnumber = xmlDoc.CreateElement("Anzahl_Datensaetze_Gesamt");
                    totalnumber.InnerText = "0";
                    exportProtocol.AppendChild(totalnumber);
                    XmlElement uploadnumber = xmlDoc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                    uploadnumber.InnerText = "0";
                    exportProtocol.AppendChild(uploadnumber);
                    if (artikelExport != null)
                    {
                        artikelExport.AppendChild(exportProtocol);
                        xmlDoc.AppendChild(artikelExport);
                        // Save overwrites the result file in place. An exception here, such as a
                        // locked file, leaves this handler and is caught by the outer one.
                        xmlDoc.Save(s.WEBSERVICE_RESULT_FILEPATH);
                    }

                    // The caller receives the raw exception message here, not one of the fixed
                    // German texts set in the loop.
                    productError = ex.Message;
                    return null;
                }
            }
            catch (Exception outerEx)
            {
                // Runs only when the inner handler itself throws, for example while reloading or
                // saving. It repeats the same protocol steps once more.
                Logger.LogError(outerEx);
                if (xmlDoc == null)
                {
                    xmlDoc = new XmlDocument();
                    // This handler has no enclosing try, so a second failed load propagates to the
                    // caller.
                    xmlDoc.Load(s.WEBSERVICE_RESULT_FILEPATH);
                }

                // A failed lookup is only logged here. A file without the root, such as a missing
                // or malformed one, gets no protocol.
                XmlNode artikelExport = null;
                try
                {
                    artikelExport = xmlDoc.SelectSingleNode("Artikelexport");
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }

                XmlNode exportProtocol = xmlDoc.CreateElement("Exportprotokoll");
                XmlElement state = xmlDoc.CreateElement("Export_Status");
                state.InnerText = "ROLLBACK";
                exportProtocol.AppendChild(state);
                XmlElement totalnumber = xmlDoc.CreateElement("Anzahl_Datensaetze_Gesamt");
                totalnumber.InnerText = "0";
                exportProtocol.AppendChild(totalnumber);
                XmlElement uploadnumber = xmlDoc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                uploadnumber.InnerText = "0";
                exportProtocol.AppendChild(uploadnumber);

                if (artikelExport != null)
                {
                    artikelExport.AppendChild(exportProtocol);
                    xmlDoc.AppendChild(artikelExport);
                    // If Save fails again here, that exception also leaves the method.
                    xmlDoc.Save(s.WEBSERVICE_RESULT_FILEPATH);
                }



                // outerEx was raised inside the inner handler, so its message replaces the one
                // from the original failure.
                productError = outerEx.Message;
                return null;
            }

        }

        /// <summary>
        /// Reads only the price fields of each row, keyed by ArtikelnummerWebshop, under the same
        /// DSC_IGNORE, parsing and flag rules as ReadXmlArticles. It differs on failure. Its
        /// rollback protocol goes under a root named Artikelpreisexport, and a repeated article
        /// number is not caught per row but ends the whole read through the handler, which returns
        /// null.
        /// </summary>
        public static Dictionary<string, Article> ReadXmlArticlePrices(ref string productError, ref SyncSettings syncSettings)
        {
            Properties.Settings s = new Properties.Settings();
            XmlDocument xmlDoc = null;
            try
            {
                try
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.Load(s.WEBSERVICE_RESULT_FILEPATH);
                    XmlNodeList aList = xmlDoc.GetElementsByTagName("row");
                    Dictionary<string, Article> artikel = new Dictionary<string, Article>();
                    // As in the article reader, the flags start fresh only after the file has
                    // loaded.
                    syncSettings = new SyncSettings();

                    foreach (XmlNode node in aList)
                    {
                        Article a = new Article();
                        XmlElement el = ((XmlElement)node);

                        // A row without a number returns null at once. No protocol is written, and
                        // the rows read so far are dropped.
                        if (el.GetElementsByTagName("ArtikelnummerWebshop") != null && el.GetElementsByTagName("ArtikelnummerWebshop")[0] != null)
                        {
                            a.Artikelnummer = el.GetElementsByTagName("ArtikelnummerWebshop")[0].InnerText;
                        }
                        else
                        {
                            productError = "Es wurde eine Artikelnummer nicht gefunden. Artikelexport wird abgebrochen.";
                            return null;
                        }
                        if (el.GetElementsByTagName("ArtikelpreisNetto") != null && el.GetElementsByTagName("ArtikelpreisNetto").Count > 0 && el.GetElementsByTagName("ArtikelpreisNetto")[0].InnerText != null && !el.GetElementsByTagName("ArtikelpreisNetto")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            try
                            {
                                a.ArtikelpreisNetto = !el.GetElementsByTagName("ArtikelpreisNetto")[0].InnerText.Equals("") ? Convert.ToSingle(el.GetElementsByTagName("ArtikelpreisNetto")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture) : 0;
                                syncSettings.SyncArtikelPreisNetto = true;
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Export ArtikelpreisNetto -> " + ex.Source + " - " + ex.Message);
                                a.ArtikelpreisNetto = 0;
                                productError = "Der ArtikelpreisNetto hat kein gültiges Format... Artikelexport wird beendet";
                            }
                        }
                        if (el.GetElementsByTagName("ArtikelpreisBrutto") != null && el.GetElementsByTagName("ArtikelpreisBrutto").Count > 0 && el.GetElementsByTagName("ArtikelpreisBrutto")[0].InnerText != null && !el.GetElementsByTagName("ArtikelpreisBrutto")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            try
                            {
                                a.ArtikelpreisBrutto = !el.GetElementsByTagName("ArtikelpreisBrutto")[0].InnerText.Equals("") ? Convert.ToSingle(el.GetElementsByTagName("ArtikelpreisBrutto")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture) : 0;
                                syncSettings.SyncArtikelPreisBrutto = true;
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Export ArtikelpreisBrutto -> " + ex.Source + " - " + ex.Message);
                                a.ArtikelpreisBrutto = 0;
                                productError = "Der ArtikelpreisBrutto hat kein gültiges Format... Artikelexport wird beendet";
                            }
                        }
                        // Currency again skips the DSC_IGNORE test: empty text gives "EUR", and
                        // any other text goes through Parser.ParseCurrency.
                        if (el.GetElementsByTagName("ArtikelpreisWaehrung") != null && el.GetElementsByTagName("ArtikelpreisWaehrung").Count > 0 && el.GetElementsByTagName("ArtikelpreisWaehrung")[0].InnerText != null)
                        {
                            a.ArtikelPreisWaehrung = el.GetElementsByTagName("ArtikelpreisWaehrung")[0].InnerText.Length > 0 ? Parser.ParseCurrency(el.GetElementsByTagName("ArtikelpreisWaehrung")[0].InnerText) : "EUR";
                        }
                        if (el.GetElementsByTagName("ArtikelPreisBeziehtSichAufMenge") != null && el.GetElementsByTagName("ArtikelPreisBeziehtSichAufMenge").Count > 0 && el.GetElementsByTagName("ArtikelPreisBeziehtSichAufMenge")[0].InnerText != null && !el.GetElementsByTagName("ArtikelPreisBeziehtSichAufMenge")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            try
                            {
                                a.ProductPriceQuantity = !el.GetElementsByTagName("ArtikelPreisBeziehtSichAufMenge")[0].InnerText.Equals("") ? Convert.ToSingle(el.GetElementsByTagName("ArtikelPreisBeziehtSichAufMenge")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture) : 0;
                                syncSettings.SyncArticlesPriceQuantity = true;
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Export ArtikelPreisBeziehtSichAufMenge -> " + ex.Source + " - " + ex.Message);
                                productError = "Der ArtikelPreisBeziehtSichAufMenge hat kein gültiges Format... Artikelexport wird beendet";
                                a.ProductPriceQuantity = 0;
                            }
                        }

                        if (el.GetElementsByTagName("Einkaufspreis") != null && el.GetElementsByTagName("Einkaufspreis").Count > 0 && el.GetElementsByTagName("Einkaufspreis")[0].InnerText != null && !el.GetElementsByTagName("Einkaufspreis")[0].InnerText.Equals("DSC_IGNORE"))
                        {
                            try
                            {
                                a.Einkaufspreis = !el.GetElementsByTagName("Einkaufspreis")[0].InnerText.Equals("") ? Convert.ToSingle(el.GetElementsByTagName("Einkaufspreis")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture) : 0;
                                syncSettings.SyncEinkaufspreis = true;
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("Export Einkaufspreis -> " + ex.Source + " - " + ex.Message);
                                a.Einkaufspreis = 0;
                                productError = "Der Einkaufspreis hat kein gültiges Format... Artikelexport wird beendet";
                            }
                        }
                        // There is no try here. A second row with the same number throws
                        // ArgumentException, which the handler below turns into a rollback and a
                        // null result.
                        artikel.Add(a.Artikelnummer, a);
                    }
                    xmlDoc = null;
                    return artikel;
                }
                catch (Exception ex)
                {
                    // Because xmlDoc was assigned before Load, a failed Load leaves an empty
                    // document here. SelectSingleNode then finds no root, and nothing is saved.
                    if (xmlDoc == null)
                    {
                        xmlDoc = new XmlDocument();
                        xmlDoc.Load(s.WEBSERVICE_RESULT_FILEPATH);
                    }
                    // The protocol is written only when the root is Artikelpreisexport. A file
                    // rooted at Artikelexport gets none from this reader.
                    XmlNode artikelExport = xmlDoc.SelectSingleNode("Artikelpreisexport");

                    XmlNode exportProtocol = xmlDoc.CreateElement("Exportprotokoll");
                    XmlElement state = xmlDoc.CreateElement("Export_Status");
                    state.InnerText = "ROLLBACK";
                    exportProtocol.AppendChild(state);
                    XmlElement totalnumber = xmlDoc.CreateElement("Anzahl_Datensaetze_Gesamt");
                    totalnumber.InnerText = "0";
                    exportProtocol.AppendChild(totalnumber);
                    XmlElement uploadnumber = xmlDoc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                    uploadnumber.InnerText = "0";
                    exportProtocol.AppendChild(uploadnumber);
                    if (artikelExport != null)
                    {
                        artikelExport.AppendChild(exportProtocol);
                        xmlDoc.AppendChild(artikelExport);
                        // A failing Save leaves this handler and reaches the outer catch.
                        xmlDoc.Save(s.WEBSERVICE_RESULT_FILEPATH);
                    }

                    // The caller gets the message of whatever exception broke the loop, including
                    // a duplicate-key error.
                    productError = ex.Message;
                    return null;
                }
            }
            catch (Exception outerEx)
            {
                // This handler looks up the same "Artikelpreisexport" root.
                if (xmlDoc == null)
                {
                    // A reload that throws here is not caught and propagates to the caller.
                    xmlDoc = new XmlDocument();
                    xmlDoc.Load(s.WEBSERVICE_RESULT_FILEPATH);
                }

                XmlNode artikelExport = null;
                try
                {
                    artikelExport = xmlDoc.SelectSingleNode("Artikelpreisexport");
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }

                XmlNode exportProtocol = xmlDoc.CreateElement("Exportprotokoll");
                XmlElement state = xmlDoc.CreateElement("Export_Status");
                state.InnerText = "ROLLBACK";
                exportProtocol.AppendChild(state);
                XmlElement totalnumber = xmlDoc.CreateElement("Anzahl_Datensaetze_Gesamt");
                totalnumber.InnerText = "0";
                exportProtocol.AppendChild(totalnumber);
                XmlElement uploadnumber = xmlDoc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                uploadnumber.InnerText = "0";
                exportProtocol.AppendChild(uploadnumber);

                if (artikelExport != null)
                {
                    artikelExport.AppendChild(exportProtocol);
                    xmlDoc.AppendChild(artikelExport);
                    xmlDoc.Save(s.WEBSERVICE_RESULT_FILEPATH);
                }


                // The message here comes from the exception raised inside the inner handler.
                productError = outerEx.Message;
                return null;
            }

        }

        /// <summary>
        /// Reads every Artikel element into a Lagerbestand object and returns them in document
        /// order as an untyped ArrayList, with no check for repeated article numbers. Unlike the
        /// article readers, a bad stock value ends the read at once with null and no protocol,
        /// because the field-level catch returns instead of storing 0. Only exceptions that escape
        /// the loop reach the rollback handler.
        /// </summary>
        public static ArrayList ReadXmlStockValues(ref string productError, ref SyncSettings syncSettings)
        {
            Properties.Settings s = new Properties.Settings();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(s.WEBSERVICE_RESULT_FILEPATH);
                syncSettings = new SyncSettings();
                // Only elements named Artikel are read. The row elements used by the article
                // readers play no part here.
                XmlNodeList aList = xmlDoc.GetElementsByTagName("Artikel");
                ArrayList lagerbestand = new ArrayList();

                foreach (XmlNode node in aList)
                {
                    XmlElement el = ((XmlElement)node);
                    Lagerbestand l = new Lagerbestand();

                    // Count guards the lookup directly. A missing number returns null without
                    // writing a protocol.
                    if (el.GetElementsByTagName("ArtikelnummerWebshop").Count > 0)
                    {
                        l.ArtikelnummerWebshop = el.GetElementsByTagName("ArtikelnummerWebshop")[0].InnerText;
                    }
                    else
                    {
                        productError = "Es wurde keine Artikelnummer gefunden. Lagerbestandexport wird abgebrochen.";
                        return null;
                    }
                    // Both spellings, DSC_IGNORE and DSCIGNORE, skip the field, which leaves the
                    // object's initial value and raises no flag.
                    if (el.GetElementsByTagName("LagerBestandAktuell").Count > 0 && !el.GetElementsByTagName("LagerBestandAktuell")[0].InnerText.Equals("DSC_IGNORE") && el.GetElementsByTagName("LagerBestandAktuell")[0] != null && !el.GetElementsByTagName("LagerBestandAktuell")[0].InnerText.Equals("DSCIGNORE"))
                    {
                        try
                        {
                            if (!el.GetElementsByTagName("LagerBestandAktuell")[0].InnerText.Equals(""))
                            {
                                // For "12,5" the swap gives "12.5", so the current stock becomes
                                // 12.5 and SyncLagerbestand is raised.
                                l.LagerBestandAktuell = Convert.ToSingle(el.GetElementsByTagName("LagerBestandAktuell")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
                                syncSettings.SyncLagerbestand = true;
                            }
                            else
                            {
                                // An empty value stores this constant without parsing and leaves
                                // SyncLagerbestand unchanged.
                                l.LagerBestandAktuell = -32758;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError("Export Lagerbestand -> " + ex.Source + " - " + ex.Message);
                            productError = "Der aktuelle Lagerbestand hat kein gültiges Format... Lagerbestand Export wird beendet";
                            // Returning here drops every object read so far. Because the method
                            // returns instead of throwing, the rollback handler does not run.
                            return null;
                        }
                    }
                    if (el.GetElementsByTagName("LagerMindestBestand").Count > 0 && !el.GetElementsByTagName("LagerMindestBestand")[0].InnerText.Equals("DSC_IGNORE") && el.GetElementsByTagName("LagerMindestBestand")[0] != null && !el.GetElementsByTagName("LagerMindestBestand")[0].InnerText.Equals("DSCIGNORE"))
                    {
                        try
                        {
                            if (!el.GetElementsByTagName("LagerMindestBestand")[0].InnerText.Equals(""))
                            {
                                // Parsed like the current stock: "3" gives 3 and raises
                                // SyncMindestbestand.
                                l.LagerMindestBestand = Convert.ToSingle(el.GetElementsByTagName("LagerMindestBestand")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
                                syncSettings.SyncMindestbestand = true;
                            }
                            else
                            {
                                // An empty minimum stores the same constant as an empty current
                                // stock and raises no flag.
                                l.LagerMindestBestand = -32758;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError("Export Mindestlagerbestand -> " + ex.Source + " - " + ex.Message);
                            productError = "Der Mindestlagerbestand hat kein gültiges Format... Lagerbestand Export wird beendet";
                            // As with the current stock, a bad minimum returns null at once with
                            // no protocol written.
                            return null;
                        }
                    }
                    if (el.GetElementsByTagName("LagerWiederbeschaffungsdauer").Count > 0 && !el.GetElementsByTagName("LagerWiederbeschaffungsdauer")[0].InnerText.Equals("DSC_IGNORE") && el.GetElementsByTagName("LagerWiederbeschaffungsdauer")[0] != null && !el.GetElementsByTagName("LagerWiederbeschaffungsdauer")[0].InnerText.Equals("DSCIGNORE"))
                    {
                        if (!el.GetElementsByTagName("LagerWiederbeschaffungsdauer")[0].InnerText.Equals(""))
                        {
                            // The replacement time is kept as raw text and never parsed, so any
                            // non-empty value is accepted and raises SyncWiederbeschaffungsdauer.
                            l.LagerWiederbeschaffungsDauer = el.GetElementsByTagName("LagerWiederbeschaffungsdauer")[0].InnerText;
                            syncSettings.SyncWiederbeschaffungsdauer = true;
                        }
                        else
                        {
                            // An empty value stores the literal text "nil" and raises no flag.
                            l.LagerWiederbeschaffungsDauer = "nil";
                        }
                    }
                    // Every object with a number is added, even when all its optional fields were
                    // skipped.
                    lagerbestand.Add(l);
                }
                return lagerbestand;
            }
            catch (Exception ex)
            {
                // The document from the try block is out of scope, so the file is loaded afresh.
                // An exception from this load has no enclosing catch and reaches the caller.
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(s.WEBSERVICE_RESULT_FILEPATH);
                // SelectSingleNode matches only a top-level element named exactly
                // LagerbestandExport.
                XmlNode lagerbestandExport = xmlDoc.SelectSingleNode("LagerbestandExport");

                XmlNode exportProtocol = xmlDoc.CreateElement("Exportprotokoll");
                XmlElement state = xmlDoc.CreateElement("Export_Status");
                state.InnerText = "ROLLBACK";
                exportProtocol.AppendChild(state);
                XmlElement totalnumber = xmlDoc.CreateElement("Anzahl_Datensaetze_Gesamt");
                totalnumber.InnerText = "0";
                exportProtocol.AppendChild(totalnumber);
                XmlElement uploadnumber = xmlDoc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                uploadnumber.InnerText = "0";
                exportProtocol.AppendChild(uploadnumber);
                lagerbestandExport.AppendChild(exportProtocol);
                // Save rewrites the whole file at the path that was read.
                xmlDoc.Save(s.WEBSERVICE_RESULT_FILEPATH);

                productError = ex.Message;
                // Logging happens only after the file has been saved, and it includes the stack
                // trace.
                Logger.LogError(ex.Message + " -> " + ex.StackTrace);
                return null;
            }
        }


        /// <summary>
        /// Reads each Preisliste element into a Preisliste holding its articles, and each article's
        /// Preis children into Preis objects, then returns the lists in an ArrayList. A list
        /// without a name is skipped and noted in productError while the other lists are still
        /// read. An article without a number is skipped with no message. No SyncSettings flag is
        /// raised; the object is only replaced with a fresh one.
        /// </summary>
        public static ArrayList ReadXmlPriceLists(ref string productError, ref SyncSettings syncSettings)
        {
            Properties.Settings s = new Properties.Settings();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(s.WEBSERVICE_RESULT_FILEPATH);
                syncSettings = new SyncSettings();
                XmlNodeList preisList = xmlDoc.GetElementsByTagName("Preisliste");
                ArrayList preise = new ArrayList();

                foreach (XmlNode node in preisList)
                {
                    XmlElement el = ((XmlElement)node);
                    Preisliste p = new Preisliste();

                    // A missing Name element and one with empty text both count as no name. The
                    // continue skips the whole list, including its articles.
                    if (el.GetElementsByTagName("Name").Count > 0 && !el.GetElementsByTagName("Name")[0].InnerText.Equals(""))
                    {
                        p.Name = el.GetElementsByTagName("Name")[0].InnerText;

                    }
                    else
                    {
                        productError = "Nicht alle Preislisten wurden angelegt, da bei einigen der Name fehlte.";
                        continue;
                    }

                    // The search runs inside this Preisliste element at any depth, so each article
                    // belongs to the list that contains it.
                    foreach (XmlNode artikel in el.GetElementsByTagName("Artikel"))
                    {
                        Article a = new Article();
                        XmlElement artEl = ((XmlElement)artikel);

                        if (artEl.GetElementsByTagName("ArtikelnummerWebshop").Count > 0)
                        {
                            a.Artikelnummer = artEl.GetElementsByTagName("ArtikelnummerWebshop")[0].InnerText;
                            // An article without Preis children is still added to the list, with
                            // no prices appended.
                            XmlNodeList artikelpreislist = artEl.GetElementsByTagName("Preis");

                            if (artikelpreislist != null)
                            {
                                foreach (XmlNode preisnode in artikelpreislist)
                                {
                                    XmlElement ArtikelPreiselement = (XmlElement)preisnode;
                                    Preis artikelpreis = new Preis();
                                    // Each price field is read only when the enclosing Preisliste
                                    // contains that tag somewhere and this Preis element has one
                                    // of its own. The value itself always comes from the Preis
                                    // element.
                                    if (el.GetElementsByTagName("ArtikelpreisWaehrung").Count > 0 && ArtikelPreiselement.GetElementsByTagName("ArtikelpreisWaehrung")[0] != null)
                                    {
                                        // Unlike the article readers, this path has no "EUR"
                                        // default. The text always goes through
                                        // Parser.ParseCurrency.
                                        artikelpreis.PreisWaehrung = Parser.ParseCurrency(ArtikelPreiselement.GetElementsByTagName("ArtikelpreisWaehrung")[0].InnerText);
                                    }
                                    if (el.GetElementsByTagName("VerkaufsPreisNetto").Count > 0 && ArtikelPreiselement.GetElementsByTagName("VerkaufsPreisNetto")[0] != null && !ArtikelPreiselement.GetElementsByTagName("VerkaufsPreisNetto")[0].InnerText.Equals(""))
                                    {
                                        // Price values swap ',' for '.' and parse under the
                                        // invariant culture. There is no per-field catch, so one bad
                                        // value sends the whole read to the rollback handler.
                                        artikelpreis.VerkaufspreisNetto = Convert.ToSingle(ArtikelPreiselement.GetElementsByTagName("VerkaufsPreisNetto")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
                                    }
                                    if (el.GetElementsByTagName("VerkaufsPreisBrutto").Count > 0 && ArtikelPreiselement.GetElementsByTagName("VerkaufsPreisBrutto")[0] != null && !ArtikelPreiselement.GetElementsByTagName("VerkaufsPreisBrutto")[0].InnerText.Equals(""))
                                    {
                                        // Brutto is parsed the same way: "19,99" becomes 19.99.
                                        artikelpreis.VerkaufspreisBrutto = Convert.ToSingle(ArtikelPreiselement.GetElementsByTagName("VerkaufsPreisBrutto")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
                                    }
                                    if (el.GetElementsByTagName("PreisGiltAb").Count > 0 && ArtikelPreiselement.GetElementsByTagName("PreisGiltAb")[0] != null && !ArtikelPreiselement.GetElementsByTagName("PreisGiltAb")[0].InnerText.Equals(""))
                                    {
                                        // PreisGiltAb is parsed as a number too: "10" gives 10,
                                        // and non-numeric text throws straight into the handler.
                                        artikelpreis.PreisGiltab = Convert.ToSingle(ArtikelPreiselement.GetElementsByTagName("PreisGiltAb")[0].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
                                    }
                                    // Fields that were not read keep the Preis object's initial
                                    // values.
                                    a.Preise.Add(artikelpreis);
                                }
                            }
                            p.Artikel.Add(a);
                        }
                    }
                    // A named list is added even when none of its articles had a number.
                    preise.Add(p);
                }
                return preise;
            }
            catch (Exception ex)
            {
                // This handler writes the rollback protocol under "PreislistenExport". It logs the
                // error, passes its message on in productError and returns null.
                XmlDocument xmlDoc = new XmlDocument();
                // The document from the try block is out of scope, so the file is reloaded. This
                // load has no enclosing catch, so its exception goes to the caller.
                xmlDoc.Load(s.WEBSERVICE_RESULT_FILEPATH);
                XmlNode preislistenExport = xmlDoc.SelectSingleNode("PreislistenExport");

                XmlNode exportProtocol = xmlDoc.CreateElement("Exportprotokoll");
                XmlElement state = xmlDoc.CreateElement("Export_Status");
                state.InnerText = "ROLLBACK";
                exportProtocol.AppendChild(state);
                XmlElement totalnumber = xmlDoc.CreateElement("Anzahl_Datensaetze_Gesamt");
                totalnumber.InnerText = "0";
                exportProtocol.AppendChild(totalnumber);
                XmlElement uploadnumber = xmlDoc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                uploadnumber.InnerText = "0";
                exportProtocol.AppendChild(uploadnumber);
                preislistenExport.AppendChild(exportProtocol);
                // Save rewrites the whole file at the same path that was read.
                xmlDoc.Save(s.WEBSERVICE_RESULT_FILEPATH);

                productError = ex.Message;
                Logger.LogError(ex.Message + " -> " + ex.StackTrace);
                return null;
            }
        }
    }
}
