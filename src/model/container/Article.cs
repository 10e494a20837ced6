/*
 * Plain data holders for an article and for a named price list, with no behavior beyond their
 * constructors. Article starts with all float fields at zero, the currency at EUR and an empty
 * Preise list, while its other string fields and Preislisten start null.
 */
using System.Collections;

namespace de.welrotix.ShopConnector.model.container
{
    public class Article
    {
        public Article()
        {
            Volumen = 0f;
            ProductPriceQuantity = 0f;
            Mwstcode = 0f;
            ArtikelpreisNetto = 0f;
            ArtikelpreisBrutto = 0f;
            LagerMindestbestand = 0f;
            LagerbestandAktuell = 0f;
            Gewicht = 0f;
            Einkaufspreis = 0f;
            ArtikelPreisWaehrung = "EUR";
            Preise = new ArrayList();
        }
        public string Artikelbild { get; set; }
        public float Volumen { get; set; }
        /// <summary>
        /// Untyped list, so nothing checks the type of the elements callers add.
        /// </summary>
        public ArrayList Preise { get; set; }
        public float ProductPriceQuantity { get; set; }
        public float Mwstcode { get; set; }
        public string Artikelbeschreibung { get; set; }
        public float ArtikelpreisNetto { get; set; }
        public float ArtikelpreisBrutto { get; set; }
        public string Einheit { get; set; }
        public string Anmerkungen { get; set; }
        public float LagerMindestbestand { get; set; }
        public float LagerbestandAktuell { get; set; }
        public string LagerWiederbeschaffungsdauer { get; set; }
        public float Gewicht { get; set; }
        public string ArtikelKategorie { get; set; }
        public float Einkaufspreis { get; set; }
        public string Artikelnummer { get; set; }
        /// <summary>
        /// Not created by the constructor, so it stays null until assigned, and it is visible only
        /// inside the assembly.
        /// </summary>
        internal ArrayList Preislisten { get; set; }
        public string ArtikelPreisWaehrung { get; set; }


    }

    /// <summary>
    /// Both lists start empty, and nothing in this class links an entry in Artikel to one in
    /// Preise.
    /// </summary>
    internal class Preisliste
    {
        public Preisliste()
        {
            Preise = new ArrayList();
            Artikel = new ArrayList();
        }
        public string Name { get; set; }
        public ArrayList Artikel { get; set; }
        public ArrayList Preise { get; set; }
    }
}
