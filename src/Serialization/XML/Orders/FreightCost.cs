/*
 * Holds one freight charge as net amount, gross amount and tax percentage strings mapped to
 * FrachtkostenNetto, FrachtkostenBrutto and FrachtkostenMwStProzent.
 */
using System.Runtime.CompilerServices;

// ReSharper disable once CheckNamespace
namespace de.welrotix.ShopConnector.Serialization.XML.Orders
{
    public class FreightCost
    {
        /// <summary>
        /// Empty defaults instead of null keep all three elements in the XML output.
        /// </summary>
        public FreightCost()
        {
            FreightCostNet = "";
            FreightCostGross = "";
            FreightCostTaxValue = "";
        }
        [System.Xml.Serialization.XmlElement("FrachtkostenNetto")]
        public string FreightCostNet { get; set; }
        [System.Xml.Serialization.XmlElement("FrachtkostenBrutto")]
        public string FreightCostGross { get; set; }
        [System.Xml.Serialization.XmlElement("FrachtkostenMwStProzent")]
        public string FreightCostTaxValue { get; set; }
    }
}
