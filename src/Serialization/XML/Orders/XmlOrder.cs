/*
 * Root of an order file: the list is written inside a Bestellvorgang wrapper, and each ShopOrder
 * in it is also written as a Bestellvorgang element.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace de.welrotix.ShopConnector.Serialization.XML.Orders
{
    public class XmlOrder
    {
        [System.Xml.Serialization.XmlArray("Bestellvorgang")]
        [System.Xml.Serialization.XmlArrayItem("Bestellvorgang", typeof(ShopOrder))]
        public List<ShopOrder> Orders { get; set; }
        // Constructor
        public XmlOrder() { }
    }

}
