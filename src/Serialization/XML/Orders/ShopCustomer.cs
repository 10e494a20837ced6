// ReSharper disable once CheckNamespace
namespace de.welrotix.ShopConnector.Serialization.XML.Orders
{
    /// <summary>
    /// The customer of an order, written as Kunde. The whole name goes into PersonNachname.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(EbayCustomer))]
    public class ShopCustomer
    {
        /// <summary>
        /// Defaults of "" keep all eight elements in the output, and a derived EbayCustomer runs
        /// this constructor too; when written through NoTypeAttributeXmlWriter, the xsi:type that
        /// XmlInclude brings is left out.
        /// </summary>
        public ShopCustomer()
        {
            Name = "";
            Street = "";
            PostalCode = "";
            Location = "";
            CountryCode = "";
            Country = "";
            Mail = "";
            Phone = "";
        }
        /// <summary>
        /// These names have no prefix, unlike DeliveryData and PaymentData, which repeat these
        /// fields under abweichendLieferung and abweichendRechnung names.
        /// </summary>
        [System.Xml.Serialization.XmlElement("PersonNachname")]
        public string Name { get; set; }
        [System.Xml.Serialization.XmlElement("Strasse")]
        public string Street { get; set; }
        [System.Xml.Serialization.XmlElement("Postleitzahl")]
        public string PostalCode { get; set; }
        [System.Xml.Serialization.XmlElement("Ort")]
        public string Location { get; set; }
        [System.Xml.Serialization.XmlElement("Laendercode")]
        public string CountryCode { get; set; }
        [System.Xml.Serialization.XmlElement("Land")]
        public string Country { get; set; }
        [System.Xml.Serialization.XmlElement("Email")]
        public string Mail { get; set; }
        [System.Xml.Serialization.XmlElement("Telefon")]
        public string Phone { get; set; }
    }
}
