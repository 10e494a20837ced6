// Stand-in for the order client's error type of the marketplace web service orders client
// library: every failed call of the stand-in client throws it.
using System;

namespace MarketplaceWebServiceOrders
{
    public class MarketplaceWebServiceOrdersException : Exception
    {
        public MarketplaceWebServiceOrdersException(string message)
            : base(message)
        {
        }

        public MarketplaceWebServiceOrdersException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
