using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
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
        const string ShopNotFound = "Der von Ihnen gewählte Webshop wurde im System nicht gefunden, bitte wählen Sie einen anderen aus.";

        public ShopServiceTests()
        {
            string ignored;
            ShopService.DeInit(out ignored);
        }

        public void Dispose()
        {
            string ignored;
            ShopService.DeInit(out ignored);
            ShopService.DeInitStatusMeldungAnzeigen();
        }

        [Fact]
        public void InitShop_with_a_name_no_shop_system_has_is_refused()
        {
            string message;
            int result = ShopService.InitShop("mb", "kein Shopsystem", "http://127.0.0.1:9/", "user", "pwd", out message);

            Assert.Equal(-1, result);
            Assert.Equal(ShopNotFound, message);
        }

        [Fact]
        public void A_job_without_a_shop_reports_the_missing_shop()
        {
            string message;
            int result = ShopService.GetOrders("orders.xml", out message);

            Assert.Equal(-1, result);
            Assert.Equal(ShopNotFound, message);
        }

        [Fact]
        public void DeInit_drops_the_shop_so_later_jobs_find_none()
        {
            string message;
            Assert.Equal(1, ShopService.InitAmazon("mb", "MERCHANT1", "", "", "", out message));
            Assert.Equal(1, ShopService.FunctionSupported("GetOrders", out message));

            Assert.Equal(1, ShopService.DeInit(out message));

            Assert.Equal(-1, ShopService.FunctionSupported("GetOrders", out message));
            Assert.Equal(ShopNotFound, message);
        }

        [Fact]
        public void The_host_callback_receives_the_status_messages_of_a_job()
        {
            var received = new List<string>();
            ShopService.StatusMeldungAnzeigen callback = text => { lock (received) received.Add(Marshal.PtrToStringBSTR(text)); };
            ShopService.InitStatusMeldungAnzeigen(callback);
            string message;
            ShopService.InitAmazon("mb", "MERCHANT1", "", "", "", out message);

            ShopService.ManageReportSchedule(out message);

            lock (received) Assert.Contains(view.UserMessages.AMAZON_SET_REPORTS, received);
            GC.KeepAlive(callback);
        }
    }
}
