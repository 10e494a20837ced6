// ReSharper disable once CheckNamespace
namespace de.welrotix.ShopConnector.Serialization.XML.Orders
{
    /// <summary>
    /// The billing address of an order, written as AbweichendRechnung.
    /// </summary>
    public class PaymentData
    {
        /// <summary>
        /// As in DeliveryData, each string starts as "" so XmlSerializer writes every element,
        /// empty when unset, instead of leaving null ones out. There is no phone field, so a
        /// billing block has seven elements.
        /// </summary>
        public PaymentData()
        {
            Name = "";
            Street = "";
            PostalCode = "";
            Location = "";
            CountryCode = "";
            Country = "";
            Mail = "";
        }
        /// <summary>
        /// The element names carry the abweichendRechnung prefix and match DeliveryData field for
        /// field, phone aside; renaming an attribute changes the element the order file holds.
        /// </summary>
        [System.Xml.Serialization.XmlElement("abweichendRechnungPersNachname")]
        public string Name { get; set; }
        [System.Xml.Serialization.XmlElement("abweichendRechnungStrasse")]
        public string Street { get; set; }
        [System.Xml.Serialization.XmlElement("abweichendRechnungPostleitzahl")]
        public string PostalCode { get; set; }
        [System.Xml.Serialization.XmlElement("abweichendRechnungOrt")]
        public string Location { get; set; }
        [System.Xml.Serialization.XmlElement("abweichendRechnungLaendercode")]
        public string CountryCode { get; set; }
        [System.Xml.Serialization.XmlElement("abweichendRechnungLand")]
        public string Country { get; set; }
        [System.Xml.Serialization.XmlElement("abweichendRechnungEmail")]
        public string Mail { get; set; }
    }
}
