/*
 * Plain data holder with no logic: a string ArtikelnummerWebshop, two float quantities and
 * LagerWiederbeschaffungsDauer kept as a string.
 */
namespace de.welrotix.ShopConnector.model.container
{
    public class Lagerbestand
    {
        public string ArtikelnummerWebshop { get; set; }
        public float LagerBestandAktuell { get; set; }
        public float LagerMindestBestand { get; set; }
        public string LagerWiederbeschaffungsDauer { get; set; }
    }
}
