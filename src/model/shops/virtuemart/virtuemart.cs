using System.Windows.Forms;
using de.welrotix.ShopConnector.model.shops.interfaces;

namespace de.welrotix.ShopConnector.model.shops.virtuemart
{
    /// <summary>
    /// VirtueMart connector. It uses the same remote function names and PHPShopMapper calls as the
    /// other PHP-based shops. virtuemart2 inherits all of it.
    /// </summary>
    public class virtuemart : IShop
    {
        /// <summary>
        /// Null when built by the parameterless constructor, in virtuemart2 as well. It is only
        /// passed to the article and price exports.
        /// </summary>
        private readonly view.formWorker worker;

        public virtuemart()
        {
        }

        public virtuemart(view.formWorker worker)
        {
            this.worker = worker;
        }

        /// <summary>
        /// Führe die API-Methode "HoleBestellungenVomShop" aus.
        /// </summary>
        /// <param name="error">Dieser variable ist eine Fehlermeldung bzw. Erfolg</param>
        /// <param name="funcCheck">Plus ist eine Überprüfungs-Flag. False: Die Methode wird ausgeführt. True = Es wird nur überprüft ob die Funktion im Schop vorhanden ist.</param>
        /// <returns>returns 0, bei EXCEPTION und bei OK = 1 und bei Konnection Error wird '2' returned</returns>
        public int HoleBestellungenVomShop(ref string error, bool funcCheck = false)
        {
            // Wenn die Funktion aufgerufen wird mit FunctionCheck = true ist, 
            // wird einfach nur überprüft ob die Funktion im Shop vorhanden ist.
            if (funcCheck)
            {
                // Results of zero or below, including connection errors, all become 0 here.
                if (PHPFileConnector.Check_Function("daten_holen", ref error, true) > 0)
                    // Wenn die Funktion im Shop vorhanden ist, einfach nur returnen
                    return 1;
                else
                    // Wenn die Funktion im Shop NICHT vorhanden ist, einfach nur returnen
                    return 0;
            }

            // Wenn die Funktion normal aufgerufen wurde...
            // Ausführung der Methode zum importieren von Bestellungen im Shop
            return PHPShopMapper.HoleBestellungenVomShop(ref error);
        }

        /// <summary>
        /// Führe die API-Methode "HoleArtikellisteVomShop" aus.
        /// </summary>
        /// <param name="error">Dieser variable ist eine Fehlermeldung bzw. Erfolg</param>
        /// <param name="funcCheck">Plus ist eine Überprüfungs-Flag. False: Die Methode wird ausgeführt. True = Es wird nur überprüft ob die Funktion im Schop vorhanden ist.</param>
        /// <returns>returns 0, bei EXCEPTION und bei OK = 1 und bei Konnection Error wird '2' returned</returns>
        public int HoleArtikellisteVomShop(ref string error, bool funcCheck = false)
        {
            // Wenn die Funktion aufgerufen wird mit FunctionCheck = true ist, 
            // wird einfach nur überprüft ob die Funktion im Shop vorhanden ist.
            if (funcCheck)
            {
                // Results of zero or below all map to 0.
                if (PHPFileConnector.Check_Function("hole_Artikelliste_fuer_export", ref error, true) > 0)
                    // Wenn die Funktion im Shop vorhanden ist, einfach nur returnen
                    return 1;
                else
                    // Wenn die Funktion im Shop NICHT vorhanden ist, einfach nur returnen
                    return 0;
            }

            // Wenn die Funktion normal aufgerufen wurde...
            // Ausführung der Methode zum importieren von Artikeln
            return PHPShopMapper.HoleArtikelListeVomShop(ref error);
        }

        /// <summary>
        /// Führe die API-Methode "HoleArtikelVomShop" aus.
        /// </summary>
        /// <param name="error">Dieser variable ist eine Fehlermeldung bzw. Erfolg</param>
        /// <param name="funcCheck">Plus ist eine Überprüfungs-Flag. False: Die Methode wird ausgeführt. True = Es wird nur überprüft ob die Funktion im Schop vorhanden ist.</param>
        /// <returns>returns 0, bei EXCEPTION und bei OK = 1 und bei Konnection Error wird '2' returned</returns>
        public int HoleArtikelVomShop(ref string error, bool funcCheck = false)
        {
            // Wenn die Funktion aufgerufen wird mit FunctionCheck = true ist, 
            // wird einfach nur überprüft ob die Funktion im Shop vorhanden ist.
            if (funcCheck)
            {
                // Results of zero or below all map to 0.
                if (PHPFileConnector.Check_Function("artikeldaten_shop_zu_orgamax", ref error, true) > 0)
                    // Wenn die Funktion im Shop vorhanden ist, einfach nur returnen
                    return 1;
                else
                    // Wenn die Funktion im Shop NICHT vorhanden ist, einfach nur returnen
                    return 0;
            }

            // Wenn die Funktion normal aufgerufen wurde...
            // Ausführung der Methode zum importieren eines bestimmten Artikels.
            return PHPShopMapper.HoleArtikelVomShop(ref error);
        }

        /// <summary>
        /// Überprüfe die Connection zum Shop / Initiales Verbindungs-Handshake
        /// </summary>
        /// <param name="error">Dieser variable ist eine Fehlermeldung bzw. Erfolg</param>
        /// <param name="funcCheck">Plus ist eine Überprüfungs-Flag. False: Die Methode wird ausgeführt. True = Es wird nur überprüft ob die Funktion im Schop vorhanden ist.</param>
        /// <returns>returns 0, bei EXCEPTION und bei OK = 1 und bei Konnection Error wird '2' returned</returns>
        public int KontrolliereVerbindungZumShop(ref string error, bool funcCheck = false)
        {
            // Die Initiales Verbindungs-Handshake
            return PHPFileConnector.Check_Con(ref error);
        }

        /// <summary>
        /// Führe die API-Methode "ExportArtikelZumShop" aus.
        /// </summary>
        /// <param name="error">Dieser variable ist eine Fehlermeldung bzw. Erfolg</param>
        /// <param name="funcCheck">Plus ist eine Überprüfungs-Flag. False: Die Methode wird ausgeführt. True = Es wird nur überprüft ob die Funktion im Schop vorhanden ist.</param>
        /// <returns>returns 0, bei EXCEPTION und bei OK = 1 und bei Konnection Error wird '2' returned</returns>
        public int ExportArtikelZumShop(ref string error, bool funcCheck = false)
        {
            // Wenn die Funktion aufgerufen wird mit FunctionCheck = true ist, 
            // wird einfach nur überprüft ob die Funktion im Shop vorhanden ist.
            if (funcCheck)
            {
                // Results of zero or below all map to 0.
                if (PHPFileConnector.Check_Function("artikeldaten_orgamax_zu_shop", ref error, true) > 0)
                    // Wenn die Funktion im Shop vorhanden ist, einfach nur returnen
                    return 1;
                else
                    // Wenn die Funktion im Shop NICHT vorhanden ist, einfach nur returnen
                    return 0;
            }

            // Wenn die Funktion normal aufgerufen wurde...
            // Ausführung der Methode zum Exportieren von Artikeln zum Shop
            return PHPShopMapper.ExportiereArtikelZumShop(ref error, worker);
        }

        /// <summary>
        /// Führe die API-Methode "SetzeBestellstatus" aus.
        /// </summary>
        /// <param name="error">Dieser variable ist eine Fehlermeldung bzw. Erfolg</param>
        /// <param name="funcCheck">Plus ist eine Überprüfungs-Flag. False: Die Methode wird ausgeführt. True = Es wird nur überprüft ob die Funktion im Schop vorhanden ist.</param>
        /// <returns>returns 0, bei EXCEPTION und bei OK = 1 und bei Konnection Error wird '2' returned</returns>
        public int SetzeBestellstatus(ref string error, bool funcCheck = false)
        {
            // Wenn die Funktion aufgerufen wird mit FunctionCheck = true ist, 
            // wird einfach nur überprüft ob die Funktion im Shop vorhanden ist.
            if (funcCheck)
            {
                // Results of zero or below all map to 0.
                if (PHPFileConnector.Check_Function("status_aendern", ref error, true) > 0)
                    // Wenn die Funktion im Shop vorhanden ist, einfach nur returnen
                    return 1;
                else
                    // Wenn die Funktion im Shop NICHT vorhanden ist, einfach nur returnen
                    return 0;
            }

            // Wenn die Funktion normal aufgerufen wurde...
            // Ausführung der Methode zum Bestellstatus setzen
            return PHPShopMapper.SetzeBestellstatus(ref error, false);
        }

        /// <summary>
        /// Führe die API-Methode "SetzeBestellstatusFromOrderID" aus.
        /// DIESE METHODE WIRD ZZ Nicht genutzt oder Implementiert.
        /// </summary>
        /// <param name="error">Dieser variable ist eine Fehlermeldung bzw. Erfolg</param>
        /// <param name="orderID">OrderID die upzudaten. Übergebe "0" für alle</param>
        /// <param name="funcCheck">Plus ist eine Überprüfungs-Flag. False: Die Methode wird ausgeführt. True = Es wird nur überprüft ob die Funktion im Schop vorhanden ist.</param>
        /// <returns>returns 0, bei EXCEPTION und bei OK = 1 und bei Konnection Error wird '2' returned</returns>
        public int SetzeBestellstatusVonOrderID(ref string error, string orderID, bool funcCheck = false)
        {
            return PHPFileConnector.Check_Function("NOT_IMPLEMENTED", ref error, true);
        }

        /// <summary>
        /// Führe die API-Methode "SetzeLagerbestand" aus.
        /// </summary>
        /// <param name="error">Dieser variable ist eine Fehlermeldung bzw. Erfolg</param>
        /// <param name="funcCheck">Plus ist eine Überprüfungs-Flag. False: Die Methode wird ausgeführt. True = Es wird nur überprüft ob die Funktion im Schop vorhanden ist.</param>
        /// <returns>returns 0, bei EXCEPTION und bei OK = 1 und bei Konnection Error wird '2' returned</returns>
        public int SetzeLagerbestand(ref string error, bool funcCheck = false)
        {
            // Wenn die Funktion aufgerufen wird mit FunctionCheck = true ist, 
            // wird einfach nur überprüft ob die Funktion im Shop vorhanden ist.
            if (funcCheck)
            {
                // Results of zero or below all map to 0.
                if (PHPFileConnector.Check_Function("setze_lagerbestand_im_shop", ref error, true) > 0)
                    // Wenn die Funktion im Shop vorhanden ist, einfach nur returnen
                    return 1;
                else
                    // Wenn die Funktion im Shop NICHT vorhanden ist, einfach nur returnen
                    return 0;
            }

            // Wenn die Funktion normal aufgerufen wurde...
            // Ausführung der Methode zum Setzen von lagerbeständen im Shop
            return PHPShopMapper.ExportiereLagerbeständeZumShop(ref error);
        }

        /// <summary>
        /// Führe die API-Methode "ExportierePreiseListenzuArtikel" aus.
        /// DIESE METHODE WIRD ZZ Nicht genutzt oder Implementiert.
        /// </summary>
        /// <param name="error">Dieser variable ist eine Fehlermeldung bzw. Erfolg</param>
        /// <param name="funcCheck">Plus ist eine Überprüfungs-Flag. False: Die Methode wird ausgeführt. True = Es wird nur überprüft ob die Funktion im Schop vorhanden ist.</param>
        /// <returns>returns 0, bei EXCEPTION und bei OK = 1 und bei Konnection Error wird '2' returned</returns>
        public int ExportierePreisListenzuArtikel(ref string error, bool funcCheck = false)
        {
            return PHPFileConnector.Check_Function("NOT_IMPLEMENTED", ref error, true);
        }

        /// <summary>
        /// Führe die API-Methode "SetzeArtikelPreise" aus.
        /// </summary>
        /// <param name="error">Dieser variable ist eine Fehlermeldung bzw. Erfolg</param>
        /// <param name="funcCheck">Plus ist eine Überprüfungs-Flag. False: Die Methode wird ausgeführt. True = Es wird nur überprüft ob die Funktion im Schop vorhanden ist.</param>
        /// <returns>returns 0, bei EXCEPTION und bei OK = 1 und bei Konnection Error wird '2' returned</returns>
        public int SetzeArtikelPreise(ref string error, bool funcCheck = false)
        {
            // Wenn die Funktion aufgerufen wird mit FunctionCheck = true ist, 
            // wird einfach nur überprüft ob die Funktion im Shop vorhanden ist.
            if (funcCheck)
            {
                // Results of zero or below all map to 0.
                if (PHPFileConnector.Check_Function("setze_Artikelpreise_im_shop", ref error, true) > 0)
                    // Wenn die Funktion im Shop vorhanden ist, einfach nur returnen
                    return 1;
                else
                    // Wenn die Funktion im Shop NICHT vorhanden ist, einfach nur returnen
                    return 0;
            }

            // Wenn die Funktion normal aufgerufen wurde...
            // Ausführung der Methode zum Setzen von Artikelpreisen im Shop
            return PHPShopMapper.ExportiereArtikelpreiseZumShop(ref error, worker);
        }

        /// <summary>
        /// Suche Offene Bestellungen im Shop.
        /// Z.b. bei xtc können im Bestellubersicht alle Bestellungen die im Status "offen" sind angezeigt werden.
        /// Daher muss man, um nach anzahl der offene Bestellungen herauszufinden, nur 
        /// alle angezigt Bestellungen zählen.
        /// 
        /// WICHTIG: Hier muss beachtet werden, dass im Shop "Berücksichtigung der Bestellung in der ABGLEICH-Import"="Nein" ist.
        /// </summary>
        /// <returns>Anzahl offene Bestellungen oder '-1' bei Fehler!</returns>
        public int SucheAnzahlOffeneBestellungenImShop()
        {
            return PHPShopMapper.SucheAnzahlOffeneBestellungenImShop();
        }
    }
}
