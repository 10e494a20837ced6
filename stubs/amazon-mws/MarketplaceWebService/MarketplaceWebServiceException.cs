// Stand-in for the report client's error type of the marketplace web service client library:
// every failed call of the stand-in client throws it.
using System;

namespace MarketplaceWebService
{
    public class MarketplaceWebServiceException : Exception
    {
        public MarketplaceWebServiceException(string message)
            : base(message)
        {
        }

        public MarketplaceWebServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
