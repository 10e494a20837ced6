// ReSharper disable once CheckNamespace
namespace de.welrotix.ShopConnector.Serialization.XML.Orders
{
    /// <summary>
    /// One order line, written as BestellArtikel. EbayArticle is included so that a list of
    /// Article can hold eBay lines; NoTypeAttributeXmlWriter leaves out the xsi:type this adds.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(EbayArticle))]
    public class Article
    {
        /// <summary>
        /// Empty defaults keep every element present in the output.
        /// </summary>
        public Article()
        {
            Amount = "";
            ArticleDiffPriceGross = "";
            ArticleText = "";
        }
        [System.Xml.Serialization.XmlElement("Menge")]
        public string Amount { get; set; }
        [System.Xml.Serialization.XmlElement("abweichenderEinzelpreisBrutto")]
        public string ArticleDiffPriceGross { get; set; }
        [System.Xml.Serialization.XmlElement("abweichenderArtikeltext")]
        public string ArticleText { get; set; }
    }
}
