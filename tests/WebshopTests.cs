/*
 * Runs every ShopService job against a local HTTP server started from the checkout's stubs folder,
 * once per shop family and once per server mode. The server classes pass command-line options that
 * set a login, a password, missing functions or failing answers. xUnit class fixtures keep one
 * server per test class, while WebshopTestBase resets ShopService, registers a status callback and
 * sets package splitting for each test. Jobs write into a fresh temp folder, and the tests read
 * the shop's state back through GetArticles and GetOrders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.Serialization.XML;
using de.welrotix.ShopConnector.Serialization.XML.Orders;
using de.welrotix.ShopConnector.view;
using Xunit;

namespace de.welrotix.ShopConnector.Tests
{
    /// <summary>The web shop stand-in on its seed data: login "shopconnector", no password, import limit 2.</summary>
    public class WebshopStandIn : StandInServer
    {
        public WebshopStandIn() : this("") { }

        /// <summary>
        /// The data folder path is quoted because the checkout root may contain spaces; the options
        /// follow unquoted so each becomes its own argument.
        /// </summary>
        protected WebshopStandIn(string options)
            : base(Path.Combine("stubs", "webshop", "webshop.py"), "\"" + Path.Combine(TestSupport.Root, "stubs", "webshop", "data") + "\" " + options) { }
    }

    /// <summary>The stand-in with a login that is a mail address, as the PHP scripts accept it.</summary>
    public class MailLoginWebshopStandIn : WebshopStandIn
    {
        /// <summary>
        /// Magento2JobTests uses this login to check that the jobs still work with a login that the
        /// HttpClient header check refuses.
        /// </summary>
        public MailLoginWebshopStandIn() : base("--login shop@example.org") { }
    }

    /// <summary>The stand-in with a password (paged packages come encrypted) and without the article list.</summary>
    public class PasswordWebshopStandIn : WebshopStandIn
    {
        /// <summary>
        /// The password makes the server encrypt paged packages; the unsupported option removes the
        /// article-list function so its job can be seen failing.
        /// </summary>
        public PasswordWebshopStandIn() : base("--password geheim --unsupported hole_Artikelliste_fuer_export") { }
    }

    /// <summary>
    /// The stand-in where single calls break: gambio's paging query and the package at offset 2
    /// answer 500, as does the status report for order 100231; the open-order count of the HTTP
    /// modules answers an error text, and the stock package of TS-100 goes unanswered.
    /// </summary>
    public class ErrorAnswerWebshopStandIn : WebshopStandIn
    {
        /// <summary>
        /// Read against the summary above: the number before each colon is the answer status, 0
        /// standing for no answer and 200 for an error text sent as success, and the text after it
        /// selects the request it applies to.
        /// </summary>
        public ErrorAnswerWebshopStandIn()
            : base("--fail 500:shp_system=gambio&sync=paging_informationen --fail 500:offset=2& --fail 500:id=100231 --fail 200:getOpenOrdersCount --fail 200:sync=check_open_orders --fail 0:>TS-100<") { }
    }

    /// <summary>
    /// Shared by the web shop tests: a shop set up through ShopService, the host's status messages,
    /// and the files of one test. The stand-in lives for the test class, so each test reads back
    /// what it needs and changes only its own articles and orders.
    /// </summary>
    public abstract class WebshopTestBase : IDisposable
    {
        protected readonly StandInServer shop;
        protected readonly List<string> statuses = new List<string>();
        /// <summary>
        /// A new temp folder per test instance, so the files of different tests never collide.
        /// </summary>
        private readonly string folder = TestSupport.NewFolder();
        /// <summary>
        /// Kept in a field so the registered delegate stays referenced for the life of the test.
        /// </summary>
        private readonly ShopService.StatusMeldungAnzeigen callback;

        protected WebshopTestBase(StandInServer shop)
        {
            this.shop = shop;
            string ignored;
            // Clears any shop a previous test left behind before the callback and config are set.
            ShopService.DeInit(out ignored);
            // Each status text arrives as a BSTR pointer and is copied into a managed string; the
            // lock lets the job threads and the asserting test share the list.
            callback = text => { lock (statuses) statuses.Add(Marshal.PtrToStringBSTR(text)); };
            ShopService.InitStatusMeldungAnzeigen(callback);
            // Every test starts with splitting on at 100 records per package; tests that need
            // small packages or none override one value afterwards, and the next test's
            // constructor restores both.
            TestSupport.SetGenerellConfig("PackageSplitting", "true");
            TestSupport.SetGenerellConfig("PackageSplittingAmount", "100");
        }

        public void Dispose()
        {
            string ignored;
            // Drops the shop and unregisters the callback, so the next test class starts with
            // neither.
            ShopService.DeInit(out ignored);
            ShopService.DeInitStatusMeldungAnzeigen();
        }

        protected void Init(string erp, string shopName, string login, string password)
        {
            string message;
            // Dropping the current shop first lets a test switch shop family or password mid-test;
            // the asserted 1 also requires the connection check against the server to pass.
            ShopService.DeInit(out message);
            Assert.Equal(1, ShopService.InitShop(erp, shopName, shop.Url, login, password, out message));
        }

        /// <summary>A copy of a sample input: the export jobs write their protocol into it.</summary>
        protected string Input(string name)
        {
            // The copy goes into the test's folder because the export jobs write their protocol
            // into the input file, which would otherwise change the shared sample.
            string path = Output(name);
            File.Copy(TestSupport.Data(Path.Combine("webshop", name)), path);
            return path;
        }

        protected string Output(string name)
        {
            return Path.Combine(folder, name);
        }

        protected static Dictionary<string, XElement> Rows(string file)
        {
            // Keys the rows by the shop's article number; ToDictionary throws on a duplicate
            // number, so a job that writes an article twice fails here.
            return XDocument.Load(file).Root.Elements("row").ToDictionary(r => (string)r.Element("ArtikelnummerWebshop"));
        }

        protected static string Field(Dictionary<string, XElement> rows, string number, string field)
        {
            // Throws KeyNotFoundException when the article is missing and returns null when only
            // the field is.
            return (string)rows[number].Element(field);
        }

        /// <summary>What the shop holds now, read back through GetArticles.</summary>
        protected Dictionary<string, XElement> ArticlesInShop()
        {
            // A fresh file name on each call keeps several read-backs within one test apart.
            string message, file = Output(Guid.NewGuid().ToString("N") + ".xml");
            Assert.Equal(1, ShopService.GetArticles(file, out message));
            return Rows(file);
        }

        protected List<string> OpenOrders()
        {
            string message, file = Output(Guid.NewGuid().ToString("N") + ".xml");
            // The return value is not checked; if no file is written, the Load below throws
            // instead. The list holds the order numbers in document order.
            ShopService.GetOrders(file, out message);
            return XDocument.Load(file).Descendants("BestellnummerShop").Select(n => n.Value).ToList();
        }

        protected static void AssertProtocol(string file, string status, string total, string done)
        {
            // Reads the protocol block the export job wrote into its input file: the status plus
            // the total and transferred record counts, all compared as text.
            XElement protocol = XDocument.Load(file).Root.Element("Exportprotokoll");
            Assert.Equal(status, (string)protocol.Element("Export_Status"));
            Assert.Equal(total, (string)protocol.Element("Anzahl_Datensaetze_Gesamt"));
            Assert.Equal(done, (string)protocol.Element("Anzahl_Datensaetze_Erfolgreich_Uebergeben"));
        }
    }

    /// <summary>
    /// Each job once for one shop family, through ShopService as the host calls it, against the
    /// stand-in; the derived classes name the family.
    /// </summary>
    public abstract class WebshopJobTests<TStandIn> : WebshopTestBase, IClassFixture<TStandIn> where TStandIn : StandInServer
    {
        /// <summary>
        /// The ERP name given to InitShop; the connection test also tries the other of the two
        /// names.
        /// </summary>
        protected abstract string Erp { get; }
        /// <summary>The shop system as the host names it, before InitShop maps it.</summary>
        protected abstract string ShopName { get; }
        /// <summary>
        /// Derived classes override this when their server fixture expects another login.
        /// </summary>
        protected virtual string Login => "shopconnector";

        protected WebshopJobTests(TStandIn shop) : base(shop)
        {
            // Runs after the base constructor has reset ShopService, so each test begins connected
            // to the derived class's shop family.
            Init(Erp, ShopName, Login, "");
        }

        [Fact]
        public void InitShop_maps_the_host_name_and_checks_the_connection_under_both_erp_paths()
        {
            string message;
            ShopService.DeInit(out message);
            // A login the server does not know must fail with the connection message and not with
            // the shop-not-found one.
            Assert.Equal(-1, ShopService.InitShop(Erp, ShopName, shop.Url, "fremd", "", out message));
            Assert.Equal("Es konnte keine Verbindung zum Webshop hergestellt werden. Bitte kontrollieren Sie Ihre Einstellungen", message);

            ShopService.DeInit(out message);
            // Swaps mb and orgamax, so the same shop name must also be accepted under the other
            // ERP; an empty message marks success.
            Assert.Equal(1, ShopService.InitShop(Erp == "mb" ? "orgamax" : "mb", ShopName, shop.Url, Login, "", out message));
            Assert.Equal("", message);
        }

        [Fact]
        public void GetUnimportedOrdersCount_counts_the_open_orders()
        {
            string message;
            int count = ShopService.GetUnimportedOrdersCount(out message);

            // Zero would pass a count that never reached the shop, so it is ruled out before the
            // count is compared with the orders GetOrders lists.
            Assert.NotEqual(0, count);
            Assert.Equal(OpenOrders().Count, count);
        }

        [Fact]
        public void GetOrders_writes_the_open_orders()
        {
            string message, file = Output("orders.xml");
            Assert.Equal(1, ShopService.GetOrders(file, out message));

            // Single throws on a missing or doubled order, so order 100232 must appear exactly
            // once in the file.
            XElement order = XDocument.Load(file).Descendants("Bestellvorgang").Single(o => (string)o.Element("BestellnummerShop") == "100232");
            Assert.Equal("Beispiel", (string)order.Descendants("PersonNachname").Single());
            // The item numbers are compared in file order.
            Assert.Equal(new[] { "TS-200", "BU-010" }, order.Descendants("ArtikelnummerShop").Select(n => n.Value));
        }

        [Fact]
        public void GetWebshopArticleList_writes_number_and_name_of_each_article()
        {
            string message, file = Output("list.xml");
            Assert.Equal(1, ShopService.GetWebshopArticleList(file, out message));

            Dictionary<string, XElement> rows = Rows(file);
            Assert.Equal("Taschenbuch Gärtnern", Field(rows, "BU-010", "Artikelbeschreibung"));
            Assert.Equal("Geschenkgutschein 50 EUR", Field(rows, "GS-050", "Artikelbeschreibung"));
        }

        [Fact]
        public void GetArticles_writes_the_articles_of_the_shop()
        {
            // Turns splitting off so this test reads all articles in one answer;
            // XtCommerceJobTests covers the paged path.
            TestSupport.SetGenerellConfig("PackageSplitting", "false");
            Dictionary<string, XElement> rows = ArticlesInShop();

            Assert.Equal("Taschenbuch Gärtnern", Field(rows, "BU-010", "Artikelbeschreibung"));
            // Prices come back as text with a dot and two decimals, so 9.9 would not match.
            Assert.Equal("9.90", Field(rows, "BU-010", "ArtikelpreisBrutto"));
            Assert.Equal("Geschenkgutschein 50 EUR", Field(rows, "GS-050", "Artikelbeschreibung"));
        }

        [Fact]
        public void SetArticles_sends_the_articles_and_the_shop_holds_them()
        {
            string message, file = Input("articles.xml");
            Assert.Equal(1, ShopService.SetArticles(file, out message));

            // The sample holds three articles; the protocol must count three sent and three taken.
            AssertProtocol(file, "SUCCESS", "3", "3");
            // The read-back goes through GetArticles, so the test covers both directions of the
            // transfer.
            Dictionary<string, XElement> rows = ArticlesInShop();
            Assert.Equal("Stofftasche Größe M", Field(rows, "NEU-1", "Artikelbeschreibung"));
            Assert.Equal("T-Shirt Bio-Baumwolle", Field(rows, "TS-100", "Artikelbeschreibung"));
        }

        [Fact]
        public void SetArticlePrices_sends_the_prices_and_the_shop_holds_them()
        {
            string message, file = Input("prices.xml");
            // The prices sample holds two articles, both of which must be counted as taken.
            Assert.Equal(1, ShopService.SetArticlePrices(file, out message));

            AssertProtocol(file, "SUCCESS", "2", "2");
            Dictionary<string, XElement> rows = ArticlesInShop();
            Assert.Equal("34.99", Field(rows, "TS-200", "ArtikelpreisBrutto"));
            Assert.Equal("8.50", Field(rows, "KA-001", "ArtikelpreisBrutto"));
        }

        [Fact]
        public void SetStockValues_sends_the_stock_and_the_shop_holds_it()
        {
            string message, file = Input("stock.xml");
            Assert.Equal(1, ShopService.SetStockValues(file, out message));

            AssertProtocol(file, "SUCCESS", "2", "2");
            Dictionary<string, XElement> rows = ArticlesInShop();
            // Zero stock must come back as the text 0 and not as an empty or missing field.
            Assert.Equal("37", Field(rows, "TS-100", "LagerBestandAktuell"));
            Assert.Equal("0", Field(rows, "BU-010", "LagerBestandAktuell"));
        }

        [Fact]
        public void SetOrderStatus_marks_the_orders_of_the_file_done()
        {
            string message;
            // The test expects 100231 and 100233 to be marked done, while 100232 stays open to
            // show that the job touches only the orders it is given.
            Assert.Equal(1, ShopService.SetOrderStatus(Input("order_status.xml"), out message));

            List<string> open = OpenOrders();
            Assert.DoesNotContain("100231", open);
            Assert.DoesNotContain("100233", open);
            Assert.Contains("100232", open);
        }

        [Fact]
        public void SetPriceLists_answers_not_implemented_and_sends_nothing()
        {
            string message, file = Input("prices.xml");
            // The call still answers 1; the unsupported state shows only in the message and the
            // status list, and the input file gets no protocol.
            Assert.Equal(1, ShopService.SetPriceLists(file, out message));

            Assert.Equal("Der von Ihnen gewählte Webshop unterstützt diese Funktion nicht.", message);
            Assert.Null(XDocument.Load(file).Root.Element("Exportprotokoll"));
            lock (statuses) Assert.Contains(UserMessages.ARTICLE_PRICE_LIST_EXPORT_NO_MAPPING, statuses);
        }

        [Fact]
        public void FunctionSupported_tells_the_jobs_from_the_ones_not_implemented()
        {
            string message;
            Assert.Equal(1, ShopService.FunctionSupported("SetArticles", out message));
            Assert.Equal(1, ShopService.FunctionSupported("GetWebshopArticleList", out message));

            // Only an answer below 1 is required, so 0 for unsupported and -1 for an error both
            // pass.
            Assert.True(ShopService.FunctionSupported("SetzeBestellstatusVonOrderID", out message) < 1);
        }

        [Fact]
        public void GetArticles_into_a_missing_folder_is_reported_as_an_error()
        {
            string message;
            // The folder in this path is never created, so writing the result must fail and be
            // reported through the status callback; the return value is not checked.
            ShopService.GetArticles(Output(Path.Combine("fehlt", "articles.xml")), out message);

            lock (statuses) Assert.Contains(UserMessages.ARTICLE_GET_ERROR, statuses);
            lock (statuses) Assert.DoesNotContain(UserMessages.ARTICLE_GET_SUCCESS, statuses);
        }
    }

    /// <summary>A PHP-bridge shop (xt:commerce over PHPFileConnector) for the ERP "mb".</summary>
    public class XtCommerceJobTests : WebshopJobTests<WebshopStandIn>
    {
        protected override string Erp => "mb";
        protected override string ShopName => "xt:commerce 4";

        public XtCommerceJobTests(WebshopStandIn shop) : base(shop) { }

        [Fact]
        public void GetArticles_in_packages_holds_every_article_of_the_shop()
        {
            // A package size of 2 makes GetArticles fetch the seed articles in several pages,
            // while the article list gives the full set of numbers to compare against.
            TestSupport.SetGenerellConfig("PackageSplittingAmount", "2");
            string message, list = Output("list.xml");
            ShopService.GetWebshopArticleList(list, out message);

            // Both key sets are sorted, so the comparison ignores order and catches any article
            // the paging loses.
            Assert.Equal(Rows(list).Keys.OrderBy(k => k), ArticlesInShop().Keys.OrderBy(k => k));
        }

        [Fact]
        public void A_ROLLBACK_answer_is_written_to_the_file_and_the_shop_takes_nothing()
        {
            // Each input holds records the server rejects: an article without a number, and prices
            // and stock for unknown articles. The whole package must be rolled back, so each
            // protocol counts zero transferred.
            string message, articles = Input("articles_without_number.xml"), prices = Input("prices_unknown_article.xml"), stock = Input("stock_unknown_article.xml");
            ShopService.SetArticles(articles, out message);
            ShopService.SetArticlePrices(prices, out message);
            ShopService.SetStockValues(stock, out message);

            AssertProtocol(articles, "ROLLBACK", "2", "0");
            AssertProtocol(prices, "ROLLBACK", "2", "0");
            AssertProtocol(stock, "ROLLBACK", "1", "0");
            lock (statuses) Assert.Contains(UserMessages.ARTICLESTOCK_EXPORT_ERROR, statuses);
            // The read-back confirms the rollback: the new article of the rejected package is
            // absent, and the price from the rejected prices file was not applied.
            Dictionary<string, XElement> rows = ArticlesInShop();
            Assert.False(rows.ContainsKey("NEU-3"));
            Assert.NotEqual("1.00", Field(rows, "KA-001", "ArtikelpreisBrutto"));
        }

        [Theory]
        [InlineData("ecodoo")]
        [InlineData("koobi")]
        public void FunctionSupported_on_ecodoo_and_koobi_only_asks_the_shop(string shopName)
        {
            // Switches this test to the named shop family on the same server.
            Init("mb", shopName, "shopconnector", "");
            string message, file = Output("orders.xml");
            ShopService.GetOrders(file, out message);
            string orders = File.ReadAllText(file);
            int open = OpenOrders().Count;
            // The second run overwrites the file; comparing it with the first shows that fetching
            // orders marks none as imported, and the count after the queries shows that
            // FunctionSupported changed nothing in the shop.
            ShopService.GetOrders(file, out message);

            // Each of these must be reported as supported on both families.
            foreach (string function in new[] { "SetOrderStatus", "SetArticles", "SetArticlePrices", "SetStockValues", "GetOrders", "GetArticles", "GetWebshopArticleList" })
                Assert.Equal(1, ShopService.FunctionSupported(function, out message));

            Assert.Equal(orders, File.ReadAllText(file));
            Assert.Equal(open, OpenOrders().Count);
        }

        [Fact]
        public void A_missing_input_file_sends_nothing()
        {
            string message;
            int open = OpenOrders().Count;
            // A missing input file still answers 1; the test expects nothing sent and no file
            // created at that path.
            Assert.Equal(1, ShopService.SetArticles(Output("fehlt.xml"), out message));
            Assert.Equal(1, ShopService.SetOrderStatus(Output("fehlt.xml"), out message));

            Assert.False(File.Exists(Output("fehlt.xml")));
            Assert.Equal(open, OpenOrders().Count);
            // Without an input, no success status may be reported for the order states.
            lock (statuses) Assert.DoesNotContain(UserMessages.ORDER_CHANGE_STATES_SUCCESS, statuses);
        }
    }

    // ---- The PHP transfer and the file helpers (CipherUtility, IniFileSucher, XMLFileRepair, XmlSaver)

    /// <summary>Paged packages of the PHP bridge come encrypted with the password; what they hold comes back whole.</summary>
    public class PagedPackageTransferTests : WebshopTestBase, IClassFixture<PasswordWebshopStandIn>
    {
        public PagedPackageTransferTests(PasswordWebshopStandIn shop) : base(shop) { }

        [Fact]
        public void GetArticles_in_encrypted_packages_keeps_the_line_breaks_of_a_text()
        {
            // Package size 2 pages the upload and read-back, and the password makes the server
            // encrypt each package, so the read-back goes through decryption.
            TestSupport.SetGenerellConfig("PackageSplittingAmount", "2");
            Init("orgamax", "Gambio GX2", "shopconnector", "geheim");
            string message, file = Output("zeilen.xml");
            // The note holds a bare \n line break, which must survive the upload and the encrypted
            // paged download unchanged.
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<Artikelexport>\n  <row>\n    <ArtikelnummerWebshop>ZEILEN-1</ArtikelnummerWebshop>\n" +
                "    <Artikelbeschreibung>Teedose</Artikelbeschreibung>\n    <Anmerkungen>Zeile eins\nZeile zwei</Anmerkungen>\n  </row>\n</Artikelexport>\n");
            Assert.Equal(1, ShopService.SetArticles(file, out message));

            Assert.Equal("Zeile eins\nZeile zwei", Field(ArticlesInShop(), "ZEILEN-1", "Anmerkungen"));
        }
    }

    /// <summary>The helpers no job reaches with plain input, called as the program calls them.</summary>
    public class FileHelperTests
    {
        private readonly string folder = TestSupport.NewFolder();

        [Fact]
        public void GetValueFromIni_takes_the_key_itself_and_not_one_that_begins_with_it()
        {
            string ini = Path.Combine(folder, "shop.ini");
            // PfadAlt comes first and starts with Pfad, so a prefix match would return C:\alt.
            File.WriteAllText(ini, "[Shop]\nPfadAlt=C:\\alt\nPfad=C:\\neu\n");

            Assert.Equal("C:\\neu", IniFileSucher.GetValueFromIni("Shop", "Pfad", ini));
        }

        [Fact]
        public void XMLFileRepair_escapes_a_bare_ampersand_and_keeps_the_character_references()
        {
            string xml = Path.Combine(folder, "report.xml");
            // A bare ampersand next to hexadecimal, decimal and named references, one of them
            // above U+FFFF and so needing a surrogate pair. After the repair the file must parse,
            // with the references resolved by the XML reader and the bare ampersand kept as text.
            File.WriteAllText(xml, "<Report>\n<Name>Brot & Butter &#x41; &#9; &#128512; &amp;</Name>\n</Report>\n");

            // The constructor alone rewrites the file in place.
            new XMLFileRepair(xml);

            Assert.Equal("Brot & Butter A \t \U0001F600 &", XDocument.Load(xml).Root.Element("Name").Value);
        }

        [Fact]
        public void XmlSaver_lets_go_of_the_file_when_it_cannot_write_the_data()
        {
            string file = Path.Combine(folder, "orders.xml");
            // The test expects an EbayOrder in a list of object to fail to write, so Save answers
            // -1.
            Assert.Equal(-1, new XmlSaver<object>().Save(new List<object> { new EbayOrder() }, file, "OrderNotification"));

            // Writing the same path succeeds only if Save closed its handle; an open handle would
            // throw IOException here and fail the test.
            File.WriteAllText(file, "frei");
        }
    }

    /// <summary>magento2 over its HTTP module, ERP "orgamax", with a login the header check of HttpClient refuses.</summary>
    public class Magento2JobTests : WebshopJobTests<MailLoginWebshopStandIn>
    {
        protected override string Erp => "orgamax";
        protected override string ShopName => "Magento 2";
        /// <summary>
        /// The login this class's server fixture expects.
        /// </summary>
        protected override string Login => "shop@example.org";

        public Magento2JobTests(MailLoginWebshopStandIn shop) : base(shop) { }

        [Fact]
        public void A_missing_input_file_is_reported_as_an_export_error()
        {
            string message;
            // Both jobs get a path that does not exist; each must report its own export error
            // status.
            ShopService.SetArticles(Output("fehlt.xml"), out message);
            ShopService.SetStockValues(Output("fehlt.xml"), out message);

            lock (statuses) Assert.Contains(UserMessages.ARTICLE_EXPORT_ERROR, statuses);
            lock (statuses) Assert.Contains(UserMessages.ARTICLESTOCK_EXPORT_ERROR, statuses);
        }

        [Fact]
        public void The_exports_in_packages_report_each_package()
        {
            string message;
            ShopService.SetArticles(Input("articles.xml"), out message);
            ShopService.SetStockValues(Input("stock.xml"), out message);

            // At 100 records per package each sample fits in one package; the stock export puts
            // its own prefix before the same package text.
            lock (statuses) Assert.Contains("Upload von Paket: 1 von 1", statuses);
            lock (statuses) Assert.Contains("Lagerbestandsexport - Upload von Paket: 1 von 1", statuses);
        }

        [Fact]
        public void GetArticles_keeps_a_y_with_diaeresis()
        {
            string message, file = Output("ypsilon.xml");
            // The description holds ÿ (U+00FF), which must come back unchanged from the round
            // trip.
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Artikelexport><row><ArtikelnummerWebshop>YP-1</ArtikelnummerWebshop><Artikelbeschreibung>Stadtplan L'Haÿ-les-Roses</Artikelbeschreibung></row></Artikelexport>");
            Assert.Equal(1, ShopService.SetArticles(file, out message));

            Assert.Equal("Stadtplan L'Haÿ-les-Roses", Field(ArticlesInShop(), "YP-1", "Artikelbeschreibung"));
        }
    }

    /// <summary>shopware4 over its plugin, ERP "mb"; the plugin's import limit 2 makes GetArticles page.</summary>
    public class Shopware4JobTests : WebshopJobTests<WebshopStandIn>
    {
        protected override string Erp => "mb";
        protected override string ShopName => "Shopware 4";

        public Shopware4JobTests(WebshopStandIn shop) : base(shop) { }

        [Fact]
        public void GetArticles_in_packages_needs_no_worker()
        {
            string error = "";
            // The result path is saved in the user settings before the shop class is called
            // directly, outside ShopService.
            new Properties.Settings { WEBSERVICE_RESULT_FILEPATH = Output("articles.xml") }.Save();

            // With the plugin's import limit of 2 this call pages; 1 is the expected result, and
            // the error text is not read.
            Assert.Equal(1, new model.shops.shopware.shopware4().HoleArtikelVomShop(ref error));
            Assert.Equal("Taschenbuch Gärtnern", Field(Rows(Output("articles.xml")), "BU-010", "Artikelbeschreibung"));
        }
    }

    /// <summary>The branches that rest on the stand-in's password and on a function it lacks.</summary>
    public class WebshopPasswordTests : WebshopTestBase, IClassFixture<PasswordWebshopStandIn>
    {
        public WebshopPasswordTests(PasswordWebshopStandIn shop) : base(shop) { }

        [Fact]
        public void GetArticles_reads_paged_packages_with_the_password_and_unpaged_ones_as_they_are()
        {
            TestSupport.SetGenerellConfig("PackageSplittingAmount", "2");
            // The same articles must come back three ways: paged and encrypted, unpaged, and
            // through the plugin family with the same password.
            Init("orgamax", "Gambio GX2", "shopconnector", "geheim");
            Dictionary<string, XElement> paged = ArticlesInShop();
            TestSupport.SetGenerellConfig("PackageSplitting", "false");
            Dictionary<string, XElement> unpaged = ArticlesInShop();
            Init("mb", "Shopware 4", "shopconnector", "geheim");
            Dictionary<string, XElement> plugin = ArticlesInShop();

            foreach (var rows in new[] { paged, unpaged, plugin })
            {
                // The test expects all five articles in each of the three reads.
                Assert.Equal(5, rows.Count);
                Assert.Equal("Taschenbuch Gärtnern", Field(rows, "BU-010", "Artikelbeschreibung"));
                Assert.Equal("Geschenkgutschein 50 EUR", Field(rows, "GS-050", "Artikelbeschreibung"));
            }
        }

        [Fact]
        public void A_function_the_shop_lacks_is_reported_and_its_job_writes_nothing()
        {
            Init("mb", "xtcommerce", "shopconnector", "geheim");
            string message, file = Output("list.xml");

            // 0 and not -1: the shop answers, but without the function.
            Assert.Equal(0, ShopService.FunctionSupported("GetWebshopArticleList", out message));
            ShopService.GetWebshopArticleList(file, out message);

            // The job must not create its output file when the function is absent.
            Assert.False(File.Exists(file));
            lock (statuses) Assert.Contains(UserMessages.ARTICLELIST_GET_ERROR, statuses);
        }
    }

    /// <summary>What the jobs make of a shop where single calls break (see ErrorAnswerWebshopStandIn).</summary>
    public class WebshopErrorAnswerTests : WebshopTestBase, IClassFixture<ErrorAnswerWebshopStandIn>
    {
        public WebshopErrorAnswerTests(ErrorAnswerWebshopStandIn shop) : base(shop) { }

        [Fact]
        public void GetArticles_without_readable_paging_information_fetches_all_at_once()
        {
            // On this family the paging query answers 500, and the job is expected to fall back to
            // one unpaged request.
            Init("orgamax", "Gambio GX2", "shopconnector", "");
            Dictionary<string, XElement> rows = ArticlesInShop();

            Assert.Equal("Taschenbuch Gärtnern", Field(rows, "BU-010", "Artikelbeschreibung"));
            Assert.Equal("Geschenkgutschein 50 EUR", Field(rows, "GS-050", "Artikelbeschreibung"));
        }

        [Fact]
        public void GetArticles_with_a_failing_package_is_reported_as_an_error()
        {
            // Size 2 makes a package start at offset 2, which the server answers with 500.
            TestSupport.SetGenerellConfig("PackageSplittingAmount", "2");
            Init("mb", "xt:commerce 4", "shopconnector", "");
            string message;
            ShopService.GetArticles(Output("articles.xml"), out message);

            lock (statuses) Assert.Contains(UserMessages.ARTICLE_GET_ERROR, statuses);
            lock (statuses) Assert.DoesNotContain(UserMessages.ARTICLE_GET_SUCCESS, statuses);
        }

        [Fact]
        public void SetOrderStatus_reports_the_orders_after_a_failing_one()
        {
            Init("mb", "xt:commerce 4", "shopconnector", "");
            string message;
            // Order 100231 gets a 500 answer, and 100233, which follows it, must still be marked
            // done.
            ShopService.SetOrderStatus(Input("order_status.xml"), out message);

            Assert.DoesNotContain("100233", OpenOrders());
        }

        [Theory]
        [InlineData("Magento 2")]
        [InlineData("Shopware 4")]
        [InlineData("xt:commerce 4")]
        public void GetUnimportedOrdersCount_reports_an_error_text_as_an_error(string shopName)
        {
            // Each family's open-order query answers an error text with status 200; the count must
            // be -1 and not a number read from that text.
            Init("mb", shopName, "shopconnector", "");
            string message;

            Assert.Equal(-1, ShopService.GetUnimportedOrdersCount(out message));
        }

        [Fact]
        public void SetStockValues_counts_the_packages_on_after_an_unanswered_one()
        {
            // One record per package splits the two stock records into two packages; the one
            // holding TS-100 gets no answer, and the status must still reach 2 of 2.
            TestSupport.SetGenerellConfig("PackageSplittingAmount", "1");
            Init("mb", "Shopware 4", "shopconnector", "");
            string message;
            ShopService.SetStockValues(Input("stock.xml"), out message);

            lock (statuses) Assert.Contains("Lagerbestandsexport - Upload von Paket: 2 von 2", statuses);
        }
    }
}
