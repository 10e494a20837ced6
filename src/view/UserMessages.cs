/*
 * Collects the German status texts as constants, grouped by job: shop lookup, connection check,
 * orders, article lists, exports, eBay and Amazon. Most jobs have a running text ending in "...",
 * a success text and an error text. Being const, each text is copied into every use at compile
 * time.
 */
namespace de.welrotix.ShopConnector.view
{
    /// <summary>
    /// Status texts that formWorker shows while a job runs. CONNECTION_TO_X_CHECK and
    /// CONNECTION_TO_X_ERROR take the shop name as {0}.
    /// </summary>
    public static class UserMessages
    {
        /// <summary>
        /// Has no placeholder, unlike the two connection texts that follow.
        /// </summary>
        public const string SHOP_NOT_FOUND = "Der gewählte Webshop wurde nicht gefunden.";

        /// <summary>
        /// The {0} slot takes the shop name through string.Format:
        /// string.Format(CONNECTION_TO_X_CHECK, "eBay") gives "Verbindung zu eBay wird geprüft...".
        /// Passing the constant unformatted would show the literal {0}.
        /// </summary>
        public const string CONNECTION_TO_X_CHECK = "Verbindung zu {0} wird geprüft...";
        public const string CONNECTION_TO_X_ERROR = "Es konnte keine Verbindung zu {0} hergestellt werden.";
        public const string CONNECTION_SUCCESS = "Verbindung erfolgreich hergestellt.";

        /// <summary>
        /// Counting open orders has only a running text, with no matching success or error
        /// constant.
        /// </summary>
        public const string GET_OPEN_ORDERS_COUNT = "Anzahl der offenen Bestellungen wird ermittelt...";
        public const string ORDERS_GET = "Bestellungen werden abgeholt...";
        public const string ORDERS_GET_SUCCESS = "Bestellungen wurden erfolgreich abgeholt.";
        public const string ORDERS_GET_ERROR = "Beim Abholen der Bestellungen ist ein Fehler aufgetreten.";
        /// <summary>
        /// Neither success nor error: an order fetch that finds nothing new shows this text.
        /// </summary>
        public const string ORDERS_GET_NOTHING_NEW = "Es liegen keine neuen Bestellungen vor.";
        public const string GET_ORDERS_ERROR = "Die Bestellungen konnten nicht abgeholt werden.";
        public const string ORDER_CHANGE_STATES = "Bestellstatus wird gesetzt...";
        public const string ORDER_CHANGE_STATES_SUCCESS = "Bestellstatus wurde erfolgreich gesetzt.";
        public const string ORDER_CHANGE_STATES_ERROR = "Beim Setzen des Bestellstatus ist ein Fehler aufgetreten.";

        /// <summary>
        /// Fetching the article list and fetching articles each have running, success and error
        /// texts; NO_ARTICLE is a separate outcome for a fetch that finds nothing.
        /// </summary>
        public const string ARTICLELIST_GET = "Artikelliste wird abgeholt...";
        public const string ARTICLELIST_GET_SUCCESS = "Artikelliste wurde erfolgreich abgeholt.";
        public const string ARTICLELIST_GET_ERROR = "Beim Abholen der Artikelliste ist ein Fehler aufgetreten.";
        public const string ARTICLE_GET = "Artikel werden abgeholt...";
        public const string ARTICLE_GET_SUCCESS = "Artikel wurden erfolgreich abgeholt.";
        public const string ARTICLE_GET_ERROR = "Beim Abholen der Artikel ist ein Fehler aufgetreten.";
        public const string NO_ARTICLE = "Es wurden keine Artikel gefunden.";

        /// <summary>
        /// Besides success and error, the exports have outcomes of their own: nothing to transfer,
        /// no price list mapping, and a partial transfer.
        /// </summary>
        public const string ARTICLE_EXPORT = "Artikel werden zum Webshop übertragen...";
        public const string ARTICLE_EXPORT_SUCCESS = "Artikel wurden erfolgreich übertragen.";
        public const string ARTICLE_EXPORT_NO_ARTICLE = "Es sind keine Artikel zum Übertragen vorhanden.";
        public const string ARTICLE_EXPORT_ERROR = "Beim Übertragen der Artikel ist ein Fehler aufgetreten.";
        public const string ARTICLEPRICE_EXPORT = "Artikelpreise werden zum Webshop übertragen...";
        public const string ARTICLEPRICE_EXPORT_SUCCESS = "Artikelpreise wurden erfolgreich übertragen.";
        public const string ARTICLEPRICE_EXPORT_ERROR = "Beim Übertragen der Artikelpreise ist ein Fehler aufgetreten.";
        public const string ARTICLESTOCK_EXPORT = "Lagerbestände werden zum Webshop übertragen...";
        public const string ARTICLESTOCK_EXPORT_SUCCESS = "Lagerbestände wurden erfolgreich übertragen.";
        public const string ARTICLESTOCK_EXPORT_ERROR = "Beim Übertragen der Lagerbestände ist ein Fehler aufgetreten.";
        public const string ARTICLE_PRICE_LIST_EXPORT = "Preislisten werden zum Webshop übertragen...";
        public const string ARTICLE_PRICE_LIST_EXPORT_SUCCESS = "Preislisten wurden erfolgreich übertragen.";
        public const string ARTICLE_PRICE_LIST_EXPORT_ERROR = "Beim Übertragen der Preislisten ist ein Fehler aufgetreten.";
        public const string ARTICLE_PRICE_LIST_EXPORT_NO_MAPPING = "Für die Preislisten wurde keine Zuordnung im Webshop gefunden.";
        public const string ARTICLES_MAY_MISS = "Einige Artikel wurden möglicherweise nicht übertragen.";

        /// <summary>
        /// eBay has only running and success texts here. GetReports shows EBAY_GET_ORDERS with -1
        /// as progress, and its failure text is a literal in that method.
        /// </summary>
        public const string EBAY_GET_ORDERS = "Bestellungen werden von eBay abgeholt...";
        public const string EBAY_GET_ORDERS_SUCCESS = "Bestellungen wurden erfolgreich von eBay abgeholt.";

        /// <summary>
        /// Amazon report schedules and FBA report schedules are set up separately, each with
        /// running, success and error texts; fetching reports has no error constant.
        /// </summary>
        public const string AMAZON_SET_REPORTS = "Berichtszeitpläne werden bei Amazon eingerichtet...";
        public const string AMAZON_SET_REPORTS_SUCCESS = "Berichtszeitpläne wurden bei Amazon eingerichtet.";
        public const string AMAZON_SET_REPORTS_ERROR = "Die Berichtszeitpläne konnten bei Amazon nicht eingerichtet werden.";
        public const string AMAZON_SET_FBA_REPORTS = "FBA-Berichtszeitpläne werden bei Amazon eingerichtet...";
        public const string AMAZON_SET_FBA_REPORTS_SUCCESS = "FBA-Berichtszeitpläne wurden bei Amazon eingerichtet.";
        public const string AMAZON_SET_FBA_REPORTS_ERROR = "Die FBA-Berichtszeitpläne konnten bei Amazon nicht eingerichtet werden.";
        public const string AMAZON_GET_REPORTS = "Berichte werden von Amazon abgeholt...";
        public const string AMAZON_GET_REPORTS_SUCCESS = "Berichte wurden erfolgreich von Amazon abgeholt.";
    }
}
