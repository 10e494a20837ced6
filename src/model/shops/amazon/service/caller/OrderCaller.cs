/*
 * Calls the Amazon marketplace orders service to fetch order items, orders by ID, and the list of
 * order states to search for. The client is built once per instance from the credentials and order
 * config inherited from AmazonSettings. Calls are retried a fixed number of times, with a pause
 * after service exceptions and only a log entry after any other error.
 */
using de.welrotix.ShopConnector.helperclass;
using de.welrotix.ShopConnector.Properties;
using System;
using System.Collections.Generic;
using System.Threading;
using MarketplaceWebServiceOrders;
using MarketplaceWebServiceOrders.Model;

namespace de.welrotix.ShopConnector.model.shops.amazon.service.caller
{
    class OrderCaller:AmazonSettings
    {
        private readonly MarketplaceWebServiceOrders.MarketplaceWebServiceOrders service;
        /// <summary>
        /// Number of attempts made when fetching order items.
        /// </summary>
        const int SUM_OF_REPEATS = 5;

        public OrderCaller()
        {
            service = new MarketplaceWebServiceOrdersClient(Amazon_accessKeyId, Amazon_secrectAccessKey, Amazon_applicationName, Amazon_applicationVersion, this.getAmazonOrderConfig());
        }

        #region "OrderItems"
        /// <summary>
        /// Stops at the first response that carries items. After five failed or empty attempts, it
        /// returns null.
        /// </summary>
        public List<OrderItem> GetOrderItemsService(string amazonOrderId)
        {
            ListOrderItemsRequest request = new ListOrderItemsRequest();
            request.AmazonOrderId = amazonOrderId;
            request.SellerId = Amazon_merchantId;
            List<OrderItem> orderItems = null;

            for (int retries = 0; retries < SUM_OF_REPEATS; retries++)
            { 
                try
                {
                    ListOrderItemsResponse response = service.ListOrderItems(request);
                    if (response.IsSetListOrderItemsResult())
                    {
                        orderItems = response.ListOrderItemsResult.OrderItems;
                    }
                    if (orderItems != null) { break; }
                }
                catch (MarketplaceWebServiceOrdersException)
                {
                    // Waits two seconds after a service exception before the next attempt; other
                    // exceptions are logged and retried at once.
                    Thread.Sleep(2000);
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                }
            }
            return orderItems;
        }
        #endregion

        /// <summary>
        /// Reads the status flags from the amazon_parameter setting in lower case, for example
        /// "/Pending=1/Shipped=1" gives Pending and Shipped. The leading slash keeps "/unshipped=1"
        /// from also matching "/shipped=1".
        /// </summary>
        public List<String> GetOrderStatusToFind()
        {
            List<String> orderStatus = new List<string>();
            try
            {
                Settings settings = new Settings();
                string orderStatusFind = settings.amazon_parameter.ToLower();
                if (orderStatusFind.Contains("/canceled=1"))
                {
                    orderStatus.Add("Canceled");
                }
                if (orderStatusFind.Contains("/partiallyshipped=1"))
                {
                    orderStatus.Add("PartiallyShipped");
                }
                if (orderStatusFind.Contains("/pending=1"))
                {
                    orderStatus.Add("Pending");
                }
                if (orderStatusFind.Contains("/shipped=1"))
                {
                    orderStatus.Add("Shipped");
                }
                if (orderStatusFind.Contains("/unfulfillable=1"))
                {
                    orderStatus.Add("Unfulfillable");
                }
                if (orderStatusFind.Contains("/unshipped=1"))
                {
                    orderStatus.Add("Unshipped");
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }

            // When no flag is set, or reading the setting fails, Unshipped and PartiallyShipped
            // are used.
            if (orderStatus.Count == 0)
            {
                orderStatus.Add("Unshipped");
                orderStatus.Add("PartiallyShipped");
            }
            return orderStatus;

        }
        

        #region "Order"
        /// <summary>
        /// Sends all given IDs in one request and tries up to three times. A response with no
        /// orders counts as a miss and is retried.
        /// </summary>
        public List<Order> GetOrderInformations(IEnumerable<string> orderIDs)
        {
            List<Order> result = null;
            GetOrderRequest request = new GetOrderRequest();
            request.AmazonOrderId = new System.Collections.Generic.List<string>();
            request.AmazonOrderId.AddRange(orderIDs);
            request.SellerId = Amazon_merchantId;

            for (int retries = 0; retries < 3; retries++)
            {
                try
                {
                    GetOrderResponse response = service.GetOrder(request);
                    if (response.IsSetGetOrderResult())
                    {
                        GetOrderResult orderResult = response.GetOrderResult;
                        if (orderResult.Orders.Count > 0)
                        {
                           result = orderResult.Orders;
                           break;
                        }
                    }
                }
                catch (MarketplaceWebServiceOrdersException)
                {
                    // Waits 65 seconds after a service exception before trying again.
                    Thread.Sleep(65000);
                }
                catch (Exception e)
                {
                    Logger.LogError(e);
                }
            }
            // Callers get an empty list rather than null when all attempts fail.
            if (result == null)
            {
                result = new List<Order>();
            }
            return result;
        }
        #endregion
    }
}
