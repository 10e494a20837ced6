/*
 * Describes one order as XmlSerializer sees it: text header fields, a customer block, a surcharge
 * block and the ordered articles. Each is bound to a German element name with an explicit Order,
 * and these numbers fix the element sequence from 0 to 13. XmlOrder collects these orders, and
 * EbayOrder adds its own elements on top.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace de.welrotix.ShopConnector.Serialization.XML.Orders
{
    public class ShopOrder
    {
        /// <summary>
        /// Fills every string with an empty string and creates the nested objects and an empty
        /// article list. A new order therefore serializes with every element present, and callers
        /// can add articles or set subfields without checking for null first.
        /// </summary>
        public ShopOrder()
        {
            OrderNumber = "";
            OrderDate = "";
            DesiredDeliveryDate = "";
            DeliveryKind = "";
            PaymentKind = "";
            AdditionalOrderField1 = "";
            AdditionalOrderField2 = "";
            AdditionalOrderField3 = "";
            AdditionalOrderField4 = "";
            AdditionalOrderField5 = "";
            OrderMessage = "";
            CustomerData = new CustomerData();
            AdditionalCost = new AdditionalCost();
            Article = new List<Article>();
        }

        /// <summary>
        /// The Order values set the output sequence, so a new element needs its own number, and
        /// renumbering changes the XML produced.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "BestellnummerShop", Order = 0)]
        public string OrderNumber { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "Bestelldatum", Order = 1)]
        public string OrderDate { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "Wunschlieferdatum", Order = 2)]
        public string DesiredDeliveryDate { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "Lieferart", Order = 3)]
        public string DeliveryKind { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "Zahlungsart", Order = 4)]
        public string PaymentKind { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "ZusatzfeldBestellung1", Order = 5)]
        public string AdditionalOrderField1 { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "ZusatzfeldBestellung2", Order = 6)]
        public string AdditionalOrderField2 { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "ZusatzfeldBestellung3", Order = 7)]
        public string AdditionalOrderField3 { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "ZusatzfeldBestellung4", Order = 8)]
        public string AdditionalOrderField4 { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "ZusatzfeldBestellung5", Order = 9)]
        public string AdditionalOrderField5 { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "AnmerkungenBestellung", Order = 10)]
        public string OrderMessage { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "Kundendaten", Order = 11)]
        public CustomerData CustomerData { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "Zuschlagkosten", Order = 12)]
        public AdditionalCost AdditionalCost { get; set; }
        /// <summary>
        /// With XmlElement rather than XmlArray, each article becomes its own BestellArtikel
        /// element directly inside the order, with no wrapper; an empty list writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "BestellArtikel", Order = 13)]
        public List<Article> Article { get; set; }
    }

}
