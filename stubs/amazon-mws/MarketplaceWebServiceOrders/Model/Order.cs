// Stand-in for the order, order item and money types of the marketplace web service orders client
// library's model, with the fields that OrderManagement reads. An amount is kept as the text it
// was given; a price that was not given stays null, so its IsSet method answers false.

namespace MarketplaceWebServiceOrders.Model
{
    public class Money
    {
        public string Amount { get; set; }
    }

    public class Order
    {
        public string AmazonOrderId { get; set; }

        public string OrderStatus { get; set; }

        public string SalesChannel { get; set; }

        public string BuyerEmail { get; set; }

        public Money OrderTotal { get; set; }
    }

    public class OrderItem
    {
        public string ASIN { get; set; }

        public string SellerSKU { get; set; }

        public string Title { get; set; }

        public int QuantityOrdered { get; set; }

        public Money ItemPrice { get; set; }

        public Money ItemTax { get; set; }

        public Money ShippingPrice { get; set; }

        public Money ShippingDiscount { get; set; }

        public Money GiftWrapPrice { get; set; }

        public Money GiftWrapTax { get; set; }

        public Money PromotionDiscount { get; set; }

        public Money CODFee { get; set; }

        public Money CODFeeDiscount { get; set; }

        public bool IsSetShippingPrice()
        {
            return ShippingPrice != null;
        }

        public bool IsSetShippingDiscount()
        {
            return ShippingDiscount != null;
        }

        public bool IsSetGiftWrapPrice()
        {
            return GiftWrapPrice != null;
        }

        public bool IsSetGiftWrapTax()
        {
            return GiftWrapTax != null;
        }

        public bool IsSetPromotionDiscount()
        {
            return PromotionDiscount != null;
        }

        public bool IsSetCODFee()
        {
            return CODFee != null;
        }

        public bool IsSetCODFeeDiscount()
        {
            return CODFeeDiscount != null;
        }
    }
}
