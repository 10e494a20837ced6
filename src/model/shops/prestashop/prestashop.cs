/*
 * Maps the IShop operations for this shop type onto static PHPShopMapper calls that do the actual
 * data transfer. When funcCheck is true, a method instead passes a fixed function name, for
 * example "status_aendern", to PHPFileConnector.Check_Function and reduces the answer to 1 for a
 * positive value and 0 otherwise. The formWorker given to the second constructor is the only
 * field, and only the article and price exports pass it on. Error text travels back through the
 * ref parameter.
 */
using de.welrotix.ShopConnector.model.shops.interfaces;
using de.welrotix.ShopConnector.view;

namespace de.welrotix.ShopConnector.model.shops.prestashop
{
    public class prestashop : IShop
    {
        /// <summary>
        /// Null after the parameterless constructor, in which case the export mappers receive null
        /// as their worker.
        /// </summary>
        private readonly formWorker worker;

        public prestashop()
        {

        }

        public prestashop(formWorker worker)
        {
            this.worker = worker;
        }

        /// <summary>
        /// holt bestellungen vom shop
        /// </summary>
        public int HoleBestellungenVomShop(ref string error, bool funcCheck = false)
        {
            // Only the function check runs in this branch and nothing is fetched. A positive
            // answer, say 3, yields 1, while 0 or a negative answer yields 0.
            if (funcCheck)
            {
                if (PHPFileConnector.Check_Function("daten_holen", ref error) > 0)
                    return 1;
                return 0;
            }

            // Whatever code and error text the mapper produces are returned to the caller without
            // change.
            return PHPShopMapper.HoleBestellungenVomShop(ref error);
        }

        /// <summary>
        /// holen der gesamten artikelliste mit den preisen
        /// </summary>
        public int HoleArtikellisteVomShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
            {
                if (PHPFileConnector.Check_Function("hole_Artikelliste_fuer_export", ref error) > 0)
                    return 1;
                return 0;
            }

            return PHPShopMapper.HoleArtikelListeVomShop(ref error);
        }

        /// <summary>
        /// holt die Artikelinfos des Shops
        /// </summary>
        public int HoleArtikelVomShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
            {
                if (PHPFileConnector.Check_Function("artikeldaten_shop_zu_orgamax", ref error) > 0)
                    return 1;
                return 0;
            }

            return PHPShopMapper.HoleArtikelVomShop(ref error);
        }

        public int KontrolliereVerbindungZumShop(ref string error, bool funcCheck = false)
        {
            // This method has no funcCheck branch, so Check_Con is called in every case and its
            // result is returned unchanged.
            return PHPFileConnector.Check_Con(ref error);
        }

        /// <summary>
        /// exportiert alle artikel(neu und undate)
        /// </summary>
        /// <param name="error">fehlertext</param>
        /// <returns>1 wenns geklappt hat</returns>
        public int ExportArtikelZumShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
            {
                if (PHPFileConnector.Check_Function("artikeldaten_orgamax_zu_shop", ref error) > 0)
                    return 1;
                return 0;
            }
            // Passing the worker lets the mapper show progress while it exports articles, if a
            // worker was supplied.
            return PHPShopMapper.ExportiereArtikelZumShop(ref error, worker);
        }



        /// <summary>
        /// die gewählte Bestellung wird auf erledigt gesetzt
        /// </summary>
        public int SetzeBestellstatus(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
            {
                if (PHPFileConnector.Check_Function("status_aendern", ref error) > 0)
                    return 1;
                return 0;
            }
            // The order status change is done entirely by the mapper; this class only forwards
            // error.
            return PHPShopMapper.SetzeBestellstatus(ref error, false);
        }

        public int SetzeBestellstatusVonOrderID(ref string error, string orderID, bool funcCheck = false)
        {
            return PHPFileConnector.Check_Function("NOT_IMPLEMENTED", ref error);
        }

        /// <summary>
        /// exportiert lagerbestände zum shop
        /// </summary>
        /// <returns>1 bei erfolg</returns>
        public int SetzeLagerbestand(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
            {
                if (PHPFileConnector.Check_Function("setze_lagerbestand_im_shop", ref error) > 0)
                    return 1;
                return 0;
            }
            // The stock export is the only export here that is called without the worker.
            return PHPShopMapper.ExportiereLagerbeständeZumShop(ref error);
        }

        /// <summary>
        /// keine preisliste
        /// </summary>
        public int ExportierePreisListenzuArtikel(ref string error, bool funcCheck = false)
        {
            return PHPFileConnector.Check_Function("NOT_IMPLEMENTED", ref error);
        }

        /// <summary>
        /// exportiert gewählten artikelpreis zum shop
        /// </summary>
        /// <returns> wenn 1 klappts</returns>
        public int SetzeArtikelPreise(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
            {
                if (PHPFileConnector.Check_Function("setze_Artikelpreise_im_shop", ref error) > 0)
                    return 1;
                return 0;
            }
            return PHPShopMapper.ExportiereArtikelpreiseZumShop(ref error, worker);
        }

        /// <summary>
        /// Returns the mapper's count as is; unlike the other members, it has no error parameter.
        /// </summary>
        public int SucheAnzahlOffeneBestellungenImShop() => PHPShopMapper.SucheAnzahlOffeneBestellungenImShop();
    }
}
