/*
 * Talks to a Magento 2 web service over HTTP instead of the PHP bridge. Each request URL is built
 * from the WEBSERVICE_URL setting plus an ERP_SYSTEM-specific path, sent with a client from
 * AnyShopConnector, and waited on synchronously. Imports screen the reply with
 * ContainsIllegalContent and store it with AnyShopConnector.SaveToFile. Exports post the file at
 * WEBSERVICE_RESULT_FILEPATH, either whole or split into packages when PackageSplitting is on.
 * After a SUCCESS or ROLLBACK reply, writeResult appends the service's Exportprotokoll to that
 * same file.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;
using System.Xml;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.Properties;
using de.welrotix.ShopConnector.model.shops.interfaces;
using de.welrotix.ShopConnector.view;


namespace de.welrotix.ShopConnector.model.shops.magento
{
    public class magento2 : IShop
    {
        /// <summary>
        /// Null with the parameterless constructor. Every use is null-checked, so progress
        /// reporting is then simply skipped.
        /// </summary>
        private readonly formWorker worker;

        public magento2()
        {
            
        }

        public magento2(formWorker worker)
        {
            this.worker = worker;
        }

        /// <summary>
        /// gibt die Anzahl geholter Datensätze zurück
        /// -1 Fehler
        /// 0 keine Aufträge
        /// >0 Anzahl geholter Datensätze
        /// </summary>
        public int HoleBestellungenVomShop(ref string error, bool funcCheck = false)
        {
            // A probe reports 1 without contacting the service; no operation's existence is
            // verified over HTTP.
            if (funcCheck)
                return 1;
            try
            {
                string response = "";
                // .Result blocks until the reply arrives. A failure surfaces as an
                // AggregateException, which the catch below turns into -1 with error set to that
                // outer exception's message.
                using (HttpClient client = AnyShopConnector.HttpClient())
                    response = client.GetStringAsync(buildRequestUrl("getOpenOrders")).Result;
                // A flagged reply counts as "nothing fetched": 0 is returned and nothing is saved.
                if (AnyShopConnector.ContainsIllegalContent(response))
                    return 0;

                // Only a clean reply is stored. The result is 1 however many orders the reply
                // holds.
                AnyShopConnector.SaveToFile(response);
                return 1;
            }
            catch (Exception exc)
            {
                Logger.LogError(exc);
                error = exc.Message;
                return -1;
            }
        }

        public int HoleArtikellisteVomShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;

            try
            {
                string response = "";
                using (HttpClient client = AnyShopConnector.HttpClient())
                    response = client.GetStringAsync(buildRequestUrl("getArticleList")).Result;

                // A flagged article list returns 0 and is not written to file.
                if (AnyShopConnector.ContainsIllegalContent(response))
                    return 0;
                AnyShopConnector.SaveToFile(response);
                return 1;
            }
            catch (Exception exc)
            {
                Logger.LogError(exc);
                error = exc.Message;
                return -1;
            }
        }

        public int HoleArtikelVomShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;
            try
            {
                string response = "";
                using (HttpClient client = AnyShopConnector.HttpClient())
                    response = client.GetStringAsync(buildRequestUrl("getArticles")).Result;
                if (AnyShopConnector.ContainsIllegalContent(response))
                    return 0;
                AnyShopConnector.SaveToFile(response);
                return 1;
            }
            catch (Exception exc)
            {
                Logger.LogError(exc);
                error = exc.Message;
                return -1;
            }
        }

        public int KontrolliereVerbindungZumShop(ref string error, bool funcCheck = false)
        {
            // A probe returns 1 without testing the connection.
            if (funcCheck)
                return 1;
            try
            {
                string response = "";
                using (HttpClient client = AnyShopConnector.HttpClient())
                    response = client.GetStringAsync(buildRequestUrl("getConnection")).Result;
                if (AnyShopConnector.ContainsIllegalContent(response))
                    return 0;
                return 1;
            }
            catch (Exception exc)
            {
                Logger.LogError(exc);
                error = exc.Message;
                return -1;
            }
        }

        public int ExportArtikelZumShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;

            // Settings is created fresh in each method, so every call reads the current
            // configuration values.
            Settings settings = new Settings();

            try
            {
                // Chooses between uploading the export file in separate packages and posting it in
                // one request.
                bool splitting = ConfigFileReader.GetValueFromGenerellConfig("PackageSplitting");

                if (splitting)
                {
                    // SplitArticleExport reads the export file and divides it into separate XML
                    // documents, one per package.
                    List<XmlDocument> xmlList = new SplittedArticleBuilder().SplitArticleExport(settings.WEBSERVICE_RESULT_FILEPATH);

                    int success = 0;
                    int counter = 1;
                    string status;
                    // The progress maximum is one above the package count. For example, 4 packages
                    // give a maximum of 5, while counter runs from 1 to 4.
                    if (worker != null)
                        worker.SetMaxValue(xmlList.Count + 1);
 
                    foreach (XmlDocument xmlDoc in xmlList)
                    {
                        if (worker != null)
                            worker.setUserStatusMessage("Upload von Paket: " + counter + " von " + xmlList.Count, counter);
                        using (HttpClient client = AnyShopConnector.HttpClient())
                          status = client.PostAsync(buildRequestUrl("setArticles"), AnyShopConnector.BinaryContent(new UTF8Encoding().GetBytes(xmlDoc.OuterXml))).Result.Content.ReadAsStringAsync().Result;

                        // SUCCESS adds 1, ROLLBACK subtracts 1, and any other reply leaves the
                        // tally unchanged. For example, replies SUCCESS, ROLLBACK, SUCCESS for 3
                        // packages give 1, which is below 3.
                        if(status != null)
                        {
                            if (status.Contains("SUCCESS"))
                            {
                                writeResult(status, "Artikelexport");
                                success++;
                            }
                            else if (status.Contains("ROLLBACK"))
                            {
                                writeResult(status, "Artikelexport");
                                success--;
                            }
                        }

                        counter++;
                    }

                    // Since the tally can only reach the package count when every package replied
                    // SUCCESS, only that case returns 1. An empty package list gives 0 >= 0 and
                    // also returns 1.
                    if (success >= xmlList.Count)
                        return 1;
                    if (success < xmlList.Count)
                        return -1;
                    return 0;
                }


                string webresponse;
                using (HttpClient client = AnyShopConnector.HttpClient())
                  webresponse = client.PostAsync(buildRequestUrl("setArticles"), AnyShopConnector.FileContent(settings.WEBSERVICE_RESULT_FILEPATH)).Result.Content.ReadAsStringAsync().Result;

                // SUCCESS is checked first, so a reply containing both words counts as success.
                if(webresponse != null && webresponse.Contains("SUCCESS"))
                {
                    writeResult(webresponse, "Artikelexport");
                    return 1;
                }
                if(webresponse != null && webresponse.Contains("ROLLBACK"))
                {
                    writeResult(webresponse, "Artikelexport");
                    return -1;
                }

                // A non-null reply with neither keyword gives 0; a null reply gives -1.
                return webresponse != null ? 0 : -1;
            }
            catch (Exception webExc)
            {
                Logger.LogError(webExc);
                // error is cleared rather than filled, so the exception details reach only the
                // log.
                error = "";
                return -1;
            }
           
        }

        public int SetzeBestellstatus(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;

            Settings settings = new Settings();

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // The order data is read from WEBSERVICE_RESULT_FILEPATH. Each Bestellvorgang with
                // a BestellnummerShop child triggers one setOrderStatus/id/<number> request.
                xmlDoc.Load(settings.WEBSERVICE_RESULT_FILEPATH);

                foreach (var orderNode in xmlDoc.GetElementsByTagName("Bestellvorgang"))
                {
                    XmlElement orderElement = (XmlElement)orderNode;
                    // Orders without a BestellnummerShop element are skipped without any request.
                    if(orderElement != null && orderElement.GetElementsByTagName("BestellnummerShop")[0] != null)
                    {
                        string orderShopId = orderElement.GetElementsByTagName("BestellnummerShop")[0].InnerText;

                        using (HttpClient client = AnyShopConnector.HttpClient())
                          _ = client.GetStringAsync(buildRequestUrl("setOrderStatus/id/" + orderShopId)).Result;

                    }

                }
                // Returns 1 also when the file holds no orders.
                return 1;
            }
            catch (Exception exc)
            {
                Logger.LogError(exc);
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

        public int SetzeLagerbestand(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;

            Settings settings = new Settings();
         
            try
            {
                // Same package split as the article export, but using the stock splitter and the
                // setStock endpoint.
                bool splitting = ConfigFileReader.GetValueFromGenerellConfig("PackageSplitting");

                if(splitting)
                {
                    List<XmlDocument> xmlList = new SplittedArticleBuilder().SplitStockExport(settings.WEBSERVICE_RESULT_FILEPATH);

                    int success = 0;
                    int counter = 1;
                    string status;
                    // As with articles, the progress maximum is set to the package count plus one.
                    if (worker != null)
                        worker.SetMaxValue(xmlList.Count + 1);

                    foreach (XmlDocument xmlDoc in xmlList)
                    {
                        // Each package has its own try block, so a failing package is logged and
                        // the loop goes on; counter is advanced in the catch as well.
                        try
                        {
                            if (worker != null)
                                worker.setUserStatusMessage("Lagerbestandsexport - Upload von Paket: " + counter + " von " + xmlList.Count, counter);
                            using (HttpClient client = AnyShopConnector.HttpClient())
                              status = client.PostAsync(buildRequestUrl("setStock"), AnyShopConnector.BinaryContent(new UTF8Encoding().GetBytes(xmlDoc.OuterXml))).Result.Content.ReadAsStringAsync().Result;

                            // Tally rule as in the article export: SUCCESS adds 1, ROLLBACK
                            // subtracts 1, other replies count nothing.
                            if (status != null)
                            {
                                if (status.Contains("SUCCESS"))
                                {
                                    writeResult(status, "LagerbestandExport");
                                    success++;
                                }
                                else if (status.Contains("ROLLBACK"))
                                {
                                    writeResult(status, "LagerbestandExport");
                                    success--;
                                }
                            }

                            counter++;
                        }
                        catch(Exception exc)
                        {
                            Logger.LogError(exc);
                            // A package that threw adds nothing to the tally, so it alone pulls
                            // the overall result to -1.
                            counter++;
                        }
                    }

                    // Returns 1 only when every package replied SUCCESS, or when there were no
                    // packages at all.
                    if (success >= xmlList.Count)
                        return 1;
                    if (success < xmlList.Count)
                        return -1;
                    return 0;

                }



                string resp;
                using (HttpClient client = AnyShopConnector.HttpClient())
                  resp = client.PostAsync(buildRequestUrl("setStock"), AnyShopConnector.FileContent(settings.WEBSERVICE_RESULT_FILEPATH)).Result.Content.ReadAsStringAsync().Result;
               

                // SUCCESS is tested before ROLLBACK, so a reply holding both counts as success. A
                // reply with neither keyword returns 0.
                if (resp.Contains("SUCCESS"))
                {
                    writeResult(resp, "LagerbestandExport");
                    return 1;
                }
                if (resp.Contains("ROLLBACK"))
                {
                    writeResult(resp, "LagerbestandExport");
                    return -1;
                }
                return 0;
            }
            catch (Exception exc)
            {
                Logger.LogError(exc);
                error = "";
                return -1;
            }
        }

        public int SetzeArtikelPreise(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;

            // Prices are always posted as one file; PackageSplitting does not apply here.
            Settings settings = new Settings();

            try
            {
                string resp;
                using (HttpClient client = AnyShopConnector.HttpClient())
                  resp = client.PostAsync(buildRequestUrl("setArticlePrices"), AnyShopConnector.FileContent(settings.WEBSERVICE_RESULT_FILEPATH)).Result.Content.ReadAsStringAsync().Result;

                // SUCCESS gives 1 and ROLLBACK gives -1, each after logging the protocol into the
                // file. Any other reply gives 0.
                if (resp.Contains("SUCCESS"))
                {
                    writeResult(resp, "Artikelpreisexport");
                    return 1;
                }
                if (resp.Contains("ROLLBACK"))
                {
                    writeResult(resp, "Artikelpreisexport");
                    return -1;
                }
                return 0;
            }
            catch (Exception exc)
            {
                Logger.LogError(exc);
                error = "";
                return -1;
            }
        }

        public int ExportierePreisListenzuArtikel(ref string error, bool funcCheck = false)
        {
            return PHPFileConnector.Check_Function("NOT_IMPLEMENTED", ref error, true);
        }

        /// <summary>
        /// fragt offene Aufträge vom Shop ab
        /// </summary>
        /// <returns>x ≥ 0 = Anzahl offener Bestellungen
        ///          -1 = Fehlerhafter shopPHP-Aufruf 
        ///          -500 oder <-500 = anderweitige Fehler
        ///          -1000 = Kein Eintrag in der Datenbank</returns>
        public int SucheAnzahlOffeneBestellungenImShop()
        {
            // Has no probe mode, so every call queries getOpenOrdersCount.
            try
            {
                String response;
                using (HttpClient client = AnyShopConnector.HttpClient())
                    response = client.GetStringAsync(buildRequestUrl("getOpenOrdersCount")).Result;

                // Flagged content and a non-numeric reply are no count and give -1, like a failed
                // call.
                if (AnyShopConnector.ContainsIllegalContent(response))
                    return -1;

                int count;
                // A reply of "7" returns 7. Every failure inside this method returns -1, so any
                // other negative value can only come from the reply text itself.
                if (Int32.TryParse(response, out count))
                {
                    return count;
                }
                return -1;
            }
            catch (Exception exc)
            {
                Logger.LogError(exc);
                return -1;
            }
        }



        /// <summary>
        /// Records the service's reply in the export file itself. The reply is parsed as XML with
        /// an Exportprotokoll root holding Export_Status and the two count elements. If parsing
        /// fails or any of the three elements is missing, ROLLBACK, 0 and 0 are written instead. A
        /// new Exportprotokoll block is appended under the file's root element named typ, and the
        /// file is saved. In split mode this runs once per SUCCESS or ROLLBACK package, so 3 such
        /// packages leave 3 blocks. Errors are only logged, so the caller's return value never
        /// depends on this step.
        /// </summary>
        private static void writeResult(string res, string typ)
        {
            Settings settings = new Settings();

            try
            {
                string status = "ROLLBACK";
                string anzahlDatensaetzeGesamt = "0";
                string anzahlDatensaetzeErfolgreich = "0";

                try
                {
                    XmlDocument responseDoc = new XmlDocument();
                    responseDoc.LoadXml(res);
                    // On the document, this path matches only a root element named
                    // Exportprotokoll.
                    XmlNode exportprotokollData = responseDoc.SelectSingleNode("Exportprotokoll");
                    if (exportprotokollData != null)
                    {
                        XmlNode exportstatus = exportprotokollData.SelectSingleNode("Export_Status");
                        XmlNode anzahlDatenNode = exportprotokollData.SelectSingleNode("Anzahl_Datensaetze_Gesamt");
                        XmlNode anzahlDatenErfolgNode = exportprotokollData.SelectSingleNode("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                        // All three elements must be present; otherwise the defaults above are
                        // kept for all three values.
                        if (exportstatus != null && anzahlDatenNode != null && anzahlDatenErfolgNode != null)
                        {
                            status = exportstatus.InnerText;
                            anzahlDatensaetzeGesamt = anzahlDatenNode.InnerText;
                            anzahlDatensaetzeErfolgreich = anzahlDatenErfolgNode.InnerText;
                        }
                    }
                }
                catch (Exception exc)
                {
                    Logger.LogError(exc);
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(settings.WEBSERVICE_RESULT_FILEPATH);

                //EXPORTPROTOKOLL anhängen
                XmlNode rootNode = doc.SelectSingleNode(typ);
                XmlNode ExportprotokollNode = doc.CreateElement("Exportprotokoll");
                
                //Export_Status
                XmlNode exportStatusNode = doc.CreateElement("Export_Status");
                exportStatusNode.InnerText = status;
                ExportprotokollNode.AppendChild(exportStatusNode);

                //Anzahl_Datensätze_Gesamt
                XmlNode anzahlDaten = doc.CreateElement("Anzahl_Datensaetze_Gesamt");
                anzahlDaten.InnerText = anzahlDatensaetzeGesamt;
                ExportprotokollNode.AppendChild(anzahlDaten);

                //Anzahl_Datensaetze_Erfolgreich_Uebergeben
                XmlNode anzahlDatenErfolg = doc.CreateElement("Anzahl_Datensaetze_Erfolgreich_Uebergeben");
                anzahlDatenErfolg.InnerText = anzahlDatensaetzeErfolgreich;
                ExportprotokollNode.AppendChild(anzahlDatenErfolg);

                //Exportprotokoll anhängen:
                if (rootNode != null)
                {
                    rootNode.AppendChild(ExportprotokollNode);
                    doc.AppendChild(rootNode);
                }

                // The file is saved even when no root named typ was found, and its content is then
                // left as it was loaded.
                doc.Save(settings.WEBSERVICE_RESULT_FILEPATH);
            }
            catch (Exception exc)
            {
                Logger.LogError(exc);
            }

        }

        /// <summary>
        /// ERP_SYSTEM is compared without regard to case. For example, "MB" with parameter
        /// getArticles gives WEBSERVICE_URL followed by /welrotix/meinbuero/getArticles. Any other
        /// ERP_SYSTEM value yields an empty string, which is passed to the HTTP client as the URL.
        /// </summary>
        private String buildRequestUrl(String urlParameter)
        {
            Settings settings = new Settings();
            if (settings.ERP_SYSTEM.ToLower().Equals("orgamax"))
            {
                return settings.WEBSERVICE_URL + "/welrotix/orgamax/" + urlParameter;
            }
            else if (settings.ERP_SYSTEM.ToLower().Equals("mb"))
            {
                return settings.WEBSERVICE_URL + "/welrotix/meinbuero/" + urlParameter;
            }
            return "";
        }
    }
}
