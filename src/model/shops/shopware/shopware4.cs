/*
 * Exchanges orders, articles, stock and prices with a web service over HTTP, and builds every
 * request URL with buildRequestUrl from the ERP_SYSTEM and WEBSERVICE_URL settings. Downloads
 * fetch a reply through AnyShopConnector, return 0 if ContainsIllegalContent flags it, and
 * otherwise save it with SaveToFile and return 1. Uploads post the file at
 * WEBSERVICE_RESULT_FILEPATH, either whole or, when the general config sets PackageSplitting, as
 * split packages. writeResult then appends each SUCCESS or ROLLBACK reply's export protocol to
 * that same file. When funcCheck is true, most methods return 1 immediately without sending a
 * request, and any exception is logged and gives -1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Xml;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.model.shops.interfaces;
using de.welrotix.ShopConnector.Properties;
using de.welrotix.ShopConnector.view;

namespace de.welrotix.ShopConnector.model.shops.shopware
{
    public class shopware4 : IShop
    {
        /// <summary>
        /// Null after the parameterless constructor; every progress call below checks for null
        /// first, so the transfers also run without a worker.
        /// </summary>
        private readonly formWorker worker;
        public shopware4()
        {

        }

        public shopware4(formWorker worker)
        {
            this.worker = worker;
        }

      

        /// <summary>
        /// Downloads open orders from getOpenOrders. It returns 1 once the reply is saved, 0 for a
        /// reply with illegal content, and -1 with the exception message in error.
        /// </summary>
        public int HoleBestellungenVomShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;
            try
            {
                string output;
                using (var client = AnyShopConnector.HttpClient())
                {
                    var url = buildRequestUrl("getOpenOrders");
                    // GetStringAsync throws on a non-success HTTP status, so an error reply ends
                    // up in the catch block and is never saved. Result blocks until the reply has
                    // arrived.
                    output = client.GetStringAsync(url).Result;
                }

                // The content check runs before SaveToFile, so a flagged reply is never passed on
                // to be saved.
                if (AnyShopConnector.ContainsIllegalContent(output))
                    return 0;

                AnyShopConnector.SaveToFile(output);
                return 1;


            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                error = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Same flow as the order download, but it asks getArticleList for the article list.
        /// </summary>
        public int HoleArtikellisteVomShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;
            try
            {
                string output;
                using (var client = AnyShopConnector.HttpClient())
                {
                    var url = buildRequestUrl("getArticleList");
                    output = client.GetStringAsync(url).Result;
                }
                if (AnyShopConnector.ContainsIllegalContent(output))
                    return 0;

                AnyShopConnector.SaveToFile(output);
                return 1;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                error = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// First reads ArticlesImportLimit from the plugin configuration. If that limit is
        /// positive, the articles are fetched in pages of that size and merged into one XML file.
        /// Otherwise a single getArticles request is saved, as in the other downloads.
        /// </summary>
        public int HoleArtikelVomShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;

            try
            {
                string output;
                bool packageSplitting = false;
                int packageThreshold = 0;
                // Any failure while reading the configuration is only logged. packageSplitting
                // then stays false and the method falls back to a single request.
                try
                {
                    using (var client = AnyShopConnector.HttpClient())
                    {
                        var url = buildRequestUrl("getPluginConfiguration");
                        // GetAsync, unlike GetStringAsync, does not throw on an error status, so
                        // the body is parsed whatever the status. If it is not XML, LoadXml throws
                        // into the inner catch.
                        output = client.GetAsync(url).Result.Content.ReadAsStringAsync().Result;

                        XmlDocument conf = new XmlDocument();
                        conf.LoadXml(output);

                        XmlNode node = conf.SelectSingleNode("/PluginConfiguration/ArticlesImportLimit");
                        if (node != null)
                        {
                            // If the node is missing, output still holds the whole XML text, which
                            // fails TryParse. A parsed limit of 0 or less also leaves splitting
                            // off.
                            output = node.InnerText;
                        }
                        if (Int32.TryParse(output, out packageThreshold))
                        {
                            if (packageThreshold > 0)
                            {
                                packageSplitting = true;
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex);
                }

                if (packageSplitting)
                {
                    int NumOfArticles;
                    using (var client = AnyShopConnector.HttpClient())
                    {
                        var url = buildRequestUrl("getArticlesCount");
                        output = client.GetStringAsync(url).Result;
                    }
                    // A count reply that is not a number returns 0 before any article page is
                    // requested.
                    if (!Int32.TryParse(output, out NumOfArticles))
                        return 0;

                    List<string> articlesDumps = new List<string>();

                    // Rounds the page count up. With 250 articles and a limit of 100, 250 % 100 is
                    // 50, so 250 / 100 + 1 gives 3 pages; 200 articles give exactly 2. With 0
                    // articles there are no pages and the merge gets an empty list.
                    var numOfPackages = (NumOfArticles % packageThreshold == 0) ?
                        NumOfArticles / packageThreshold : (NumOfArticles / packageThreshold) + 1;

                    if (worker != null)
                        worker.SetMaxValue(numOfPackages);
                    int failCounter = 0;
                    for (int i = 0; i < numOfPackages; i++)
                    {
                        try
                        {
                            if (worker != null)
                                worker.setUserStatusMessage("Hole Artikelpaket: " + (i + 1) + " von " + numOfPackages,
                                    i + 1);
                            using (var client = AnyShopConnector.HttpClient())
                            {
                                // The offset grows by one limit per page: with a limit of 100,
                                // pages ask for offsets 0, 100 and 200, each with limit 100.
                                var url = buildRequestUrl("getArticles?offset=" + packageThreshold * i + "&limit=" +
                                          packageThreshold);
                                output = client.GetStringAsync(url).Result;
                                articlesDumps.Add(output);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed page is logged and counted, and the loop moves on, so the
                            // merged file just lacks that page's articles.
                            failCounter++;
                            Logger.LogError(ex);
                        }

                    }

                    // failCounter is passed by ref, so the merge step can raise it before the
                    // check below.
                    AnyShopConnector.SaveAsMergedXml(articlesDumps, ref failCounter);

                    if (failCounter > 0)
                    {
                        var sett = new Settings();
                        // The error file has the result file's name with its extension changed to
                        // ".error".
                        using (var str = new StreamWriter(Path.ChangeExtension(sett.WEBSERVICE_RESULT_FILEPATH, ".error")))
                        {
                            str.WriteLine("[ArtikelimportFehler]");
                            // This is an estimate of lost articles: each failed package (or a
                            // failed save) counts as a full limit, even the shorter last one.
                            str.WriteLine(@"Anzahl=" + (failCounter * packageThreshold));
                        }
                    }

                    // Returns 1 even after failed pages; the caller learns of lost articles only
                    // from the .error file.
                    return 1;
                }
                else
                {
                    using (var client = AnyShopConnector.HttpClient())
                    {
                        var url = buildRequestUrl("getArticles");
                        output = client.GetStringAsync(url).Result;
                    }
                    if (AnyShopConnector.ContainsIllegalContent(output))
                        return 0;

                    AnyShopConnector.SaveToFile(output);
                    return 1;
                }


            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                error = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Calls getConnection only to test the link. The reply is not saved: it gives 1 unless
        /// ContainsIllegalContent flags it (0) or an exception occurs (-1).
        /// </summary>
        public int KontrolliereVerbindungZumShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;
            try
            {
                string output;
                using (var client = AnyShopConnector.HttpClient())
                {
                    var url = buildRequestUrl("getConnection");
                    output = client.GetStringAsync(url).Result;
                }


                if (AnyShopConnector.ContainsIllegalContent(output))
                    return 0;

                return 1;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                error = ex.Message;
                return -1;
            }
        }

        /// <summary>
        /// Uploads the article file at WEBSERVICE_RESULT_FILEPATH to setArticles. With
        /// PackageSplitting enabled it is split first and each package is posted on its own;
        /// otherwise the whole file goes in one request.
        /// </summary>
        public int ExportArtikelZumShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;

            Settings sett = new Settings();
            try
            {

                if (ConfigFileReader.GetValueFromGenerellConfig("PackageSplitting"))
                {
                    SplittedArticleBuilder sab = new SplittedArticleBuilder();
                    var splittedDocs = sab.SplitArticleExport(sett.WEBSERVICE_RESULT_FILEPATH);

                    int count = 0;
                    int packagecount = 1;

                    if (worker != null)
                    {
                        // The maximum is one more than the package count, while status messages
                        // count from 1 to Count.
                        worker.SetMaxValue(splittedDocs.Count + 1);
                    }
                    foreach (var xmlDocument in splittedDocs)
                    {
                        if (worker != null)
                        {
                            worker.setUserStatusMessage("Upload von Paket: " + packagecount + " von " + splittedDocs.Count,
                                packagecount);
                        }
                        string output;
                        using (var client = AnyShopConnector.HttpClient())
                        {
                            var url = buildRequestUrl("setArticles");
                            // Each split package is serialized with OuterXml, encoded as UTF-8
                            // bytes and posted as binary content.
                            output = client.PostAsync(url, AnyShopConnector.BinaryContent(new UTF8Encoding().GetBytes(xmlDocument.OuterXml)))
                                .Result.Content.ReadAsStringAsync().Result;
                        }

                        if (output != null)
                        {
                            // count goes up for a SUCCESS reply, down for ROLLBACK and stays the
                            // same for any other reply. Each SUCCESS or ROLLBACK reply is also
                            // written into the result file.
                            if (output.Contains("SUCCESS"))
                            {
                                writeResult(output, "Artikelexport");
                                count++;
                            }
                            else
                            {
                                if (output.Contains("ROLLBACK"))
                                {
                                    writeResult(output, "Artikelexport");
                                    count--;
                                }
                            }
                        }
                        packagecount++;
                    }
                    // 1 only if every package answered SUCCESS. Three packages answering SUCCESS,
                    // ROLLBACK, SUCCESS leave count at 1, so the method returns -1. There is no
                    // per-package catch, so an exception in any package ends the loop through the
                    // outer catch, after the earlier packages have been posted.
                    if (count >= splittedDocs.Count)
                        return 1;
                    if (count < splittedDocs.Count)
                        return -1;

                    return 0;

                }


                string result;
                using (var client = AnyShopConnector.HttpClient())
                {
                    var url = buildRequestUrl("setArticles");
                    // FileContent takes the whole result file as the request body.
                    result = client.PostAsync(url, AnyShopConnector.FileContent(sett.WEBSERVICE_RESULT_FILEPATH)).Result.Content.ReadAsStringAsync().Result;
                }
                if (result != null)
                {
                    // SUCCESS is checked before ROLLBACK, so a reply containing both words counts
                    // as a success.
                    if (result.Contains("SUCCESS"))
                    {
                        writeResult(result, "Artikelexport");
                        return 1;
                    }
                    if (result.Contains("ROLLBACK"))
                    {
                        writeResult(result, "Artikelexport");
                        return -1;
                    }
                    // A reply with neither marker gives 0 and writes nothing into the result file.
                    return 0;
                }
                return -1;


            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                // error is cleared rather than given the message; the exception details only reach
                // the log.
                error = "";
                return -1;
            }
        }

        /// <summary>
        /// Reads the orders from the result file and sends one setOrderStatus request per shop
        /// order number.
        /// </summary>
        public int SetzeBestellstatus(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;

            Settings sett = new Settings();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(sett.WEBSERVICE_RESULT_FILEPATH);
                foreach (XmlElement node in doc.GetElementsByTagName("Bestellvorgang"))
                {
                    // Only the first BestellnummerShop element inside each Bestellvorgang is used,
                    // and orders without one are skipped.
                    if (node != null)
                        if (node.GetElementsByTagName("BestellnummerShop")[0] != null)
                        {
                            var bestellnummer = node.GetElementsByTagName("BestellnummerShop")[0].InnerText;
                            using (var client = AnyShopConnector.HttpClient())
                            {
                                var url = buildRequestUrl("setOrderStatus/id/" + bestellnummer);
                                // The reply is discarded. An error status throws, which stops the
                                // loop and returns -1, while orders handled earlier keep their new
                                // status.
                                _ = client.GetStringAsync(url).Result;
                            }
                        }
                }
                return 1;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                error = "";
                return -1;
            }
        }

        public int SetzeBestellstatusVonOrderID(ref string error, string orderID, bool funcCheck = false)
        {
            if (funcCheck)
                return 0;
            return 1;
        }

        /// <summary>
        /// Same upload scheme as the article export, but it splits with SplitStockExport and posts
        /// to setStock.
        /// </summary>
        public int SetzeLagerbestand(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;
            Settings sett = new Settings();

            try
            {

                if (ConfigFileReader.GetValueFromGenerellConfig("PackageSplitting"))
                {
                    SplittedArticleBuilder sab = new SplittedArticleBuilder();
                    var splittedDocs = sab.SplitStockExport(sett.WEBSERVICE_RESULT_FILEPATH);

                    int count = 0;
                    int packagecount = 1;
                    if (worker != null)
                    {
                        worker.SetMaxValue(splittedDocs.Count + 1);
                    }
                    foreach (var xmlDocument in splittedDocs)
                    {
                        // Unlike the article export, each package has its own try, so one failure
                        // does not stop the others. For example, 4 packages with one exception and
                        // three SUCCESS replies leave count at 3, which is less than 4, so the
                        // method returns -1.
                        try
                        {

                            if (worker != null)
                            {
                                worker.setUserStatusMessage(
                                    "Lagerbestandsexport - Upload von Paket: " + packagecount + " von " + splittedDocs.Count,
                                    packagecount);
                            }
                            string output;
                            using (var client = AnyShopConnector.HttpClient())
                            {
                                var url = buildRequestUrl("setStock");
                                output = client.PostAsync(url, AnyShopConnector.BinaryContent(new UTF8Encoding().GetBytes(xmlDocument.OuterXml)))
                                    .Result.Content.ReadAsStringAsync().Result;
                            }

                            if (output != null)
                            {
                                if (output.Contains("SUCCESS"))
                                {
                                    writeResult(output, "LagerbestandExport");
                                    count++;
                                }
                                else
                                {
                                    if (output.Contains("ROLLBACK"))
                                    {
                                        writeResult(output, "LagerbestandExport");
                                        count--;
                                    }
                                }
                            }
                            packagecount++;
                        }

                        catch (Exception ex)
                        {
                            Logger.LogError(ex);
                            // The failed package is counted too, so later progress numbers stay
                            // right.
                            packagecount++;
                        }
                    }
                    if (count >= splittedDocs.Count)
                        return 1;
                    if (count < splittedDocs.Count)
                        return -1;

                    return 0;

                }



                string result;
                using (var client = AnyShopConnector.HttpClient())
                {
                    var url = buildRequestUrl("setStock");
                    // Without splitting, the whole result file is posted in one request.
                    result = client.PostAsync(url, AnyShopConnector.FileContent(sett.WEBSERVICE_RESULT_FILEPATH)).Result.Content.ReadAsStringAsync().Result;
                }
                // As in the article export, SUCCESS wins over ROLLBACK, and a reply with neither
                // gives 0.
                if (result.Contains("SUCCESS"))
                {
                    writeResult(result, "LagerbestandExport");
                    return 1;
                }
                if (result.Contains("ROLLBACK"))
                {
                    writeResult(result, "LagerbestandExport");
                    return -1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                error = "";
                return -1;
            }
        }

        /// <summary>
        /// Price export has no splitting option: the whole result file is always posted to
        /// setArticlePrices in one request.
        /// </summary>
        public int SetzeArtikelPreise(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;
            Settings sett = new Settings();
            try
            {
                string result;
                using (var client = AnyShopConnector.HttpClient())
                {
                    var url = buildRequestUrl("setArticlePrices");
                    result = client.PostAsync(url, AnyShopConnector.FileContent(sett.WEBSERVICE_RESULT_FILEPATH)).Result.Content.ReadAsStringAsync().Result;
                }
                // Checked in the same order as the other uploads: SUCCESS gives 1, ROLLBACK gives
                // -1, anything else 0.
                if (result.Contains("SUCCESS"))
                {
                    writeResult(result, "Artikelpreisexport");
                    return 1;
                }

                if (result.Contains("ROLLBACK"))
                {
                    writeResult(result, "Artikelpreisexport");
                    return -1;
                }

                return 0;


            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                error = "";
                return -1;
            }
        }

        public int ExportierePreisListenzuArtikel(ref string error, bool funcCheck = false)
        {
            return PHPFileConnector.Check_Function("NOT_IMPLEMENTED", ref error, true);
        }
        /// <summary>
        /// Returns the open order count, and -1 for illegal or non-numeric replies and on an
        /// exception.
        /// </summary>
        public int SucheAnzahlOffeneBestellungenImShop()
        {
            try
            {
                string output;
                using (var client = AnyShopConnector.HttpClient())
                {
                    var url = buildRequestUrl("getOpenOrdersCount");
                    output = client.GetStringAsync(url).Result;
                }
                if (AnyShopConnector.ContainsIllegalContent(output))
                    return -1;

                // Int32.TryParse accepts leading and trailing whitespace, so a reply such as "7"
                // followed by a newline gives 7.
                if (Int32.TryParse(output, out int result))
                    return result;
                return -1;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Copies the export protocol from a service reply into the result file, under the
        /// top-level element named typ.
        /// </summary>
        private static void writeResult(string res, string typ)
        {
            Settings sett = new Settings();
            try
            {
                // Defaults used when the reply has no usable protocol: status ROLLBACK and both
                // counts 0.
                string exportStat = "ROLLBACK";
                string numERP = "0";
                string numExport = "0";
                try
                {
                    XmlDocument resDoc = new XmlDocument();
                    resDoc.LoadXml(res);
                    XmlNode expProtNode = resDoc.SelectSingleNode("Exportprotokoll");
                    if (expProtNode != null)
                    {
                        XmlNode stat = expProtNode.SelectSingleNode("Export_Status");
                        XmlNode erpNum = expProtNode.SelectSingleNode("Anzahl_Datensaetze_Gesamt");
                        XmlNode expNum = expProtNode.SelectSingleNode("Anzahl_Datensaetze_Erfolgreich_Uebergeben");



                        // All three child elements are needed. If any one is missing, the defaults
                        // are written, even for a reply that contained SUCCESS.
                        if ((stat != null) && (erpNum != null) && (expNum != null))
                        {
                            exportStat = stat.InnerText;
                            numERP = erpNum.InnerText;
                            numExport = expNum.InnerText;
                        }


                    }
                }
                catch (Exception ex)
                {
                    // A reply that is not XML is only logged; the protocol is still written, using
                    // the defaults.
                    Logger.LogError(ex);
                }
                XmlDocument result = new XmlDocument();
                result.Load(sett.WEBSERVICE_RESULT_FILEPATH);

                // SelectSingleNode on the document only matches a top-level element named typ, for
                // example "Artikelexport". For any other name, root is null.
                XmlNode root = result.SelectSingleNode(typ);
                XmlElement expProt = result.CreateElement("Exportprotokoll");

                XmlElement expStat = result.CreateElement("Export_Status");
                expStat.InnerText = exportStat;
                expProt.AppendChild(expStat);

                XmlElement expGesamt = result.CreateElement("Anzahl_Datensaetze_Gesamt");
                expGesamt.InnerText = numERP;
                expProt.AppendChild(expGesamt);

                XmlElement expErfolg = result.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                expErfolg.InnerText = numExport;
                expProt.AppendChild(expErfolg);

                // If root is null, the new protocol element is dropped and the file is saved again
                // without it.
                if (root != null)
                {
                    root.AppendChild(expProt);
                    result.AppendChild(root);
                }

                // Overwrites the file that was just uploaded. In split mode every SUCCESS or
                // ROLLBACK package appends one more Exportprotokoll element.
                result.Save(sett.WEBSERVICE_RESULT_FILEPATH);

            }
            catch (Exception ex)
            {
                // Load or save failures are only logged; the calling upload still returns its own
                // code.
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Lower-cases ERP_SYSTEM before comparing. For example, "OrgaMax" with parameter
        /// "getArticles" gives WEBSERVICE_URL + "/VelviFen/getArticles", and "MB" uses
        /// "/VelviFenMB/" instead.
        /// </summary>
        private string buildRequestUrl(string urlParameter)
        {
            Settings sett = new Settings();
            if (sett.ERP_SYSTEM.ToLower().Equals("orgamax"))
                return sett.WEBSERVICE_URL + "/VelviFen/" + urlParameter;
            if (sett.ERP_SYSTEM.ToLower().Equals("mb"))
                return sett.WEBSERVICE_URL + "/VelviFenMB/" + urlParameter;
            // Any other ERP_SYSTEM value gives an empty string instead of a URL.
            return "";
        }


    }
}
