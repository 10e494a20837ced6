// Stand-in for the order client of the marketplace web service orders client library, which no
// registry serves.
using System;
using MarketplaceWebServiceOrders.Model;

namespace MarketplaceWebServiceOrders
{
    public class MarketplaceWebServiceOrdersClient : MarketplaceWebServiceOrders
    {
        private readonly string accessKeyId;
        private readonly string secretAccessKey;
        private readonly string applicationName;
        private readonly string applicationVersion;
        private readonly MarketplaceWebServiceOrdersConfig config;

        public MarketplaceWebServiceOrdersClient(string accessKeyId, string secretAccessKey,
            string applicationName, string applicationVersion, MarketplaceWebServiceOrdersConfig config)
        {
            this.accessKeyId = accessKeyId;
            this.secretAccessKey = secretAccessKey;
            this.applicationName = applicationName;
            this.applicationVersion = applicationVersion;
            this.config = config;
        }

        public GetOrderResponse GetOrder(GetOrderRequest request)
        {
            throw new NotImplementedException();
        }

        public ListOrderItemsResponse ListOrderItems(ListOrderItemsRequest request)
        {
            throw new NotImplementedException();
        }
    }
}
