// ReSharper disable once CheckNamespace
namespace de.welrotix.ShopConnector.Serialization.XML.Orders
{
    /// <summary>
    /// Customer block of an order, written as Kundendaten: the customer, the delivery and billing
    /// addresses and the freight cost, in the order of the order files.
    /// </summary>
    public class CustomerData
    {
        /// <summary>
        /// Only the freight cost is created here; the addresses stay null until they are set.
        /// </summary>
        public CustomerData()
        {
            FreightCost = new FreightCost();
        }
        [System.Xml.Serialization.XmlElement("Kunde")]
        public ShopCustomer Customer { get; set; }
        [System.Xml.Serialization.XmlElement("AbweichendLieferung")]
        public DeliveryData DeliveryData { get; set; }
        [System.Xml.Serialization.XmlElement("AbweichendRechnung")]
        public PaymentData PaymentData { get; set; }
        [System.Xml.Serialization.XmlElement("Frachtkosten")]
        public FreightCost FreightCost { get; set; }
    }
}
