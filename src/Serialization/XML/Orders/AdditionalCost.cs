/*
 * Holds up to three surcharge slots, each a net amount, a gross amount and a tax percentage, as
 * strings that XmlSerializer writes to and reads from German-named elements. Nothing here parses
 * or computes the amounts, so the text is used as given.
 */
using System.Runtime.CompilerServices;

// ReSharper disable once CheckNamespace
namespace de.welrotix.ShopConnector.Serialization.XML.Orders
{
    public class AdditionalCost
    {
        /// <summary>
        /// Sets every slot to an empty string rather than null, because XmlSerializer leaves out a
        /// null string property. With these defaults all nine elements appear, empty, even when a
        /// slot is unused.
        /// </summary>
        public AdditionalCost()
        {
            AdditionalCostNet1 = "";
            AdditionalCostGross1 = "";
            AdditionalCostTaxValue1 = "";
            AdditionalCostNet2 = "";
            AdditionalCostGross2 = "";
            AdditionalCostTaxValue2 = "";
            AdditionalCostNet3 = "";
            AdditionalCostGross3 = "";
            AdditionalCostTaxValue3 = "";
        }
        /// <summary>
        /// Slots are numbered 1 to 3 in the element names, and each property suffix matches its
        /// slot number.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ZuschlagkostenNetto1")]
        public string AdditionalCostNet1 { get; set; }
        [System.Xml.Serialization.XmlElement("ZuschlagkostenBrutto1")]
        public string AdditionalCostGross1 { get; set; }
        [System.Xml.Serialization.XmlElement("ZuschlagkostenMwStProzent1")]
        public string AdditionalCostTaxValue1 { get; set; }
        [System.Xml.Serialization.XmlElement("ZuschlagkostenNetto2")]
        public string AdditionalCostNet2 { get; set; }
        [System.Xml.Serialization.XmlElement("ZuschlagkostenBrutto2")]
        public string AdditionalCostGross2 { get; set; }
        [System.Xml.Serialization.XmlElement("ZuschlagkostenMwStProzent2")]
        public string AdditionalCostTaxValue2 { get; set; }
        [System.Xml.Serialization.XmlElement("ZuschlagkostenNetto3")]
        public string AdditionalCostNet3 { get; set; }
        [System.Xml.Serialization.XmlElement("ZuschlagkostenBrutto3")]
        public string AdditionalCostGross3 { get; set; }
        [System.Xml.Serialization.XmlElement("ZuschlagkostenMwStProzent3")]
        public string AdditionalCostTaxValue3 { get; set; }


    }
}
