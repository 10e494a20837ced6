/*
 * Adds one element, EbayTitel, to an order article; its empty default keeps the element in the
 * output when no title is set.
 */
using System.Runtime.CompilerServices;

// ReSharper disable once CheckNamespace
namespace de.welrotix.ShopConnector.Serialization.XML.Orders
{
    public class EbayArticle : Article
    {
        public EbayArticle()
        {
            EbayTitle = "";
        }
        // ReSharper disable once InconsistentNaming
        [System.Xml.Serialization.XmlElement(ElementName = "EbayTitel")]
        public string EbayTitle { get; set; }
    }
}
