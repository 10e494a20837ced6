/*
 * Plain price record whose constructor sets both prices and PreisGiltab to 0 and PreisWaehrung to
 * EUR, so a new instance starts with a currency.
 */
namespace de.welrotix.ShopConnector.model.container
{
    public class Preis
    {
        public string PreisWaehrung { get; set; }
        public float VerkaufspreisNetto { get; set; }
        public float VerkaufspreisBrutto { get; set; }
        public float PreisGiltab { get; set; }

        public Preis()
        {
            PreisGiltab = 0;
            VerkaufspreisBrutto = 0;
            VerkaufspreisNetto = 0;
            PreisWaehrung = "EUR";
        }

    }
}
