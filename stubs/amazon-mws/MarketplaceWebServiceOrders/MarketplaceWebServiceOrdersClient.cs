// Stand-in for the order client of the marketplace web service orders client library, which no
// registry serves. It answers from the file orders.xml in the local folder named by the
// environment variable AMAZON_MWS_STANDIN_DIR, not from the service at ServiceURL; it sends
// nothing and retries nothing. A missing orders.xml means the service knows no orders. Its form:
//   <Orders>
//     <Order AmazonOrderId="..." OrderStatus="Shipped" SalesChannel="Amazon.de" BuyerEmail="..." OrderTotal="23.80">
//       <OrderItem ASIN="..." SellerSKU="..." Title="..." QuantityOrdered="1" ItemPrice="19.99" ItemTax="3.19"
//                  ShippingPrice="3.81" ShippingDiscount="..." GiftWrapPrice="..." GiftWrapTax="..."
//                  PromotionDiscount="..." CODFee="..." CODFeeDiscount="..." />
//     </Order>
//   </Orders>
// An amount is passed on as written; a price attribute that is left out is not set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MarketplaceWebServiceOrders.Model;

namespace MarketplaceWebServiceOrders
{
    public class MarketplaceWebServiceOrdersClient : MarketplaceWebServiceOrders
    {
        private const string FolderVariable = "AMAZON_MWS_STANDIN_DIR";

        /// <summary>
        /// Takes what the library's client is made with; the stand-in needs none of it.
        /// </summary>
        public MarketplaceWebServiceOrdersClient(string accessKeyId, string secretAccessKey,
            string applicationName, string applicationVersion, MarketplaceWebServiceOrdersConfig config)
        {
        }

        /// <summary>
        /// Answers the known orders among the ids asked for, in the order asked; unknown ids are left
        /// out.
        /// </summary>
        public GetOrderResponse GetOrder(GetOrderRequest request)
        {
            return Call(request.SellerId, () =>
            {
                if (request.AmazonOrderId == null || request.AmazonOrderId.Count == 0)
                    throw new MarketplaceWebServiceOrdersException("AmazonOrderId is required.");
                List<XElement> orders = LoadOrders();
                GetOrderResult result = new GetOrderResult();
                foreach (string id in request.AmazonOrderId)
                {
                    XElement order = orders.FirstOrDefault(o => (string)o.Attribute("AmazonOrderId") == id);
                    if (order != null)
                    {
                        result.Orders.Add(new Order
                        {
                            AmazonOrderId = id,
                            OrderStatus = (string)order.Attribute("OrderStatus"),
                            SalesChannel = (string)order.Attribute("SalesChannel"),
                            BuyerEmail = (string)order.Attribute("BuyerEmail"),
                            OrderTotal = MoneyOf(order, "OrderTotal")
                        });
                    }
                }
                return new GetOrderResponse { GetOrderResult = result };
            });
        }

        /// <summary>
        /// Answers all items of one order; an unknown order is an error.
        /// </summary>
        public ListOrderItemsResponse ListOrderItems(ListOrderItemsRequest request)
        {
            return Call(request.SellerId, () =>
            {
                if (String.IsNullOrEmpty(request.AmazonOrderId))
                    throw new MarketplaceWebServiceOrdersException("AmazonOrderId is required.");
                XElement order = LoadOrders().FirstOrDefault(o => (string)o.Attribute("AmazonOrderId") == request.AmazonOrderId);
                if (order == null)
                    throw new MarketplaceWebServiceOrdersException("Order " + request.AmazonOrderId + " does not exist.");
                ListOrderItemsResult result = new ListOrderItemsResult();
                foreach (XElement item in order.Elements("OrderItem"))
                {
                    result.OrderItems.Add(new OrderItem
                    {
                        ASIN = (string)item.Attribute("ASIN"),
                        SellerSKU = (string)item.Attribute("SellerSKU"),
                        Title = (string)item.Attribute("Title"),
                        QuantityOrdered = (int?)item.Attribute("QuantityOrdered") ?? 0,
                        ItemPrice = MoneyOf(item, "ItemPrice"),
                        ItemTax = MoneyOf(item, "ItemTax"),
                        ShippingPrice = MoneyOf(item, "ShippingPrice"),
                        ShippingDiscount = MoneyOf(item, "ShippingDiscount"),
                        GiftWrapPrice = MoneyOf(item, "GiftWrapPrice"),
                        GiftWrapTax = MoneyOf(item, "GiftWrapTax"),
                        PromotionDiscount = MoneyOf(item, "PromotionDiscount"),
                        CODFee = MoneyOf(item, "CODFee"),
                        CODFeeDiscount = MoneyOf(item, "CODFeeDiscount")
                    });
                }
                return new ListOrderItemsResponse { ListOrderItemsResult = result };
            });
        }

        private static Money MoneyOf(XElement element, string name)
        {
            XAttribute amount = element.Attribute(name);
            return amount == null ? null : new Money { Amount = amount.Value };
        }

        private static List<XElement> LoadOrders()
        {
            string folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (String.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                throw new MarketplaceWebServiceOrdersException("The service cannot be reached: " + FolderVariable
                    + " does not name an existing folder.");
            string file = Path.Combine(folder, "orders.xml");
            if (!File.Exists(file))
                return new List<XElement>();
            return XElement.Load(file).Elements("Order").ToList();
        }

        /// <summary>
        /// Every call needs the seller id; any other failure, such as an unreadable file, reaches the
        /// caller as a MarketplaceWebServiceOrdersException, as a failed service call would.
        /// </summary>
        private static T Call<T>(string sellerId, Func<T> call)
        {
            if (String.IsNullOrEmpty(sellerId))
                throw new MarketplaceWebServiceOrdersException("SellerId is required.");
            try
            {
                return call();
            }
            catch (MarketplaceWebServiceOrdersException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new MarketplaceWebServiceOrdersException(ex.Message, ex);
            }
        }
    }
}
