using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using eBay.Service.Call;
using eBay.Service.Core.Sdk;
using eBay.Service.Core.Soap;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.Properties;
using de.welrotix.ShopConnector.view;
using ServiceEbayOrder = de.welrotix.ShopConnector.model.shops.ebay.service.EbayOrder;

namespace de.welrotix.ShopConnector.model.shops.ebay.handling
{
    /// <summary>
    /// Downloads the account's sold line items since ebay_dateFrom that are not listed in the
    /// file of already imported orders, one order per line item.
    /// </summary>
    public class ReportManagement
    {
        /// <summary>
        /// Returns 1 when orders came, 0 when there were none, and -1 on error. A line item whose
        /// details cannot be fetched is logged and left out, so it comes up again on the next run.
        /// </summary>
        public int GetReports(formWorker worker, out List<ServiceEbayOrder> orders, ref string error)
        {
            orders = new List<ServiceEbayOrder>();
            try
            {
                var settings = new Settings();
                ApiContext apiContext = EbayApi.BuildApiContext();

                if (worker != null) worker.setUserStatusMessage(UserMessages.EBAY_GET_ORDERS, -1);
                var sellingCall = new GetMyeBaySellingCall(apiContext);
                sellingCall.CreateTimeFrom = settings.ebay_dateFrom;
                sellingCall.Execute();

                var importedLineItems = getImportedLineItems(settings.ebay_importedOrders);
                var newSales = sellingCall.SoldList.Where(s => !importedLineItems.Contains(s.Transaction.OrderLineItemID)).ToList();

                if (worker != null) worker.SetMaxValue(newSales.Count);
                int salecounter = 0;
                foreach (OrderTransactionType sale in newSales)
                {
                    salecounter++;
                    if (worker != null) worker.setUserStatusMessage(string.Format("Lade eBay Bestellung {0} von {1}", salecounter, newSales.Count), salecounter);

                    try
                    {
                        var itemCall = new GetItemTransactionsCall(apiContext);
                        itemCall.ItemID = sale.Transaction.Item.ItemID;
                        itemCall.TransactionID = sale.Transaction.TransactionID;
                        itemCall.Execute();

                        orders.Add(new ServiceEbayOrder(sale, itemCall.TransactionList.ToArray(), new List<GetItemTransactionsCall> { itemCall }, sale.PaymentAddress));
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(ex);
                    }
                }

                return orders.Count > 0 ? 1 : 0;
            }
            catch (Exception e)
            {
                error = "Fehler beim Abholen der eBay-Bestellungen.";
                Logger.LogError(e);
                return -1;
            }
        }

        /// <summary>
        /// Reads the line item ids of the imported orders file, one per line. An empty path or a
        /// missing file gives an empty set, so everything counts as new.
        /// </summary>
        static HashSet<string> getImportedLineItems(string path)
        {
            var lineItems = new HashSet<string>();
            if (!String.IsNullOrEmpty(path) && File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                    lineItems.Add(line.Trim());
            return lineItems;
        }
    }
}
