/*
 * Checks ShopService's static entry points with no shop set up, or with only the InitAmazon setup,
 * through the same int-and-out-message calls the host uses. ShopService keeps its shop, worker and
 * settings in static state, so the assembly attribute turns off parallel runs and both the
 * constructor and Dispose call DeInit. That way each test starts and ends with no shop held. The
 * tests expect 1 on success and -1 with a message on refusal.
 */
using System;
using System.Reflection;
using de.welrotix.ShopConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace de.welrotix.ShopConnector.Tests
{
    /// <summary>
    /// The host's view of ShopService without a shop system behind it.
    /// </summary>
    public class ShopServiceTests : IDisposable
    {
        /// <summary>
        /// The exact text expected from any job or query while no shop is held; it is compared for
        /// equality, so any change to the library's wording breaks every test that uses it.
        /// </summary>
        const string ShopNotFound = "Der von Ihnen gewählte Webshop wurde im System nicht gefunden, bitte wählen Sie einen anderen aus.";

        public ShopServiceTests()
        {
            // Clears whatever an earlier test left in ShopService's static state; the message is
            // not needed.
            string ignored;
            ShopService.DeInit(out ignored);
        }

        public void Dispose()
        {
            string ignored;
            ShopService.DeInit(out ignored);
        }

        [Fact]
        public void InitShop_with_a_name_no_shop_system_has_is_refused()
        {
            string message;
            // The test expects the unknown shop name alone to cause the refusal, whatever the URL
            // and login hold.
            int result = ShopService.InitShop("mb", "kein Shopsystem", "http://127.0.0.1:9/", "user", "pwd", out message);

            Assert.Equal(-1, result);
            Assert.Equal(ShopNotFound, message);
        }

        [Fact]
        public void Every_job_without_a_shop_reports_the_missing_shop()
        {
            // Wraps each job so its return value and out message compare as one pair;
            // GetUnimportedOrdersCount takes no file and ignores the argument.
            var jobs = new Func<string, Tuple<int, string>>[]
            {
                file => { string m; return Tuple.Create(ShopService.GetOrders(file, out m), m); },
                file => { string m; return Tuple.Create(ShopService.GetUnimportedOrdersCount(out m), m); },
                file => { string m; return Tuple.Create(ShopService.GetWebshopArticleList(file, out m), m); },
                file => { string m; return Tuple.Create(ShopService.SetArticles(file, out m), m); },
                file => { string m; return Tuple.Create(ShopService.SetOrderStatus(file, out m), m); },
                file => { string m; return Tuple.Create(ShopService.SetStockValues(file, out m), m); },
                file => { string m; return Tuple.Create(ShopService.SetPriceLists(file, out m), m); },
                file => { string m; return Tuple.Create(ShopService.SetArticlePrices(file, out m), m); },
            };

            foreach (var job in jobs)
                Assert.Equal(Tuple.Create(-1, ShopNotFound), job("articles.xml"));
        }

        [Fact]
        public void DeInit_drops_the_shop_so_later_jobs_find_none()
        {
            string message;
            // InitAmazon is expected to answer 1 even with empty credentials, so FunctionSupported
            // can first show a shop is held before DeInit drops it.
            Assert.Equal(1, ShopService.InitAmazon("mb", "MERCHANT1", "", "", "", out message));
            Assert.Equal(1, ShopService.FunctionSupported("GetOrders", out message));

            Assert.Equal(1, ShopService.DeInit(out message));

            // After DeInit the same query falls back to the no-shop answer.
            Assert.Equal(-1, ShopService.FunctionSupported("GetOrders", out message));
            Assert.Equal(ShopNotFound, message);
        }

        [Fact]
        public void DeInit_after_an_Amazon_job_clears_the_stored_secret_key_and_releases_the_dialog()
        {
            string message;
            Assert.Equal(1, ShopService.InitAmazon("mb", "MERCHANT1", "", "", "", out message));
            // The test relies on this job to fill the private static worker field that is read
            // below by reflection.
            ShopService.ManageReportSchedule(out message);
            var settings = new Properties.Settings();
            // Saves a secret into the user settings so DeInit's clearing can be seen; a new
            // Settings instance is read afterwards so the check sees the stored value and not this
            // object's copy.
            settings.amazon_secrectAccessKey = "geheim";
            settings.Save();
            // Read before DeInit, since after it the field no longer leads to the dialog.
            var worker = (view.formWorker)typeof(ShopService).GetField("worker", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

            Assert.Equal(1, ShopService.DeInit(out message));

            Assert.Equal("", new Properties.Settings().amazon_secrectAccessKey);
            Assert.True(worker.IsDisposed);
        }

        [Fact]
        public void A_worker_without_the_visible_flag_runs_its_job_unseen()
        {
            // -1 marks that Shown never fired; the handler records 0 when the form is hidden, so a
            // hidden form and a fully transparent one both give 0.
            double opacityWhenShown = -1;
            using (var worker = new view.formWorker())
            {
                worker.Shown += (s, e) => opacityWhenShown = worker.Visible ? worker.Opacity : 0;
                // Returns only once the worker closes itself; the test relies on that and would
                // otherwise hang.
                worker.ShowDialog();
            }

            Assert.Equal(0, opacityWhenShown);
        }
    }
}
