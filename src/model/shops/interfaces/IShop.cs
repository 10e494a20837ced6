namespace de.welrotix.ShopConnector.model.shops.interfaces
{
    /// <summary>
    /// Common surface of every shop system. Each job returns 1 on success and -1 on failure, with
    /// the reason in error; funcCheck asks the shop only whether it supports the job.
    /// </summary>
    public interface IShop
    {
        int HoleBestellungenVomShop(ref string error, bool funcCheck = false);
        int HoleArtikellisteVomShop(ref string error, bool funcCheck = false);
        int HoleArtikelVomShop(ref string error, bool funcCheck = false);
        int KontrolliereVerbindungZumShop(ref string error, bool funcCheck = false);
        int ExportArtikelZumShop(ref string error, bool funcCheck = false);
        int SetzeBestellstatus(ref string error, bool funcCheck = false);
        int SetzeBestellstatusVonOrderID(ref string error, string orderID, bool funcCheck = false);
        int SetzeLagerbestand(ref string error, bool funcCheck = false);
        int SetzeArtikelPreise(ref string error, bool funcCheck = false);
        int ExportierePreisListenzuArtikel(ref string error, bool funcCheck = false);
        int SucheAnzahlOffeneBestellungenImShop();
    }
}
