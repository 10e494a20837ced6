/*
 * Adds three text elements to an order, EbayKey, Weblink and EbayOrderLineItem, each empty by
 * default so it is always written.
 */
using System.Runtime.CompilerServices;

// ReSharper disable once CheckNamespace
namespace de.welrotix.ShopConnector.Serialization.XML.Orders
{
    /// <summary>
    /// Gives this type the XML type name Bestellvorgang, the same name XmlOrder uses for each order
    /// element.
    /// </summary>
    [System.Xml.Serialization.XmlType("Bestellvorgang")]
    public class EbayOrder : ShopOrder
    {
        public EbayOrder()
        {
            EbayKey = "";
            Weblink = "";
            EbayOrderLineItem = "";
        }
        // ReSharper disable once InconsistentNaming
        [System.Xml.Serialization.XmlElement(ElementName = "EbayKey", Order = 1)]
        public string EbayKey { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "Weblink", Order = 2)]
        public string Weblink { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "EbayOrderLineItem", Order = 3)]
        public string EbayOrderLineItem { get; set; }
    }
}
