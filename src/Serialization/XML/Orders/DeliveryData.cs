// ReSharper disable once CheckNamespace
namespace de.welrotix.ShopConnector.Serialization.XML.Orders
{
    /// <summary>
    /// The delivery address of an order, written as AbweichendLieferung.
    /// </summary>
    public class DeliveryData
    {
        /// <summary>
        /// Every string starts as "" rather than null, because XmlSerializer leaves out an element
        /// whose string property is null; with these defaults all eight elements are written, as
        /// empty elements when nothing is set.
        /// </summary>
        public DeliveryData()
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
        /// Each element name here starts with abweichendLieferung, while ShopCustomer writes the
        /// same fields without a prefix; the elements follow the order of the properties below,
        /// Name first.
        /// </summary>
        [System.Xml.Serialization.XmlElement("abweichendLieferungPersNachname")]
        public string Name { get; set; }
        [System.Xml.Serialization.XmlElement("abweichendLieferungStrasse")]
        public string Street { get; set; }
        [System.Xml.Serialization.XmlElement("abweichendLieferungPostleitzahl")]
        public string PostalCode { get; set; }
        [System.Xml.Serialization.XmlElement("abweichendLieferungOrt")]
        public string Location { get; set; }
        [System.Xml.Serialization.XmlElement("abweichendLieferungLaendercode")]
        public string CountryCode { get; set; }
        [System.Xml.Serialization.XmlElement("abweichendLieferungLand")]
        public string Country { get; set; }
        [System.Xml.Serialization.XmlElement("abweichendLieferungEmail")]
        public string Mail { get; set; }
        [System.Xml.Serialization.XmlElement("abweichendLieferungTelefon")]
        public string Phone { get; set; }
    }
}
