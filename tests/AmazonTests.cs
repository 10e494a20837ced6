/*
 * Drives the Amazon branch of ShopService the way the host would. Each test instance resets the
 * service, registers a status callback that collects every status text, and resets both again on
 * disposal. The tests check what InitAmazon writes to the saved Settings, which jobs answer with
 * the not-supported text without sending any status, and which jobs return to the host with their
 * status texts in order although they cannot reach the marketplace. Jobs that might open a dialog
 * run under ReturnsWithinAMinute, so a run that hangs fails the test instead of blocking it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using de.welrotix.ShopConnector.Properties;
using de.welrotix.ShopConnector.view;
using Xunit;

namespace de.welrotix.ShopConnector.Tests
{
    /// <summary>
    /// The host's view of an Amazon shop. The access key stays hidden in this copy, so every job that
    /// asks the marketplace ends at that wall, and the host must still get its answer.
    /// </summary>
    public class AmazonTests : IDisposable
    {
        /// <summary>
        /// The exact text the shop jobs give back for a function Amazon lacks; the tests compare it
        /// character for character.
        /// </summary>
        const string NotSupported = "Diese Funktion wird von Amazon derzeitig nicht untersützt.";

        /// <summary>
        /// Status texts in arrival order; the lock guards it because both the callback and the test
        /// body touch it.
        /// </summary>
        private readonly List<string> received = new List<string>();
        /// <summary>
        /// Kept in a field so the delegate handed to InitStatusMeldungAnzeigen stays reachable for
        /// as long as it is registered.
        /// </summary>
        private readonly ShopService.StatusMeldungAnzeigen callback;

        public AmazonTests()
        {
            string ignored;
            // DeInit comes first, so the test starts from the de-initialised state and not with a
            // shop an earlier test set up; its message is not needed.
            ShopService.DeInit(out ignored);
            // The service hands over each status text as a BSTR pointer, and PtrToStringBSTR
            // copies it into a managed string before it is stored.
            callback = text => { lock (received) received.Add(Marshal.PtrToStringBSTR(text)); };
            ShopService.InitStatusMeldungAnzeigen(callback);
        }

        public void Dispose()
        {
            string ignored;
            // DeInit runs before the callback is unregistered, so any status it sends still has a
            // receiver.
            ShopService.DeInit(out ignored);
            ShopService.DeInitStatusMeldungAnzeigen();
            // KeepAlive keeps the delegate from being collected before the unregistering call has
            // finished.
            GC.KeepAlive(callback);
        }

        /// <summary>
        /// Runs the host's calls on the test's thread, as the host runs them on its own. A dialog
        /// still open after a minute is closed from outside (and each later one within a second), so
        /// a run that would hang fails instead.
        /// </summary>
        private static void ReturnsWithinAMinute(Action calls)
        {
            // Set by the timer thread and read after the using block; true means at least one tick
            // fired, so the calls ran past a minute.
            bool late = false;
            using (new System.Threading.Timer(_ =>
            {
                late = true;
                try
                {
                    // Close has to run on the thread that owns the form, so it is queued with
                    // BeginInvoke and not called from the timer thread.
                    foreach (Form form in Application.OpenForms) form.BeginInvoke(new Action(form.Close));
                }
                catch (InvalidOperationException)
                {
                    // The list changed meanwhile: the next tick tries again.
                }
            }, null, 60000, 1000))
            {
                // Leaving the using block disposes the timer, so no more ticks fire once the calls
                // have returned.
                calls();
            }
            Assert.False(late, "The jobs did not return to the host within a minute.");
        }

        [Fact]
        public void InitAmazon_without_a_merchant_id_saves_nothing_and_builds_no_shop()
        {
            // A previously saved merchant id, so the test can show that the refused call leaves it
            // untouched.
            var before = new Settings { amazon_merchantId = "FRUEHER" };
            before.Save();

            string message;
            // After the first argument come merchant id, language, start date and parameter; an
            // empty merchant id makes the call return -1.
            Assert.Equal(-1, ShopService.InitAmazon("mb", "", "uk", "", "", out message));

            Assert.Equal(Resources.AMAZON_MISSING_MERCHANTID_DATA, message);
            Assert.Equal("FRUEHER", new Settings().amazon_merchantId);
            // -1 here shows that the refused call set up no shop.
            Assert.Equal(-1, ShopService.FunctionSupported("GetOrders", out message));
        }

        [Fact]
        public void InitAmazon_saves_the_merchant_settings_and_builds_the_amazon_shop()
        {
            // Earlier values the call must overwrite: the kind becomes sc and the parameter is
            // replaced.
            var before = new Settings { amazon_merchant_kind = "mc", amazon_parameter = "alt" };
            before.Save();
            string message;
            // One second of slack before the call, so a start date stamped within the same second
            // still falls in the range.
            DateTime start = DateTime.Now.AddSeconds(-1);

            // With empty language and start date, the language falls back to de and the start date
            // to the current time; the parameter is saved in lower case.
            Assert.Equal(1, ShopService.InitAmazon("mb", "A1MERCHANT", "", "", "/Shipped=1/PENDING=1", out message));

            Assert.Equal("", message);
            var saved = new Settings();
            Assert.Equal("A1MERCHANT", saved.amazon_merchantId);
            Assert.Equal("sc", saved.amazon_merchant_kind);
            Assert.Equal("de", saved.amazon_language);
            Assert.InRange(saved.amazon_dateFrom, start, DateTime.Now);
            Assert.Equal("/shipped=1/pending=1", saved.amazon_parameter);

            ShopService.DeInit(out message);
            // A second init after DeInit: the text 01.03.2024 10:00 is read day first, giving 1
            // March 2024 at 10:00, and the empty parameter replaces the earlier one.
            Assert.Equal(1, ShopService.InitAmazon("mb", "A2MERCHANT", "uk", "01.03.2024 10:00", "", out message));

            saved = new Settings();
            Assert.Equal("uk", saved.amazon_language);
            Assert.Equal(new DateTime(2024, 3, 1, 10, 0, 0), saved.amazon_dateFrom);
            Assert.Equal("", saved.amazon_parameter);
        }

        [Fact]
        public void The_shop_jobs_answer_for_Amazon_that_they_are_not_supported_without_running()
        {
            string message;
            ShopService.InitAmazon("mb", "A1MERCHANT", "", "", "", out message);
            // The path is only handed to the jobs; no assertion looks at the file.
            string file = Path.Combine(TestSupport.NewFolder(), "artikel.xml");

            // The return codes differ by job: the order count and the Set jobs give 0 and the
            // article list gives 1, yet each one carries the same not-supported message.
            Assert.Equal(0, ShopService.GetUnimportedOrdersCount(out message));
            Assert.Equal(NotSupported, message);
            Assert.Equal(1, ShopService.GetWebshopArticleList(file, out message));
            Assert.Equal(NotSupported, message);
            Assert.Equal(0, ShopService.SetArticles(file, out message));
            Assert.Equal(NotSupported, message);
            Assert.Equal(0, ShopService.SetOrderStatus(file, out message));
            Assert.Equal(NotSupported, message);
            Assert.Equal(0, ShopService.SetStockValues(file, out message));
            Assert.Equal(NotSupported, message);
            Assert.Equal(0, ShopService.SetPriceLists(file, out message));
            Assert.Equal(NotSupported, message);
            Assert.Equal(0, ShopService.SetArticlePrices(file, out message));
            Assert.Equal(NotSupported, message);
            // FunctionSupported returns 1 for SetArticles and still carries the not-supported
            // message.
            Assert.Equal(1, ShopService.FunctionSupported("SetArticles", out message));
            Assert.Equal(NotSupported, message);

            // Not a single status text: none of these jobs reports any progress to the host.
            lock (received) Assert.Empty(received);
        }

        [Fact]
        public void The_report_jobs_end_at_the_key_wall_and_return_to_the_host()
        {
            string message;
            ShopService.InitAmazon("mb", "A1MERCHANT", "", "", "", out message);
            var results = new List<string>();
            ReturnsWithinAMinute(() =>
            {
                // Each entry joins the return code with the message, so "1" means code 1 with an
                // empty message.
                results.Add(ShopService.ManageReportSchedule(out message) + message);
                results.Add(ShopService.ManageReportScheduleFBA(out message) + message);
                results.Add(ShopService.GetReportsFromAmazon(out message) + message);
                results.Add(ShopService.GetArticles(Path.Combine(TestSupport.NewFolder(), "artikel.xml"), out message) + message);
            });

            Assert.Equal(new[] { "1", "1", "1", "1" }, results);
            // Exactly one status text per job, in call order: each job announces itself once and
            // reports nothing further.
            lock (received) Assert.Equal(new[] { UserMessages.AMAZON_SET_REPORTS, UserMessages.AMAZON_SET_FBA_REPORTS, UserMessages.AMAZON_GET_REPORTS, UserMessages.ARTICLE_GET }, received);
            // The report-generator flag in the saved settings is still false after the schedule
            // jobs have returned.
            Assert.False(new Settings().amazon_reportgenerator_done);
        }

        [Fact]
        public void GetOrders_ends_at_the_key_wall_with_an_empty_order_notification()
        {
            string file = Path.Combine(TestSupport.NewFolder(), "bestellungen.xml");
            string message;
            ShopService.InitAmazon("mb", "A1MERCHANT", "", "", "", out message);
            int result = 0;
            // The result is copied out of the lambda because GetOrders runs inside the one-minute
            // guard.
            ReturnsWithinAMinute(() => result = ShopService.GetOrders(file, out message));

            Assert.Equal(1, result);
            Assert.Equal("", message);
            // The file is still written: an OrderNotification root with no order elements.
            XElement root = XDocument.Load(file).Root;
            Assert.Equal("OrderNotification", root.Name.LocalName);
            Assert.Empty(root.Elements());
            // The second status tells the host that no new orders were found.
            lock (received) Assert.Equal(new[] { UserMessages.ORDERS_GET, UserMessages.ORDERS_GET_NOTHING_NEW }, received);
        }
    }
}
