/*
 * Tests the eBay branch in two parts. InitEbay and SetEbayImportedOrdersPath are called through
 * ShopService and judged by their return codes, their messages and the values saved in Settings.
 * The order conversion is tested directly: SoldOrders reads the sold line items through the SDK
 * calls from a fresh copy of the account data, and Convert stores the address parameter in
 * Settings, runs OrderManagement.ConvertOrders and saves the result as an OrderNotification file.
 * Fields and Names flatten parts of that file into strings for comparison, and each test instance
 * calls DeInit when it starts and when it is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using de.welrotix.ShopConnector.model.shops.ebay.handling;
using de.welrotix.ShopConnector.Properties;
using de.welrotix.ShopConnector.Serialization.XML;
using de.welrotix.ShopConnector.view;
using eBay.Service.Call;
using eBay.Service.Core.Sdk;
using Xunit;
using EbayOrder = de.welrotix.ShopConnector.Serialization.XML.Orders.EbayOrder;
using SoldOrder = de.welrotix.ShopConnector.model.shops.ebay.service.EbayOrder;

namespace de.welrotix.ShopConnector.Tests
{
    /// <summary>
    /// The eBay jobs. EbayConfig's keys stay hidden, so every token call ends at that wall; the
    /// orders are converted behind it, from the SDK objects the stand-in's calls read from a copy
    /// of tests/data/ebay/account.xml.
    /// </summary>
    public class EbayTests : IDisposable
    {
        public EbayTests()
        {
            string ignored;
            // DeInit on both sides keeps a shop set up by one test from reaching the next.
            ShopService.DeInit(out ignored);
        }

        public void Dispose()
        {
            string ignored;
            ShopService.DeInit(out ignored);
        }

        [Fact]
        public void InitEbay_without_username_is_refused()
        {
            // The token is passed by ref; an empty user name is refused with -1 and the
            // missing-username resource text.
            string message, token = "";
            // After the first argument come user name, site, start date, sandbox flag and
            // parameter.
            int result = ShopService.InitEbay("mb", "", "77", "", "false", "", out message, ref token);

            Assert.Equal(-1, result);
            Assert.Equal(Resources.EBAY_MISSING_USERNAME, message);
        }

        [Fact]
        public void InitEbay_saves_its_settings_and_ends_at_the_hidden_keys()
        {
            string message, token = "T-1";
            // The site text 3, the date 2024-05-01 and the sandbox text True are turned into typed
            // settings, and the parameter is saved in lower case.
            int result = ShopService.InitEbay("mb", "verkaeufer", "3", "2024-05-01", "True", "/AdressFomartting=2", out message, ref token);

            // The call fails at the token step, yet every setting has already been saved, as the
            // assertions below show.
            Assert.Equal(-1, result);
            Assert.Equal("Fehler beim Abholen des Tokens.", message);
            var settings = new Settings();
            Assert.Equal("verkaeufer", settings.ebay_username);
            // The token passed by ref is saved exactly as given.
            Assert.Equal("T-1", settings.ebay_token);
            Assert.Equal(3, settings.ebay_site);
            Assert.True(settings.ebay_sandbox);
            Assert.Equal("/adressfomartting=2", settings.ebay_parameter);
            Assert.Equal(new DateTime(2024, 5, 1), settings.ebay_dateFrom);
        }

        [Fact]
        public void SetEbayImportedOrdersPath_stores_the_path()
        {
            string path = Path.Combine(TestSupport.NewFolder(), "importiert.txt"), message;

            // Returns 1 and saves the path unchanged.
            Assert.Equal(1, ShopService.SetEbayImportedOrdersPath(path, out message));
            Assert.Equal(path, new Settings().ebay_importedOrders);
        }

        [Fact]
        public void Sold_items_are_saved_as_one_order_each()
        {
            // An empty parameter gives the default address choice: registration, shipping and
            // payment address.
            XElement file = Convert(SoldOrders(), "");

            // The key is the item number, an underscore and the sale time as yyyyMMddHHmmss, so
            // item 1001 sold on 2024-05-02 at 21:15:00 gives 1001_20240502211500; index 1 is that
            // evening sale.
            List<XElement> orders = file.Elements("Bestellvorgang").ToList();
            Assert.Equal("OrderNotification", file.Name.LocalName);
            // Two sales of one item twelve hours apart keep different keys.
            Assert.Equal(new[] { "1001_20240502091500", "1001_20240502211500", "1002_20240510144000" }, orders.Select(o => (string)o.Element("EbayKey")));
            XElement anna = orders[1], data = anna.Element("Kundendaten");
            // Only the first eleven fields of the order are compared: the sale time is written as
            // yyyy-MM-dd HH:mm:ss, and the buyer's note ends the run.
            Assert.Equal("|2024-05-02 21:15:00|||Vorkasse||||||Bitte ins Büro.", Fields(anna, 11));
            // With the default choice the customer comes from the registration address, the
            // delivery from the shipping address and the invoice from the payment address.
            Assert.Equal("Anna Huber|Mariahilfer Straße 88|1070|Wien|AT|Österreich|||anna", Fields(data.Element("Kunde")));
            Assert.Equal("Büro Gruber|Praterstraße 5, 2. Stock|1020|Wien|AT|Österreich||01 5550", Fields(data.Element("AbweichendLieferung")));
            Assert.Equal("Huber KG|Kärntner Ring 1|1010|Wien|AT|Österreich|", Fields(data.Element("AbweichendRechnung")));
            // Quantity, price and the title twice; for a variation the attributes are appended in
            // brackets, as in T-Shirt[Rot,XL] below.
            Assert.Equal("1|12.5|Kaffeebecher|Kaffeebecher", Fields(anna.Element("BestellArtikel")));
            // The two links differ in form: this one has a title segment before the item number,
            // and order 1002's link has the item number only.
            Assert.Equal("https://www.ebay.de/itm/Kaffeebecher/1001", (string)anna.Element("Weblink"));
            Assert.Equal("1001-2", (string)anna.Element("EbayOrderLineItem"));
            // The first order's freight block holds 4.9 in its middle field, with empty fields on
            // either side.
            Assert.Equal("|4.9|", Fields(orders[0].Element("Kundendaten").Element("Frachtkosten")));
            Assert.Equal("3|19.99|T-Shirt[Rot,XL]|T-Shirt[Rot,XL]", Fields(orders[2].Element("BestellArtikel")));
            Assert.Equal("https://www.ebay.de/itm/1002", (string)orders[2].Element("Weblink"));
            // Payment methods get their German names, the others stay empty.
            Assert.Equal(new[] { "Nachnahme", "Vorkasse", "" }, orders.Select(o => (string)o.Element("Zahlungsart")));
        }

        [Fact]
        public void The_address_formatting_parameter_picks_customer_delivery_and_payment_address()
        {
            // 1: the shipping address for all three; 2: the shipping address as customer, no delivery
            // or payment address. Without it (the test above): registration, shipping and payment address.
            Assert.Equal("Büro Gruber|Büro Gruber|Büro Gruber", Names(Convert(SoldOrders(), "/adressfomartting=1").Elements("Bestellvorgang").ElementAt(1)));
            // Parameter 2 fills in only the customer's name; the delivery and payment names are
            // empty.
            Assert.Equal("Büro Gruber||", Names(Convert(SoldOrders(), "/adressfomartting=2").Elements("Bestellvorgang").ElementAt(1)));
        }

        [Fact]
        public void Orders_without_items_or_without_a_buyer_address_are_left_out()
        {
            List<SoldOrder> sold = SoldOrders();
            // Clearing both buyer addresses of the second sale is enough for it to be dropped.
            sold[1].Transaction[0].Buyer.RegistrationAddress = null;
            sold[1].Transaction[0].Buyer.BuyerInfo.ShippingAddress = null;
            // Four inputs: a sale with no item calls, a sale with an empty list of them, the sale
            // without buyer addresses, and a freshly read copy of order 1002.
            var orders = new List<SoldOrder>
            {
                new SoldOrder(sold[0].Order, sold[0].Transaction, null, sold[0].PaymentAddress),
                new SoldOrder(sold[2].Order, sold[2].Transaction, new List<GetItemTransactionsCall>(), sold[2].PaymentAddress),
                sold[1],
                SoldOrders()[2]
            };

            XElement file = Convert(orders, "");

            // Only the fresh copy of 1002 remains; the converted sold[2] has the same data but an
            // empty list of item calls.
            Assert.Equal(new[] { "1002_20240510144000" }, file.Elements("Bestellvorgang").Select(o => (string)o.Element("EbayKey")));
        }

        /// <summary>
        /// The account's sold line items as ReportManagement builds them, through the stand-in's
        /// calls with a context of the test's own.
        /// </summary>
        static List<SoldOrder> SoldOrders()
        {
            // Each call copies the data into a new folder and points EBAY_STANDIN_DATA at that
            // copy, which the SDK calls then read.
            string data = Path.Combine(TestSupport.NewFolder(), "account.xml");
            File.Copy(TestSupport.Data("ebay/account.xml"), data);
            Environment.SetEnvironmentVariable("EBAY_STANDIN_DATA", data);
            // An empty credential is enough for these calls; one context is shared by the selling
            // call and every item call.
            var context = new ApiContext { ApiCredential = new ApiCredential() };
            // Only sales created on or after 2024-01-01 are asked for.
            var selling = new GetMyeBaySellingCall(context) { CreateTimeFrom = new DateTime(2024, 1, 1) };
            selling.Execute();
            return selling.SoldList.Select(sale =>
            {
                // One transaction call per sale, keyed by its item and transaction id; its result
                // list becomes the order's transactions, and the call itself is kept in the order.
                var item = new GetItemTransactionsCall(context) { ItemID = sale.Transaction.Item.ItemID, TransactionID = sale.Transaction.TransactionID };
                item.Execute();
                return new SoldOrder(sale, item.TransactionList.ToArray(), new List<GetItemTransactionsCall> { item }, sale.PaymentAddress);
            }).ToList();
        }

        /// <summary>
        /// Converts the orders with the given eBay parameter and saves them as
        /// Ebay.HoleBestellungenVomShop does; returns the saved file's root.
        /// </summary>
        static XElement Convert(List<SoldOrder> sold, string parameter)
        {
            var settings = new Settings();
            // The parameter reaches ConvertOrders only through the saved settings, so it is saved
            // before converting.
            settings.ebay_parameter = parameter;
            settings.Save();
            string file = Path.Combine(TestSupport.NewFolder(), "orders.xml");
            // Saved under the root OrderNotification, the root name the tests expect in the order
            // file.
            new XmlSaver<EbayOrder>().Save(OrderManagement.ConvertOrders(new formWorker(true), sold), file, "OrderNotification", true);
            return XDocument.Load(file).Root;
        }

        /// <summary>The values of the first child elements, joined by "|".</summary>
        static string Fields(XElement element, int count = int.MaxValue)
        {
            // With the default count every child is taken; Fields(anna, 11) stops after eleven.
            return string.Join("|", element.Elements().Take(count).Select(e => e.Value));
        }

        /// <summary>The names of an order's customer, delivery and payment address, joined by "|".</summary>
        static string Names(XElement order)
        {
            XElement data = order.Element("Kundendaten");
            // A missing name element yields an empty segment, as for the delivery and payment
            // names under parameter 2.
            return string.Join("|", (string)data.Element("Kunde").Element("PersonNachname"),
                (string)data.Element("AbweichendLieferung").Element("abweichendLieferungPersNachname"),
                (string)data.Element("AbweichendRechnung").Element("abweichendRechnungPersNachname"));
        }
    }
}
