// Stand-in for the GetOrder and ListOrderItems requests, responses and results of the marketplace
// web service orders client library's model.
using System.Collections.Generic;

namespace MarketplaceWebServiceOrders.Model
{
    public class GetOrderRequest
    {
        public string SellerId { get; set; }

        public List<string> AmazonOrderId { get; set; } = new List<string>();
    }

    public class GetOrderResponse
    {
        public GetOrderResult GetOrderResult { get; set; }

        public bool IsSetGetOrderResult()
        {
            return GetOrderResult != null;
        }
    }

    public class GetOrderResult
    {
        public List<Order> Orders { get; set; } = new List<Order>();
    }

    public class ListOrderItemsRequest
    {
        public string SellerId { get; set; }

        public string AmazonOrderId { get; set; }
    }

    public class ListOrderItemsResponse
    {
        public ListOrderItemsResult ListOrderItemsResult { get; set; }

        public bool IsSetListOrderItemsResult()
        {
            return ListOrderItemsResult != null;
        }
    }

    public class ListOrderItemsResult
    {
        public List<OrderItem> OrderItems { get; set; } = new List<OrderItem>();
    }
}
