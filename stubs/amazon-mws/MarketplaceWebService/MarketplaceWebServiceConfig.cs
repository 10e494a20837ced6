// Stand-in for the report client's configuration of the marketplace web service client library.
// The stand-in keeps the values it is given; it reads its data from a local folder, not from
// ServiceURL (see MarketplaceWebServiceClient).

namespace MarketplaceWebService
{
    public class MarketplaceWebServiceConfig
    {
        public string ServiceURL { get; set; }

        public int MaxErrorRetry { get; set; }

        public string UserAgent { get; private set; }

        public MarketplaceWebServiceConfig WithUserAgent(string userAgent)
        {
            UserAgent = userAgent;
            return this;
        }
    }
}
