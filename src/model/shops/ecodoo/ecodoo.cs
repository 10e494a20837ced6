/*
 * Connects a shop reached through the PHP bridge to IShop. Real work goes to the static
 * PHPShopMapper, while a funcCheck call only asks PHPFileConnector.Check_Function whether the
 * named PHP function is present. Any positive probe result is reduced to 1 and anything else to 0.
 * The formWorker from the second constructor goes only to the article export and the price export.
 * The connection check ignores funcCheck and returns Check_Con's code unchanged.
 */
using de.welrotix.ShopConnector.Properties;
using de.welrotix.ShopConnector.model.shops.interfaces;
using de.welrotix.ShopConnector.view;

namespace de.welrotix.ShopConnector.model.shops.ecodoo
{
    /// <summary>
    /// IShop over the PHP bridge. With funcCheck, only the availability of the PHP function is
    /// probed (1 or 0), as in magento and gambio.
    /// </summary>
    public class ecodoo : IShop
    {

        /// <summary>
        /// Null when the parameterless constructor is used; in that case the exports that take it
        /// receive null.
        /// </summary>
        private readonly formWorker worker;

        public ecodoo()
        {
            
        }

        public ecodoo(formWorker worker)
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
            // A probe never fetches orders; it only checks that the PHP function daten_holen is
            // present.
            if (funcCheck)
            {
                // The probe result is reduced to two values. For example, 3 becomes 1, while 0 or
                // -1 both become 0, so callers cannot tell "missing" from "failed" here. Any text
                // Check_Function put into error is still passed back.
                if ((PHPFileConnector.Check_Function("daten_holen", ref error, true)) > 0)
                    return 1;
                else
                    return 0;
            }
            // PHPShopMapper's code is returned unchanged, following the -1 / 0 / >0 scheme in the
            // summary above.
            return PHPShopMapper.HoleBestellungenVomShop(ref error);
        }

        public int HoleArtikellisteVomShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
            {
                // Each operation probes its own PHP function name, so one function missing on the
                // server disables only that operation.
                if ((PHPFileConnector.Check_Function("hole_Artikelliste_fuer_export", ref error, true)) > 0)
                    return 1;
                else
                    return 0;
            }
            return PHPShopMapper.HoleArtikelListeVomShop(ref error);
        }

        public int HoleArtikelVomShop(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
            {
                if ((PHPFileConnector.Check_Function("artikeldaten_shop_zu_orgamax", ref error, true)) > 0)
                    return 1;
                else
                    return 0;
            }
            return PHPShopMapper.HoleArtikelVomShop(ref error);
        }

        public int KontrolliereVerbindungZumShop(ref string error, bool funcCheck = false)
        {
            // funcCheck plays no part, so a probe also performs the real connection check and
            // returns Check_Con's code as is.
            return PHPFileConnector.Check_Con(ref error);
        }

        public int ExportArtikelZumShop(ref string error, bool funcCheck = false)     
        {
            if (funcCheck)
            {
                if ((PHPFileConnector.Check_Function("artikeldaten_orgamax_zu_shop", ref error, true)) > 0)
                    return 1;
                else
                    return 0;
            }
            // The worker goes along so the mapper can show export progress; it is null if the
            // parameterless constructor was used.
            return PHPShopMapper.ExportiereArtikelZumShop(ref error, worker);
        }

        public int SetzeBestellstatus(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
            {
                if ((PHPFileConnector.Check_Function("status_aendern", ref error, true)) > 0)
                    return 1;
                else
                    return 0;
            }
            // The mapper is always called with false as its second argument, whatever the caller
            // passes.
            return PHPShopMapper.SetzeBestellstatus(ref error, false);
        }

        public int SetzeBestellstatusVonOrderID(ref string error, string orderID, bool funcCheck = false)
        {
           return PHPFileConnector.Check_Function("NOT_IMPLEMENTED", ref error, true);
        }

        public int SetzeLagerbestand(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
            {
                if ((PHPFileConnector.Check_Function("setze_lagerbestand_im_shop", ref error, true)) > 0)
                    return 1;
                else
                    return 0;
            }
            // The stock export is the only export here without the worker, so it gets no progress
            // reporting from this class.
            return PHPShopMapper.ExportiereLagerbeständeZumShop(ref error);
        }

        public int ExportierePreisListenzuArtikel(ref string error, bool funcCheck = false)
        {
            return PHPFileConnector.Check_Function("NOT_IMPLEMENTED", ref error, true);
        }

        public int SetzeArtikelPreise(ref string error, bool funcCheck = false)
        {
            if (funcCheck)
            {
                if ((PHPFileConnector.Check_Function("setze_Artikelpreise_im_shop", ref error, true)) > 0)
                    return 1;
                else
                    return 0;
            }
            // Price export, with the worker passed along for progress.
            return PHPShopMapper.ExportiereArtikelpreiseZumShop(ref error, worker);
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
            // Has no probe mode; the open order count or an error code from the mapper is returned
            // directly.
            return PHPShopMapper.SucheAnzahlOffeneBestellungenImShop();
        }

    }
}
