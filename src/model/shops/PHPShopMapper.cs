/*
 * Maps each shop operation onto the PHP interface through PHPFileConnector. Every method first
 * asks Check_Function whether the interface offers the named function, and only then calls the
 * matching transfer and returns its result. A check result of -1 makes the method return -1
 * without any transfer. In that case a non-empty error text left by the check is replaced with a
 * general German message.
 */
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.view;


namespace de.welrotix.ShopConnector.model.shops
{
    public class PHPShopMapper
    {
        /// <summary>
        /// Bestellungen aus Shop holen
        /// </summary>
        public static int HoleBestellungenVomShop(ref string error)
        {
            // Check_Function returns -1 when the function is not available; every method here
            // passes true as its third argument.
            if (PHPFileConnector.Check_Function("daten_holen", ref error, true) != -1)
            {
                return PHPFileConnector.GET_ORDERS_FROM_PHP_FILE(ref error);
            }
            // The message is replaced only when the check left text; an empty error stays empty,
            // and the caller sees -1 either way.
            if (error != null && !error.Equals(""))
            {
                error = "Ihre Webshop Schnittstelle unterstützt diese Funktion nicht.";
            }
            return -1;
        }

        /// <summary>
        /// Artikel zum Shop senden
        /// </summary>
        public static int ExportiereArtikelZumShop(ref string error, formWorker worker = null)
        {
            if (PHPFileConnector.Check_Function("artikeldaten_orgamax_zu_shop", ref error, true) != -1)
            {
                // The worker is handed through unchanged and is null when the caller passes none.
                return PHPFileConnector.SEND_ARTICLES_TO_PHP_FILE(ref error, worker, true);
            }
            if (error != null && !error.Equals(""))
            {
                error = "Ihre Webshop Schnittstelle unterstützt diese Funktion nicht";
            }
            return -1;
        }

        /// <summary>
        /// Lagerbestände zum Shop senden
        /// </summary>
        public static int ExportiereLagerbeständeZumShop(ref string error)
        {
            if (PHPFileConnector.Check_Function("setze_lagerbestand_im_shop", ref error, true) != -1)
            {
                return PHPFileConnector.SEND_STOCKVALUES_TO_SHOP(ref error, true);
            }
            if (error != null && !error.Equals(""))
            {
                error = "Ihre Webshop Schnittstelle unterstützt diese Funktion nicht.";
            }
            return -1;
        }

        /// <summary>
        /// Artikelpreise zum Shop senden
        /// </summary>
        public static int ExportiereArtikelpreiseZumShop(ref string error, formWorker worker = null)
        {
            if (PHPFileConnector.Check_Function("setze_Artikelpreise_im_shop", ref error, true) != -1)
            {
                return PHPFileConnector.SEND_ARTICLEPRICES_TO_SHOP(ref error, worker, true);
            }
            if (error != null && !error.Equals(""))
            {
                error = "Ihre Webshop Schnittstelle unterstützt diese Funktion nicht";
            }
            return -1;
        }

        /// <summary>
        /// Artikel aus Shop holen
        /// </summary>
        public static int HoleArtikelVomShop(ref string error)
        {
            if (PHPFileConnector.Check_Function("artikeldaten_shop_zu_orgamax", ref error, true) != -1)
            {
                // The two flags passed here, true and false, are fixed for this operation.
                return PHPFileConnector.GET_ARTICLES_FROM_PHP_FILE(ref error, true, false);
            }
            if (error != null && !error.Equals(""))
            {
                error = "Ihre Webshop Schnittstelle unterstützt diese Funktion nicht";
            }
            return -1;
        }

        /// <summary>
        /// Artikelliste aus Shop holen
        /// </summary>
        public static int HoleArtikelListeVomShop(ref string error)
        {
            if (PHPFileConnector.Check_Function("hole_Artikelliste_fuer_export", ref error, true) != -1)
            {
                // Unlike the other transfers, this call receives no error reference, so only the
                // check can set the caller's error.
                return PHPFileConnector.GET_ARTICLELIST_FROM_SHOP(true);
            }
            if (error != null && !error.Equals(""))
            {
                error = "Ihre Webshop Schnittstelle unterstützt diese Funktion nicht";
            }
            return -1;
        }

        /// <summary>
        /// Offene Bestellungen im Shop suchen == zum Laden des Forms
        /// </summary>
        public static int SucheAnzahlOffeneBestellungenImShop()
        {
            // The check writes to a local error that is dropped; callers get -1 without a message.
            string error = "";
            if (PHPFileConnector.Check_Function("pruefeOffeneBestellungenImShop", ref error, true) != -1)
            {
                return PHPFileConnector.CHECK_AMOUNT_OPEN_ORDERS(ref error);
            }

            return -1;
        }

        /// <summary>
        /// Bestellstatus im Shop aktualisieren
        /// Zeitlicher Versatz !!!       
        /// </summary>
        public static int SetzeBestellstatus(ref string error, bool funcCheck = false)
        {
            string funcerror = "";
            // The check writes to its own funcerror variable. A failing check therefore leaves the
            // caller's error untouched and just returns -1.
            if (PHPFileConnector.Check_Function("status_aendern", ref funcerror, true) != -1)
            {
                // Only the transfer writes to the caller's error.
                return PHPFileConnector.SEND_ORDER_STATUS(ref error);
            }

            return -1;
        }
    }
}
