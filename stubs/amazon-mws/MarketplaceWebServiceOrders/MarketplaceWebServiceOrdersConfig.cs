// Stand-in for the order client's configuration of the marketplace web service orders client
// library. The stand-in keeps the values it is given; it reads its data from a local folder, not
// from ServiceURL (see MarketplaceWebServiceOrdersClient).

namespace MarketplaceWebServiceOrders
{
    public class MarketplaceWebServiceOrdersConfig
    {
        public string ServiceURL { get; set; }

        public int MaxErrorRetry { get; set; }
    }
}
