/*
 * Implements IShop for Amazon by delegating report and order retrieval to ReportManagement,
 * OrderManagement and ReportCaller. Results are 1 for success or data, 0 for nothing or failure,
 * and -1 when order retrieval throws. Report scheduling is switched on during a report fetch and
 * recorded in the application settings only when both schedule requests succeed. Regular and FBA
 * orders go into one XML file whose root element is OrderNotification.
 */
using de.welrotix.ShopConnector.model.shops.amazon.service.caller;
using de.welrotix.ShopConnector.helperclass;
using System;
using System.Xml;
using de.welrotix.ShopConnector.model.shops.interfaces;
using de.welrotix.ShopConnector.model.shops.amazon.handling;
using de.welrotix.ShopConnector.view;

namespace de.welrotix.ShopConnector.model.shops.amazon
{
    class amazon : IShop
    {
        /// <summary>
        /// Passed on to OrderManagement for order retrieval. It stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private readonly formWorker worker;

        public amazon()
        {
        }

        public amazon(formWorker worker)
        {
            this.worker = worker;
        }

        // Holt vorhandene Amazon-Berichte
        public int HoleBerichteVonAmazon(ref string error)
        {
            int ret;
            var config = new ShopConnector.Properties.Settings();

            // Aktiviere Reports beim ersten Programmstart
            if (!config.amazon_reportgenerator_done)
            {
                // Both schedules are requested even if the first fails. The flag is saved only
                // when both succeed, so a partial failure is retried on the next call.
                var enable1 = AktiviereAutoReportErzeugung(ref error);
                var enable2 = AktiviereAutoFbaReportErzeugung(ref error);

                if (enable1 == 1 && enable2 == 1)
                {
                    config.amazon_reportgenerator_done = true;
                    config.Save();
                }
            }

            // Hole Berichte
            var reportsResult = ReportManagement.getReports();
            var fbaReportsResult = ReportManagement.getFBAReports();
            // A positive result from either fetch is enough, so 0 regular and a positive FBA
            // result still give 1.
            if (reportsResult > 0 || fbaReportsResult > 0) ret = 1;
            else ret = 0;

            return ret;
        }

        // Schalte Report Planer ein
        public int AktiviereAutoReportErzeugung(ref string error, bool funcCheck = false)
        {
            // Maps the schedule call's bool to 1 or 0.
            var rc = new ReportCaller();
            if (!rc.ManageReportSchedule()) return 0;
            return 1;
        }

        // Schalte FBA Report Planer ein
        public int AktiviereAutoFbaReportErzeugung(ref string error, bool funcCheck = false)
        {
            var rc = new ReportCaller();
            if (!rc.ManageReportScheduleFBA()) return 0;
            return 1;
        }

        // Pruefe auf neue Amazon-Bestellungen
        // Gib diese Bestellungen als XML-Datei zurueck
        public int HoleBestellungenVomShop(ref string error, bool funcCheck = false)
        {
            var config = new ShopConnector.Properties.Settings();

            // The writer is created outside the try, so a failure to open the result file
            // propagates instead of returning -1.
            XmlTextWriter xmlWriter = new XmlTextWriter(config.WEBSERVICE_RESULT_FILEPATH, System.Text.Encoding.UTF8);
            int orderCount = 0;
            try
            {
                // Writes the declaration with standalone="yes" and opens the OrderNotification
                // root that the finally block closes.
                xmlWriter.WriteStartDocument(true);
                xmlWriter.WriteComment(DateTime.Now + " - Amazon Bestellungen");
                xmlWriter.WriteStartElement("OrderNotification");

                // Both sources write into the same writer and share orderCount by reference. FBA
                // orders therefore follow the regular ones inside one root element, and the count
                // runs on across both.
                var ordersResult = OrderManagement.getOrdersByXML(worker, ref xmlWriter, ref orderCount);
                var fbaOrdersResult = OrderManagement.getOrdersForFBA(worker, ref xmlWriter, ref orderCount);
                if (ordersResult > 0 || fbaOrdersResult > 0) return 1;
                else return 0;

            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return -1;
            }
            finally
            {
                // Runs after the return value is fixed, including the -1 path. It closes the root
                // element and releases the file on every path.
                xmlWriter.WriteEndElement();
                xmlWriter.Flush();
                xmlWriter.Close();
            }
        }

        public int HoleArtikellisteVomShop(ref string error, bool funcCheck = false)
        {
            return 0;
        }

        public int HoleArtikelVomShop(ref string error, bool funcCheck = false)
        {
            // Only requests the regular report schedule and maps its success to 1 or 0. No article
            // data is read here.
            ReportCaller rc = new ReportCaller();

            if (!rc.ManageReportSchedule())
                return 0;

            return 1;
        }

        public int KontrolliereVerbindungZumShop(ref string error, bool funcCheck = false)
        {
            return 0;
        }

        public int ExportArtikelZumShop(ref string error, bool funcCheck = false)
        {
            return 0;
        }


        public int SetzeBestellstatus(ref string error, bool funcCheck = false)
        {
            return 0;
        }

        public int SetzeBestellstatusVonOrderID(ref string error, string orderID, bool funcCheck = false)
        {
            return 0;
        }

        public int SetzeLagerbestand(ref string error, bool funcCheck = false)
        {
            return 0;
        }

        public int SetzeArtikelPreise(ref string error, bool funcCheck = false)
        {
            return 0;
        }

        public int ExportierePreisListenzuArtikel(ref string error, bool funcCheck = false)
        {
            return 0;
        }

        public int SucheAnzahlOffeneBestellungenImShop()
        {
            return 0;
        }
    }
}
