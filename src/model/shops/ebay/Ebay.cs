/*
 * Implements IShop for eBay, with order retrieval as the path that does work. It makes sure an
 * eBay token is stored in the settings, fetches orders through ReportManagement, converts them
 * with OrderManagement and serializes them to the result file under an OrderNotification root.
 * Token requests go through TokenCaller, and a newly obtained token is saved to the application
 * settings. Order retrieval returns 1 when orders were written, 0 for none or a failed token
 * request, and -1 on an exception.
 */
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.model.shops.ebay.handling;
using de.welrotix.ShopConnector.model.shops.ebay.service;
using de.welrotix.ShopConnector.model.shops.interfaces;
using de.welrotix.ShopConnector.Serialization.XML;
using de.welrotix.ShopConnector.Serialization.XML.Orders;
using de.welrotix.ShopConnector.view;
using System;
using System.Collections.Generic;

namespace de.welrotix.ShopConnector.model.shops.ebay
{
    public class Ebay: IShop
    {
        /// <summary>
        /// Null with the parameterless constructor. Status messages are then skipped, and the value
        /// is passed as is to the order handling.
        /// </summary>
        private readonly formWorker worker;

        public Ebay()
        {
        }

        public Ebay(formWorker worker)
        {
            this.worker = worker;
        }

        /// <summary>
        /// token starts empty so the out parameter is assigned on every path, including exceptions.
        /// The token is saved to the settings, and true returned, only when GetToken reports a
        /// positive result.
        /// </summary>
        public bool GetEbayToken(out string token, ref string error)
        {
            token = "";
            try
            {
                var tokenCaller = new TokenCaller();
                if (worker != null) worker.setUserStatusMessage("eBay-Token nicht gefunden. Stelle Verbindung her.", -1);
                if (tokenCaller.GetToken(out token, ref error) > 0)
                {
                    var configFile = new ShopConnector.Properties.Settings();
                    configFile.ebay_token = token;
                    configFile.Save();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                return false;
            }
        }

        /// <summary>
        /// A positive GetTokenStatus result gives true. Zero, a negative result or a logged
        /// exception gives false.
        /// </summary>
        public bool GetEbayTokenStatus(ref string error)
        {
            try
            {
                if (worker != null) worker.setUserStatusMessage("eBay-Token wird geprüft...", -1);
                var tokenCaller = new TokenCaller();
                if (tokenCaller.GetTokenStatus(ref error) > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                return false;
            }
        }

        public int HoleBestellungenVomShop(ref string error, bool funcCheck = false)
        {
            try
            {
                var config = new ShopConnector.Properties.Settings();

                // Token muss im Voraus geholt werden, wenn er nicht gefunden wird und die Verbindung neu hergestellt.
                if (String.IsNullOrEmpty(config.ebay_token))
                {
                    String token;
                    // Only an empty or missing stored token triggers a new request here.
                    // GetEbayToken saves to its own Settings instance, and config is used
                    // afterwards only for the result path.
                    if (!GetEbayToken(out token, ref error))
                        return 0;
                }

                var reportmanagement = new ReportManagement();
                List<service.EbayOrder> ebayOrders;
                // Nothing is written unless GetReports returns a positive result. Otherwise the
                // result file is left untouched and 0 is returned.
                if (reportmanagement.GetReports(worker, out ebayOrders, ref error) > 0)
                {
                    var newOrderList = OrderManagement.ConvertOrders(worker, ebayOrders);
                    // Two EbayOrder types are involved, the service type filled by GetReports and
                    // the serialization type returned by ConvertOrders, hence the full name here.
                    var xmlSaver = new XmlSaver<de.welrotix.ShopConnector.Serialization.XML.Orders.EbayOrder>();
                    xmlSaver.Save(newOrderList, config.WEBSERVICE_RESULT_FILEPATH, "OrderNotification", true);
                    return 1;
                }
                return 0;
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                return -1;
            }
        }

        public int HoleArtikellisteVomShop(ref string error, bool funcCheck = false)
        {
            return 0;
        }

        public int HoleArtikelVomShop(ref string error, bool funcCheck = false)
        {
            return 0;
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
