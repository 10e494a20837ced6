// Stand-in for the report client's configuration of the marketplace web service client library.
// It takes the values the program sets and uses none: the client reads its data from a local
// folder, not from ServiceURL (see MarketplaceWebServiceClient).

namespace MarketplaceWebService
{
    public class MarketplaceWebServiceConfig
    {
        public string ServiceURL { get; set; }

        public int MaxErrorRetry { get; set; }

        public MarketplaceWebServiceConfig WithUserAgent(string userAgent)
        {
            return this;
        }
    }
}
