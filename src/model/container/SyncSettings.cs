/*
 * Holds eighteen boolean switches for what a synchronisation covers. After construction every
 * switch reads false until a caller sets it.
 */
namespace de.welrotix.ShopConnector.model.container
{
    public class SyncSettings
    {
        /// <summary>
        /// Each assignment repeats the bool default of false, so a switch added without a line here
        /// still starts false.
        /// </summary>
        public SyncSettings()
        {
            // Assignments follow an order unlike the declarations, which has no effect because
            // each auto-property setter only stores its value.
            SyncUrl = false;
            SyncWiederbeschaffungsdauer = false;
            SyncVolumen = false;
            SyncMindestbestand = false;
            SyncLagerbestand = false;
            SyncKategorie = false;
            SyncHersteller = false;
            SyncGewicht = false;
            SyncEinkaufspreis = false;
            SyncEinheit = false;
            SyncBeschreibung = false;
            SyncPreisListe = false;
            SyncArtikelBild = false;
            SyncArtikelPreisBrutto = false;
            SyncArtikelPreisNetto = false;
            SyncMwst = false;
            SyncExistingArticles = false;
            SyncArticlesPriceQuantity = false;
        }

        public bool SyncExistingArticles { get; set; }
        public bool SyncArticlesPriceQuantity { get; set; }
        public bool SyncMwst { get; set; }
        public bool SyncArtikelPreisNetto { get; set; }
        public bool SyncArtikelPreisBrutto { get; set; }
        public bool SyncArtikelBild { get; set; }
        public bool SyncPreisListe { get; set; }
        public bool SyncBeschreibung { get; set; }
        public bool SyncEinheit { get; set; }
        public bool SyncEinkaufspreis { get; set; }
        public bool SyncGewicht { get; set; }
        public bool SyncHersteller { get; set; }
        public bool SyncKategorie { get; set; }
        public bool SyncLagerbestand { get; set; }
        public bool SyncMindestbestand { get; set; }
        public bool SyncVolumen { get; set; }
        public bool SyncWiederbeschaffungsdauer { get; set; }
        public bool SyncUrl { get; set; }
    }
}
