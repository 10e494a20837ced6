/*
 * Adds an EbayMitgliedsname element to the customer, empty by default so it is always written; as
 * a serialization root its element is named Kunde.
 */
using System.Runtime.CompilerServices;

// ReSharper disable once CheckNamespace
namespace de.welrotix.ShopConnector.Serialization.XML.Orders
{
    [System.Xml.Serialization.XmlRoot("Kunde")]
    public class EbayCustomer : ShopCustomer
    {
        public EbayCustomer()
        {
            EbayUsername = "";
        }
        // ReSharper disable once InconsistentNaming
        [System.Xml.Serialization.XmlElement("EbayMitgliedsname")]
        public string EbayUsername { get; set; }
    }
}
