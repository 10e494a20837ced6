// Stand-in for the eBay .NET SDK's data classes (eBay.Service.Core.Soap): the parts of sold
// items, transactions, buyers and addresses that ShopConnector reads, filled by the stand-in
// calls from the account data file.
using System;
using System.Collections.Generic;

namespace eBay.Service.Core.Soap
{
    /// <summary>
    /// One entry of the account's sold list: a sold line item, with the address the buyer paid
    /// from when the account has one for it.
    /// </summary>
    public class OrderTransactionType
    {
        public TransactionType Transaction { get; set; }
        public AddressType PaymentAddress { get; set; }
    }

    /// <summary>
    /// One sale of an item to a buyer.
    /// </summary>
    public class TransactionType
    {
        public string TransactionID { get; set; }
        public string OrderLineItemID { get; set; }
        public DateTime CreatedDate { get; set; }
        public ItemType Item { get; set; }
        public UserType Buyer { get; set; }
        public int QuantityPurchased { get; set; }
        public AmountType TransactionPrice { get; set; }
        public TransactionStatusType Status { get; set; }
        public ShippingServiceOptionsType ShippingServiceSelected { get; set; }
        public string BuyerCheckoutMessage { get; set; }
        public VariationType Variation { get; set; }
    }

    public class ItemType
    {
        public string ItemID { get; set; }
        public string Title { get; set; }
        public ListingDetailsType ListingDetails { get; set; }
    }

    public class ListingDetailsType
    {
        public string ViewItemURL { get; set; }
        public string ViewItemURLForNaturalSearch { get; set; }
    }

    public class UserType
    {
        public string UserID { get; set; }
        public string Email { get; set; }
        public AddressType RegistrationAddress { get; set; }
        public BuyerType BuyerInfo { get; set; }
    }

    public class BuyerType
    {
        public AddressType ShippingAddress { get; set; }
    }

    /// <summary>
    /// Country holds the country code, e.g. "DE"; CountryName the name shown.
    /// </summary>
    public class AddressType
    {
        public string Name { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string PostalCode { get; set; }
        public string CityName { get; set; }
        public string Country { get; set; }
        public string CountryName { get; set; }
        public string Phone { get; set; }
    }

    public class AmountType
    {
        public double Value { get; set; }
    }

    public class TransactionStatusType
    {
        public BuyerPaymentMethodCodeType PaymentMethodUsed { get; set; }
    }

    public class ShippingServiceOptionsType
    {
        public string ShippingService { get; set; }
        public AmountType ShippingServiceCost { get; set; }
    }

    /// <summary>
    /// The variation bought, e.g. colour and size of a shirt.
    /// </summary>
    public class VariationType
    {
        public List<NameValueListType> VariationSpecifics { get; set; }
    }

    public class NameValueListType
    {
        public List<string> Value { get; set; }
    }

    public class TokenStatusType
    {
        public TokenStatusCodeType Status { get; set; }
    }
}
