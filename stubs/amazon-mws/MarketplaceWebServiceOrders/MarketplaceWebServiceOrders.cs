// Stand-in for the order service interface of the marketplace web service orders client library,
// which no registry serves. It declares the calls that OrderCaller makes, nothing more.
using MarketplaceWebServiceOrders.Model;

namespace MarketplaceWebServiceOrders
{
    public interface MarketplaceWebServiceOrders
    {
        GetOrderResponse GetOrder(GetOrderRequest request);

        ListOrderItemsResponse ListOrderItems(ListOrderItemsRequest request);
    }
}
