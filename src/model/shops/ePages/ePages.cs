/*
 * Adapts the ePages shop to IShop by forwarding most operations to the static Orders, Products and
 * Status handlers. Where a handler takes the formWorker given at construction, it is passed along.
 * With funcCheck set, the supported operations answer 1 at once without touching the shop, so a
 * caller can ask which operations exist before running them. Handler results come back unchanged
 * as the integer codes the callers expect.
 */
using de.welrotix.ShopConnector.model.shops.ePages.handling.order;
using de.welrotix.ShopConnector.model.shops.ePages.handling.product;
using de.welrotix.ShopConnector.model.shops.ePages.handling.status;
using de.welrotix.ShopConnector.model.shops.interfaces;
using de.welrotix.ShopConnector.view;
using System;

namespace de.welrotix.ShopConnector.model.shops.ePages
{
    class ePages : IShop
    {
        /// <summary>
        /// Progress window handed to the Products and Orders handlers. It stays null when the
        /// parameterless constructor is used and is then passed on as null.
        /// </summary>
        protected formWorker worker;

        public ePages()
        {

        }

        /// <summary>
        /// Chains to the empty constructor first, so any setup added there also runs for this
        /// overload.
        /// </summary>
        public ePages(formWorker worker) : this()
        {
            this.worker = worker;
        }

        public int HoleBestellungenVomShop(ref string error, bool funcCheck = false)
        {
            // A probe answers 1 straight away; nothing in the ePages handlers is asked whether the
            // operation really exists.
            if (funcCheck)
                return 1;
            return Orders.GetOrders(error, worker);
        }

        /// <summary>
        /// fragt offene Aufträge vom Shop ab
        /// </summary>
        /// <returns>x ≥ 0 = Anzahl offener Bestellungen
        ///          -1 = Fehlerhafter shopPHP-Aufruf 
        ///          -500 oder <-500 = anderweitige Fehler
        ///          -1000 = Kein Eintrag im Shop</returns>
        public int SucheAnzahlOffeneBestellungenImShop()
        {
            // Has no funcCheck path, so every call goes to Orders.FindOrders and returns its count
            // or error code as is.
            return Orders.FindOrders();
        }

        public int HoleArtikellisteVomShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;
            return Products.GetWebshopArticleList(error, worker);
        }

        public int HoleArtikelVomShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;
            return Products.GetArticles(error, worker);
        }

        public int ExportArtikelZumShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
            {
                return 1;
            }
            return Products.SetArticles(error, worker);
        }

        public int SetzeArtikelPreise(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;
            return Products.SetArticlePrices(error, worker);
        }

        public int SetzeBestellstatus(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;
            // The order status update is the only handler call here that gets no worker, so it
            // cannot report progress.
            return Status.SetOrdersStatuses(error);
        }
        
        public int SetzeBestellstatusVonOrderID(ref string error, string orderID, bool funcCheck = false)
        {
           return 0;
        }

        public int KontrolliereVerbindungZumShop(ref string error, bool funcCheck = false)
        {
            // funcCheck is ignored, so even a probe contacts the shop through
            // Orders.CheckConnection.
            return Orders.CheckConnection(error);
        }

        public int SetzeLagerbestand(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;
            return Products.UpdateStock(error, worker);
        }

        public int ExportierePreisListenzuArtikel(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
                return 1;
            // SetPriceLists takes only the worker, so the error string is never written on this
            // path.
            return Products.SetPriceLists(worker);
        }

        public void Dispose()
        {
            // Suppresses finalization for this instance; nothing else is released because the
            // class holds only the worker reference.
            GC.SuppressFinalize(this);
        }
    }
}
