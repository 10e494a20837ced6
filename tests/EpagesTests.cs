/*
 * Runs the ePages and strato jobs of ShopService against a local ePages server process started for
 * each test from stubs/epages, and checks both what the jobs return and what the server's store
 * holds afterwards. EpagesShop starts that process with a seed file and a store file, and reads
 * the store back through the JSON-to-XML reader, so every assertion sees the shop's data as XML
 * elements. EpagesTests initialises the shop through ShopService and copies sample export files
 * into its folder, because the jobs append a protocol to them. It also collects status texts
 * through the registered callback and, on disposal, resets the general and strato settings its
 * tests change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Linq;
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.model.container;
using Xunit;

namespace de.welrotix.ShopConnector.Tests
{
    /// <summary>
    /// The ePages stand-in (stubs/epages) on a free port with a fresh store from its data.json; the
    /// store is written to a file after every change, so tests can read what the shop now holds.
    /// </summary>
    sealed class EpagesShop : StandInServer
    {
        /// <summary>
        /// The JSON file the server rewrites after each change; Items reads it again on every call.
        /// </summary>
        private readonly string storeFile;

        /// <summary>
        /// The script gets the quoted seed path, then --save followed by the quoted store path.
        /// </summary>
        private EpagesShop(string storeFile, string seed)
            : base(Path.Combine("stubs", "epages", "epages.py"), "\"" + seed + "\" --save \"" + storeFile + "\"")
        {
            this.storeFile = storeFile;
        }

        /// <summary>
        /// The default seed is the server's own data.json, and the store goes into a new folder.
        /// </summary>
        public EpagesShop() : this(Path.Combine(TestSupport.NewFolder(), "store.json"), Path.Combine(TestSupport.Root, "stubs", "epages", "data.json"))
        {
        }

        /// <summary>The stand-in seeded from tests/data/epages/&lt;seed&gt; instead of its data.json.</summary>
        public EpagesShop(string seed) : this(Path.Combine(TestSupport.NewFolder(), "store.json"), TestSupport.Data(Path.Combine("epages", seed)))
        {
        }

        /// <summary>The product with this alias as the shop holds it now.</summary>
        public XElement Product(string alias)
        {
            // Single throws when no product, or more than one, carries the alias.
            return Items("Products").Single(p => (string)p.Element("Alias") == alias);
        }

        public XElement[] Items(string kind)
        {
            // The JSON reader turns each object member into an element named by its key and each
            // array entry into an item element, so Items("Products") returns the entries of the
            // Products array.
            using (var reader = JsonReaderWriterFactory.CreateJsonReader(File.ReadAllBytes(storeFile), XmlDictionaryReaderQuotas.Max))
            {
                return XElement.Load(reader).Element(kind).Elements("item").ToArray();
            }
        }
    }

    /// <summary>
    /// The ePages and strato jobs as the host runs them through ShopService, against the ePages
    /// stand-in. Its seed: products A-1000 (catalog Tassen) and B-2000 (catalog Getraenke, with
    /// deposit), price list Haendler, and orders 1001 (open), 1002 (cancelled), 1003 (in process).
    /// </summary>
    public class EpagesTests : IDisposable
    {
        /// <summary>
        /// Login path of the shop user; the matching password is geheim, and InitShop refuses
        /// falsch.
        /// </summary>
        const string Login = "/Shops/DemoShop/Users/admin";
        /// <summary>
        /// Not readonly, because tests that need another seed dispose this server and replace it.
        /// </summary>
        private EpagesShop shop = new EpagesShop();
        /// <summary>
        /// Each test instance gets its own folder for copied inputs and written files.
        /// </summary>
        private readonly string folder = TestSupport.NewFolder();
        private readonly List<string> statuses = new List<string>();
        private readonly ShopService.StatusMeldungAnzeigen callback;

        public EpagesTests()
        {
            string ignored;
            ShopService.DeInit(out ignored);
            callback = text => { lock (statuses) statuses.Add(Marshal.PtrToStringBSTR(text)); };
            ShopService.InitStatusMeldungAnzeigen(callback);
        }

        public void Dispose()
        {
            string ignored;
            ShopService.DeInit(out ignored);
            ShopService.DeInitStatusMeldungAnzeigen();
            shop.Dispose();
            // Puts back the settings these tests change: splitting on, packages of 100, and
            // cancelled strato orders not imported.
            TestSupport.SetGenerellConfig("PackageSplitting", "true");
            TestSupport.SetGenerellConfig("PackageSplittingAmount", "100");
            SetStratoOrderConfig("DoNotImportCancelledOrders", "True");
        }

        private void Init(string shopName = "ePages", string url = null, string login = Login)
        {
            string message;
            // InitShop must return 1; for strato the tests pass a different URL and login from the
            // ePages ones.
            Assert.Equal(1, ShopService.InitShop("mb", shopName, url ?? shop.Url, login, "geheim", out message));
        }

        /// <summary>A copy of a sample input in the test's folder, since the jobs append their protocol to it.</summary>
        private string Copy(string name)
        {
            string copy = Path.Combine(folder, name);
            // Overwrites an earlier copy, so a loop can copy the same input again.
            File.Copy(TestSupport.Data(Path.Combine("epages", name)), copy, true);
            return copy;
        }

        private static XElement Protocol(string file)
        {
            // The jobs append one protocol element per run, so the last one belongs to the run
            // under test.
            return XDocument.Load(file).Root.Elements("Exportprotokoll").Last();
        }

        private static void SetStratoOrderConfig(string key, string value)
        {
            string path = new ConfigFilePath().GetConfigFilePath();
            var document = new XmlDocument();
            document.Load(path);
            // SelectSingleNode returns null when the key is absent, and setting InnerText then
            // throws.
            document.SelectSingleNode("velviFenConfig/shops/strato/order/" + key).InnerText = value;
            document.Save(path);
        }

        [Fact]
        public void InitShop_checks_the_connection_with_the_login()
        {
            string message;
            // A wrong password makes InitShop fail with the connection message.
            Assert.Equal(-1, ShopService.InitShop("mb", "ePages", shop.Url, Login, "falsch", out message));
            Assert.Equal("Es konnte keine Verbindung zum Webshop hergestellt werden. Bitte kontrollieren Sie Ihre Einstellungen", message);

            // A DeInit is needed before the second try.
            ShopService.DeInit(out message);
            Assert.Equal(1, ShopService.InitShop("mb", "ePages", shop.Url, Login, "geheim", out message));
            // FunctionSupported knows CHECKCON and gives -1 for an unknown name.
            Assert.Equal(1, ShopService.FunctionSupported("CHECKCON", out message));
            Assert.Equal(-1, ShopService.FunctionSupported("Unbekannt", out message));
        }

        [Fact]
        public void GetOrders_writes_the_open_orders_with_customer_lines_and_deposit()
        {
            Init();
            string file = Path.Combine(folder, "orders.xml"), message;

            Assert.Equal(1, ShopService.GetOrders(file, out message));

            // Exactly one order is written: of the seed's three, only the open 1001.
            var order = XDocument.Load(file).Root.Elements("Bestellvorgang").Single();
            Assert.Equal("1001", (string)order.Element("BestellnummerShop"));
            Assert.Equal("Bitte beim Nachbarn abgeben", (string)order.Element("AnmerkungenBestellung"));
            Assert.Equal("Paket", (string)order.Element("Lieferart"));
            Assert.Equal("Invoice", (string)order.Element("Zahlungsart"));
            var customer = order.Element("Kundendaten");
            Assert.Equal("K-1001", (string)customer.Element("Kunde").Element("KundennummerWebshop"));
            Assert.Equal("DE", (string)customer.Element("Kunde").Element("Laendercode"));
            Assert.Equal("4.9", (string)customer.Element("Frachtkosten").Element("FrachtkostenBrutto"));
            // Order lines in order: two of A-1000, one of B-2000 and a separate Pfand line for
            // B-2000's deposit.
            Assert.Equal(new[] { "A-1000:2", "B-2000:1", "Pfand:1" },
                order.Elements("BestellArtikel").Select(a => a.Element("ArtikelnummerShop").Value + ":" + a.Element("Menge").Value));
            // The deposit line carries its own gross unit price, 3.3.
            Assert.Equal("3.3", order.Elements("BestellArtikel").Last().Element("abweichenderEinzelpreisBrutto").Value);
        }

        [Fact]
        public void The_strato_login_and_order_filters_decide_which_orders_are_imported()
        {
            // Strato takes the shop URL with /shop.strato/wiso-soap appended, and the shop name
            // DemoShop as login.
            Init("strato", shop.Url + "/shop.strato/wiso-soap", "DemoShop");
            string file = Path.Combine(folder, "orders.xml"), message;
            // With cancelled orders allowed, the cancelled 1002 is imported alongside the open
            // 1001, while 1003, already in process, is not.
            SetStratoOrderConfig("DoNotImportCancelledOrders", "False");

            Assert.Equal(1, ShopService.GetOrders(file, out message));

            Assert.Equal(new[] { "1001", "1002" }, XDocument.Load(file).Root.Elements("Bestellvorgang").Select(o => o.Element("BestellnummerShop").Value));
        }

        [Fact]
        public void SetOrderStatus_stamps_the_orders_of_the_file_so_none_is_open_any_more()
        {
            Init();
            string message;
            // Before the call, one order counts as not imported.
            Assert.Equal(1, ShopService.GetUnimportedOrdersCount(out message));

            Assert.Equal(1, ShopService.SetOrderStatus(TestSupport.Data(Path.Combine("epages", "order_status.xml")), out message));

            var order = shop.Items("Orders").Single(o => (string)o.Element("Alias") == "1001");
            // Both stamps must begin with today's local date in yyyy-MM-dd form.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.StartsWith(today, (string)order.Element("ViewedOn"));
            Assert.StartsWith(today, (string)order.Element("InProcessOn"));
            // After stamping, no order counts as not imported.
            Assert.Equal(0, ShopService.GetUnimportedOrdersCount(out message));
        }

        // ---- Orders abroad, the service clients' answers and errors (seeds under tests/data/epages)

        [Fact]
        public void GetOrders_writes_the_country_codes_of_Russia_Taiwan_Chad_and_the_Faroes_and_ten_digit_account_numbers()
        {
            // The default server is replaced by one seeded from orders_abroad.json before Init, so
            // Init takes the new URL.
            shop.Dispose();
            shop = new EpagesShop("orders_abroad.json");
            Init();
            string file = Path.Combine(folder, "orders.xml"), message;

            Assert.Equal(1, ShopService.GetOrders(file, out message));

            var orders = XDocument.Load(file).Root.Elements("Bestellvorgang").ToDictionary(o => o.Element("BestellnummerShop").Value);
            // For one order, looks up each space-separated element name among all descendants and
            // joins the values with |; Single fails if a name occurs other than once.
            Func<string, string, string> values = (alias, names) => string.Join("|", names.Split(' ')
                .Select(name => orders[alias].Descendants(name).Single().Value));
            // The ten-digit account number keeps every digit, and IBAN and BIC are empty.
            Assert.Equal("RU|Russland|RU|9876543210|37040044||", values("2001",
                "Laendercode Land abweichendRechnungLaendercode Bankkontonummer BankkontoBLZ BankkontoIBAN BankkontoBIC"));
            Assert.Equal("TW|Taiwan", values("2001", "abweichendLieferungLaendercode abweichendLieferungLand"));
            // Order 2002 has an empty customer country code and name but a Faroes delivery
            // address.
            Assert.Equal("||FO|Färöer", values("2002", "Laendercode Land abweichendLieferungLaendercode abweichendLieferungLand"));
        }

        [Fact]
        public void The_order_service_sets_the_order_error_when_the_shop_cannot_be_reached()
        {
            Init();
            // Init stored the first server's address before that server is stopped and a new one
            // started.
            shop.Dispose();
            shop = new EpagesShop();
            string orderError = "";

            // Calls the order client directly, outside ShopService; the failure shows only as an
            // empty result and the text in the ref error.
            var orders = new model.shops.ePages.service.order.OrderServiceClient().getInfo(
                new[] { "/Shops/DemoShop/Customers/K-1001/Orders/1001" }, new string[0], new string[0], ref orderError);

            Assert.Empty(orders);
            Assert.Equal(Properties.Resources.ORDER_GETINFO_ERROR, orderError);
        }

        [Fact]
        public void Product_create_and_update_return_what_the_tax_class_retries_created_and_updated()
        {
            shop.Dispose();
            shop = new EpagesShop("tax_classes.json");
            Init("strato", shop.Url + "/shop.strato/wiso-soap", "DemoShop");
            var products = new model.shops.ePages.service.product.ProductServiceClient();
            // Builds a create input; the third argument sets the product class.
            Func<string, string, string, ProductServiceRef.TCreate_Input> input = (alias, taxClass, type) =>
                new ProductServiceRef.TCreate_Input { Alias = alias, TaxClass = taxClass, Class = type };

            // The inputs name /TaxMatrixGermany classes, and P-2 ends up in the seed's
            // /TaxMatrix/reduced.
            var created = products.Create(new[] { input("P-1", "/TaxMatrixGermany/normal", null), input("P-2", "/TaxMatrixGermany/reduced", null) });
            var updated = products.Update(new[] { new ProductServiceRef.TUpdate_Input { Path = "/Shops/DemoShop/Products/A-1000", TaxClass = "/TaxMatrixGermany/normal" } });

            // Each result is mapped to its path or, if it failed, to its error message, so a
            // failure shows in the assertion text.
            Assert.Equal(new[] { "/Shops/DemoShop/Products/P-1", "/Shops/DemoShop/Products/P-2" },
                created.Cast<ProductServiceRef.TCreate_Return>().Select(p => p.Error == null ? p.Path : p.Error.Message));
            Assert.Equal("/TaxMatrix/reduced", (string)shop.Product("P-2").Element("TaxClass"));
            Assert.Equal(new[] { "/Shops/DemoShop/Products/A-1000" }, updated.Cast<ProductServiceRef.TUpdate_Return>().Select(p => p.Path));
            // An unknown product type makes Create return null instead of a result list.
            Assert.Null(products.Create(new[] { input("P-3", "/TaxMatrixGermany/normal", "/Shops/DemoShop/ProductTypes/Unbekannt") }));
        }

        [Fact]
        public void SetStockValues_reports_a_failure_when_a_later_article_of_the_batch_fails()
        {
            Init();
            string file = Copy("stock_unknown_article.xml"), message;

            // The return value is not checked; the shop's data and the protocol are.
            ShopService.SetStockValues(file, out message);

            // B-2000 ends at stock level 6, while the protocol of the run records ROLLBACK.
            Assert.Equal("6", (string)shop.Product("B-2000").Element("StockLevel"));
            Assert.Equal("ROLLBACK", Protocol(file).Element("Export_Status").Value);
        }

        [Fact]
        public void GetWebshopArticleList_writes_number_and_name_of_every_article()
        {
            Init();
            string file = Path.Combine(folder, "list.xml"), message;

            Assert.Equal(1, ShopService.GetWebshopArticleList(file, out message));

            // The rows are sorted before comparing, so the order in which the job writes them does
            // not matter.
            Assert.Equal(new[] { "A-1000:Kaffeebecher", "B-2000:Mineralwasser" }, XDocument.Load(file).Root.Elements("row")
                .Select(r => r.Element("ArtikelnummerWebshop").Value + ":" + r.Element("Artikelbeschreibung").Value).OrderBy(r => r));
        }

        [Fact]
        public void GetArticles_writes_the_articles_with_their_catalog_with_and_without_package_splitting()
        {
            Init();
            // The same job with splitting on and with splitting off; both passes must give the
            // same row.
            foreach (string splitting in new[] { "true", "false" })
            {
                TestSupport.SetGenerellConfig("PackageSplitting", splitting);
                string file = Path.Combine(folder, "articles-" + splitting + ".xml"), message;

                Assert.Equal(1, ShopService.GetArticles(file, out message));

                var row = XDocument.Load(file).Root.Elements("row").Single(r => r.Element("ArtikelnummerWebshop").Value == "B-2000");
                // Description, tax code, unit, category, weight, notes and gross price of B-2000,
                // joined by |.
                Assert.Equal("Mineralwasser|2|Kiste(n)|Getränke|14.5|Kiste mit 12 Flaschen|6.49", string.Join("|", new[]
                    { "Artikelbeschreibung", "MwStCode", "Einheit", "Artikelkategorie", "Gewicht", "Anmerkungen", "ArtikelpreisBrutto" }
                    .Select(name => row.Element(name).Value)));
            }
        }

        [Fact]
        public void SetArticles_creates_new_articles_with_catalog_and_image_and_keeps_existing_ones()
        {
            foreach (string splitting in new[] { "true", "false" })
            {
                TestSupport.SetGenerellConfig("PackageSplitting", splitting);
                Init();
                string image = TestSupport.Data(Path.Combine("epages", "becher.png")), file = Copy("articles.xml"), message;
                // The input names its image by a relative path; swapping in the absolute path lets
                // the job find the file from any working directory.
                File.WriteAllText(file, File.ReadAllText(file).Replace("tests/data/epages/becher.png", image));

                Assert.Equal(1, ShopService.SetArticles(file, out message));

                var created = shop.Product("NEU-1");
                Assert.Equal("Stofftasche", (string)created.Element("Name").Element("item").Element("Value"));
                Assert.Equal("/TaxMatrixGermany/reduced", (string)created.Element("TaxClass"));
                Assert.Equal("/Shops/DemoShop/Categories/Taschen", (string)created.Element("Catalogs").Element("item"));
                // The image reaches the shop as the Base64 form of the file's bytes.
                Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(image)), (string)created.Element("Images").Element("item").Element("Content"));
                var withoutImage = shop.Product("NEU-2");
                Assert.Equal("/Shops/DemoShop/Categories/Tassen", (string)withoutImage.Element("Catalogs").Element("item"));
                Assert.Null(withoutImage.Element("Images"));
                // The existing A-1000 keeps its name.
                Assert.Equal("Kaffeebecher", (string)shop.Product("A-1000").Element("Name").Element("item").Element("Value"));
                // The protocol's three values: status SUCCESS, then 3 and 3 for the three rows.
                Assert.Equal("SUCCESS|3|3", string.Join("|", Protocol(file).Elements().Select(e => e.Value)));

                // Stops the server and starts a new one, so the second pass creates NEU-1 and
                // NEU-2 anew.
                ShopService.DeInit(out message);
                shop.Dispose();
                shop = new EpagesShop();
            }
        }

        [Fact]
        public void SetArticlePrices_updates_known_articles_and_skips_unknown_ones()
        {
            Init();
            string file = Copy("prices.xml"), message;

            Assert.Equal(1, ShopService.SetArticlePrices(file, out message));

            var price = shop.Product("A-1000").Element("ProductPrices").Element("item");
            // Price 11.9, stored with the gross tax model.
            Assert.Equal("11.9|gross", (string)price.Element("Price") + "|" + (string)price.Element("TaxModel"));
            // Still two products: the unknown article was skipped, not created.
            Assert.Equal(2, shop.Items("Products").Length);
            Assert.Equal("SUCCESS", Protocol(file).Element("Export_Status").Value);
        }

        [Fact]
        public void SetStockValues_sets_stock_and_alert_level()
        {
            Init();
            string file = Copy("stock.xml"), message;

            Assert.Equal(1, ShopService.SetStockValues(file, out message));

            // A-1000 gets stock 37 and alert level 2; B-2000 takes a fractional level, 5.5.
            Assert.Equal("37|2", (string)shop.Product("A-1000").Element("StockLevel") + "|" + (string)shop.Product("A-1000").Element("StockLevelAlert"));
            Assert.Equal("5.5", (string)shop.Product("B-2000").Element("StockLevel"));
            Assert.Equal("SUCCESS", Protocol(file).Element("Export_Status").Value);
        }

        [Fact]
        public void SetPriceLists_updates_existing_lists_creates_new_ones_and_sets_their_scale_prices()
        {
            Init();
            string file = Copy("pricelists.xml"), message;

            Assert.Equal(1, ShopService.SetPriceLists(file, out message));

            var lists = shop.Items("PriceLists");
            // For one price list, each product path followed by its scale prices as
            // quantity=price.
            Func<string, string> scales = alias => string.Join(" ", lists.Single(l => (string)l.Element("Alias") == alias)
                .Element("Products").Elements("item").Select(p => p.Element("Product").Value + " " + string.Join(" ",
                    p.Element("ScalePrices").Elements("item").Select(s => s.Element("Quantity").Value + "=" + s.Element("Price").Value))));
            // Haendler, which the seed already holds, is updated; Gastro is created.
            Assert.Equal("/Shops/DemoShop/Products/A-1000 10=7.1 50=6.2", scales("Haendler"));
            Assert.Equal("/Shops/DemoShop/Products/B-2000 5=5.99", scales("Gastro"));
            Assert.Equal("SUCCESS", Protocol(file).Element("Export_Status").Value);
        }

        // ---- The export files as XmlFileCaller and SplittedArticleBuilder read them for these jobs

        /// <summary>Writes one article row of an Artikelexport file with the given number and fields.</summary>
        private string ArticleFile(string number, string fields)
        {
            string file = Path.Combine(folder, number + ".xml");
            // Tax code 1, unit Stk. and category Tassen are fixed; fields adds any further
            // elements inside the row.
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Artikelexport><row><ArtikelnummerWebshop>" + number +
                "</ArtikelnummerWebshop><Artikelbeschreibung>Teedose</Artikelbeschreibung><MwStCode>1</MwStCode><Einheit>Stk.</Einheit>" +
                "<Artikelkategorie>Tassen</Artikelkategorie>" + fields + "</row></Artikelexport>");
            return file;
        }

        [Fact]
        public void SetArticles_reads_the_numbers_of_the_file_alike_under_a_German_and_an_English_culture()
        {
            Init();
            // DefaultThreadCurrentCulture is set as well, to cover threads started during the job;
            // both cultures are put back in the finally block.
            CultureInfo before = CultureInfo.CurrentCulture, beforeDefault = CultureInfo.DefaultThreadCurrentCulture;
            try
            {
                foreach (string culture in new[] { "de-DE", "en-US" })
                {
                    CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(culture);
                    // The numbers are written with a dot, which under de-DE is the group
                    // separator, so a culture-bound read would turn 0.15 into 15.
                    string message, file = ArticleFile("DOSE-" + culture,
                        "<Gewicht>0.15</Gewicht><ArtikelpreisBrutto>5.00</ArtikelpreisBrutto><ArtikelPreisBeziehtSichAufMenge>0.5</ArtikelPreisBeziehtSichAufMenge>");

                    Assert.Equal(1, ShopService.SetArticles(file, out message));

                    var created = shop.Product("DOSE-" + culture);
                    // The culture is part of the expected text, so a failure names the culture it
                    // came from.
                    Assert.Equal(culture + " 0.15|0.5", culture + " " + (string)created.Element("Weight") + "|" + (string)created.Element("PriceQuantity"));
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = before;
                CultureInfo.DefaultThreadCurrentCulture = beforeDefault;
            }
        }

        [Fact]
        public void SetArticles_in_packages_that_come_out_even_ends_with_the_success_message()
        {
            // Packages of one article and a single article to send, so the package count comes out
            // even.
            TestSupport.SetGenerellConfig("PackageSplittingAmount", "1");
            Init();
            string message;

            Assert.Equal(1, ShopService.SetArticles(ArticleFile("DOSE-1", "<ArtikelpreisBrutto>5.00</ArtikelpreisBrutto>"), out message));

            // The success text is sent, and no already-present message appears for the new
            // article.
            lock (statuses) Assert.Contains("Alle Daten wurden Erfolgreich exportiert...", statuses);
            lock (statuses) Assert.DoesNotContain(statuses, s => s.Contains("im Shop bereits vorhanden"));
        }

        [Fact]
        public void SetPriceLists_reports_a_price_it_cannot_read_as_an_error()
        {
            Init();
            string message, file = Copy("pricelists.xml");
            // Makes the 7.10 net price unreadable by appending EUR.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<VerkaufsPreisNetto>7.10<", "<VerkaufsPreisNetto>7.10 EUR<"));

            ShopService.SetPriceLists(file, out message);

            // The unreadable price is reported as an export error and not as a missing mapping.
            lock (statuses) Assert.Contains(view.UserMessages.ARTICLE_PRICE_LIST_EXPORT_ERROR, statuses);
            lock (statuses) Assert.DoesNotContain(view.UserMessages.ARTICLE_PRICE_LIST_EXPORT_NO_MAPPING, statuses);
            Assert.Equal("ROLLBACK", Protocol(file).Element("Export_Status").Value);
        }

        [Fact]
        public void The_article_readers_answer_a_missing_export_file_with_its_error_and_no_articles()
        {
            var settings = new Properties.Settings();
            string before = settings.WEBSERVICE_RESULT_FILEPATH;
            // Points the result path at a file that does not exist in the new folder.
            settings.WEBSERVICE_RESULT_FILEPATH = Path.Combine(folder, "fehlt.xml");
            settings.Save();
            try
            {
                string articlesError = "", pricesError = "";
                // sync stays null; both calls take it by ref.
                SyncSettings sync = null;

                // Both readers return null and name the missing file in their error.
                Assert.Null(XmlFileCaller.ReadXmlArticles(ref articlesError, ref sync));
                Assert.Null(XmlFileCaller.ReadXmlArticlePrices(ref pricesError, ref sync));

                Assert.Contains("fehlt.xml", articlesError);
                Assert.Contains("fehlt.xml", pricesError);
            }
            finally
            {
                // Restores the path in finally, since the saved Settings carry over to later
                // tests.
                settings.WEBSERVICE_RESULT_FILEPATH = before;
                settings.Save();
            }
        }

        [Fact]
        public void SetArticles_in_several_packages_writes_one_protocol_and_uploads_each_image_once()
        {
            // Packages of two for the three articles of articles.xml, which makes two packages.
            TestSupport.SetGenerellConfig("PackageSplittingAmount", "2");
            Init();
            string image = TestSupport.Data(Path.Combine("epages", "becher.png")), file = Copy("articles.xml"), message;
            File.WriteAllText(file, File.ReadAllText(file).Replace("tests/data/epages/becher.png", image));

            ShopService.SetArticles(file, out message);

            // The packages share a single protocol element, and NEU-1's image is uploaded only
            // once.
            Assert.Single(XDocument.Load(file).Root.Elements("Exportprotokoll"));
            Assert.Single(shop.Product("NEU-1").Element("Images").Elements("item"));
        }

        [Fact]
        public void SetArticles_without_package_splitting_assigns_catalogs_when_the_last_batch_is_sent_at_100_articles()
        {
            TestSupport.SetGenerellConfig("PackageSplitting", "false");
            Init();
            string file = Path.Combine(folder, "articles.xml"), message;
            // 100 rows, N-1 to N-100, each with only number, description and category Tassen.
            new XDocument(new XElement("Artikelexport", Enumerable.Range(1, 100).Select(i => new XElement("row",
                new XElement("ArtikelnummerWebshop", "N-" + i), new XElement("Artikelbeschreibung", "Tasse " + i),
                new XElement("Artikelkategorie", "Tassen"))))).Save(file);

            ShopService.SetArticles(file, out message);

            // N-100, which goes out in the last batch, still gets its catalog.
            Assert.Equal("/Shops/DemoShop/Categories/Tassen", (string)shop.Product("N-100").Element("Catalogs").Element("item"));
            Assert.Equal("SUCCESS|100|100", string.Join("|", Protocol(file).Elements().Select(e => e.Value)));
        }

        [Fact]
        public void GetArticles_takes_tax_and_unit_of_the_super_product_reads_products_without_price_and_reports_a_failed_package()
        {
            shop.Dispose();
            shop = new EpagesShop("variants.json");
            // Packages of three for the variant seed.
            TestSupport.SetGenerellConfig("PackageSplittingAmount", "3");
            Init();
            string file = Path.Combine(folder, "articles.xml"), message;

            ShopService.GetArticles(file, out message);

            var rows = XDocument.Load(file).Root.Elements("row").ToDictionary(r => r.Element("ArtikelnummerWebshop").Value);
            // The variant K-10-BIO takes tax code 2 and unit kg from its super product.
            Assert.Equal("2|kg", rows["K-10-BIO"].Element("MwStCode").Value + "|" + rows["K-10-BIO"].Element("Einheit").Value);
            // G-20 has no price: its tax code is 0 and its net and gross prices are empty, yet it
            // is still read.
            Assert.Equal("0||", rows["G-20"].Element("MwStCode").Value + "|" + rows["G-20"].Element("ArtikelpreisNetto").Value + "|" + rows["G-20"].Element("ArtikelpreisBrutto").Value);
            // The failed package is reported with the article-get error status.
            lock (statuses) Assert.Contains(view.UserMessages.ARTICLE_GET_ERROR, statuses);
        }

        [Fact]
        public void SetArticlePrices_records_ROLLBACK_for_a_row_without_article_number()
        {
            Init();
            string file = Path.Combine(folder, "prices.xml"), message;
            // One price row without ArtikelnummerWebshop.
            File.WriteAllText(file, "<Artikelpreisexport><row><ArtikelpreisBrutto>1.00</ArtikelpreisBrutto></row></Artikelpreisexport>");

            ShopService.SetArticlePrices(file, out message);

            // ROLLBACK, with both counts zero.
            Assert.Equal("ROLLBACK|0|0", string.Join("|", Protocol(file).Elements().Select(e => e.Value)));
        }

        [Fact]
        public void SetPriceLists_records_ROLLBACK_and_counts_only_the_lists_set_when_an_article_is_unknown()
        {
            Init();
            string file = Copy("pricelists.xml"), message;
            // Renames B-2000 in the price list file to an article the shop does not hold.
            File.WriteAllText(file, File.ReadAllText(file).Replace(">B-2000<", ">GIBT-ES-NICHT<"));

            ShopService.SetPriceLists(file, out message);

            // The second count stays 2, and the third counts only the one list that could be set.
            Assert.Equal("ROLLBACK|2|1", string.Join("|", Protocol(file).Elements().Select(e => e.Value)));
        }

        [Fact]
        public void SetStockValues_counts_no_record_as_transferred_when_the_update_fails()
        {
            Init();
            string file = Copy("stock_unknown_article.xml"), message;
            // Swaps the article numbers in the file: B-2000 is renamed X, and GIBT-ES-NICHT is
            // renamed B-2000.
            File.WriteAllText(file, File.ReadAllText(file).Replace(">B-2000<", ">X<").Replace(">GIBT-ES-NICHT<", ">B-2000<"));

            ShopService.SetStockValues(file, out message);

            // ROLLBACK, with 2 as the second count and 0 records counted as transferred.
            Assert.Equal("ROLLBACK|2|0", string.Join("|", Protocol(file).Elements().Select(e => e.Value)));
        }
    }
}
